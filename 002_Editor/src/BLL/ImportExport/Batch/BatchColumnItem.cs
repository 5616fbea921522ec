using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Batch
{
    /// <summary>
    /// 批量编辑列的预设：the list of values a preset is built from, in the order given.
    /// </summary>
    public class BatchColumnItem
    {
        public BatchColumnItem(params int[] aValues)
        {
            Values = new List<int>(aValues ?? new int[0]);
        }

        public List<int> Values { get; private set; }
    }
}
