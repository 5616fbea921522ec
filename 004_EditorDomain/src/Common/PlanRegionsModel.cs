/*
 * Holds one node of a region tree: a name, a numeric code, a list of children and a link back to
 * the parent. It also has a three-state check flag that starts at false.
 */
using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 计划地区模型
    /// </summary>
    public class PlanRegionsModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Areaname
        {
            get;
            set;
        }
        /// <summary>
        /// Areacode
        /// </summary>
        public long Areacode
        {
            get;
            set;
        }
        /// <summary>
        /// Starts null rather than empty, so create the list before adding children. This class
        /// does not set Parent on the children.
        /// </summary>
        public List<PlanRegionsModel> Child
        {
            get;
            set;
        }
        public PlanRegionsModel Parent
        {
            get;
            set;
        }
        /// <summary>
        /// IsChecked
        /// </summary>
        public bool? IsChecked
        {
            get;
            set;
        } = false;
    }
}
