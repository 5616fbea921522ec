/*
 * Holds two long-to-long maps and reports how many entries they hold together.
 */
using System.Collections.Generic;

namespace Editor.Application.CustomControls.CustomTreeView
{
    internal class TreeViewIndexRange
    {
        public Dictionary<long, long> PlanSelfIndex = new Dictionary<long, long>();
        public Dictionary<long, long> PlanRelateIndex = new Dictionary<long, long>();

        public int GetCount()
        {
            // A key present in both maps counts twice.
            return PlanSelfIndex.Count + PlanRelateIndex.Count;
        }
    }
}
