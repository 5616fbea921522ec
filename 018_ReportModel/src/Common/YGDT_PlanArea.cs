/*
 * Region data for plans. RegionItem is a serializable flat record that links to its parent through
 * parentareacode. PlanRegionsModel is a tree node with Child and Parent references and a nullable
 * check state.
 */
using System;
using System.Collections.Generic;

namespace Report.Model.Common
{
    /// <summary>
    /// 计划地区
    /// </summary>
    [Serializable]
    public class RegionItem
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        public string areaname { get; set; }
        /// <summary>
        /// 地区等级
        /// </summary>
        public long arealevel { get; set; }
        /// <summary>
        /// 地区代码
        /// </summary>
        public long areacode { get; set; }
        /// <summary>
        /// 父地区代码
        /// </summary>
        public long parentareacode { get; set; }
    }


    public class PlanRegionsModel
    {
        private string _areaname;

        public string Areaname
        {
            get { return _areaname; }
            set { _areaname = value; }
        }
        private long _areacode;

        public long Areacode
        {
            get { return _areacode; }
            set { _areacode = value; }
        }
        /// <summary>
        /// Child stays null until it is assigned, so callers walking the tree must handle a leaf
        /// with no list.
        /// </summary>
        private List<PlanRegionsModel> _child;
        public List<PlanRegionsModel> Child
        {
            get { return _child; }
            set { _child = value; }
        }
        /// <summary>
        /// Parent is a back reference that is kept separate from the parent's Child list, so code
        /// building the tree must set both sides.
        /// </summary>
        private PlanRegionsModel _parent;
        public PlanRegionsModel Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// bool? allows a third, null state beside checked and unchecked.
        /// </summary>
        private bool? _isChecked;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
        /// <summary>
        /// A new node starts unchecked instead of null.
        /// </summary>
        public PlanRegionsModel()
        {
            _isChecked = false;
        }
    }
}
