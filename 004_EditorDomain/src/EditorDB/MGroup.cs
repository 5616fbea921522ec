namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广组（JW_Group 表的一行）
    /// </summary>
    public partial class MGroup : JW_Group
    {
        private System.Collections.Generic.List<Editor.Domain.Common.ModfColumn> _modfs;
        /// <summary>
        /// 上传时修改过的列（修改前后的值），记录到上传日志
        /// </summary>
        public System.Collections.Generic.List<Editor.Domain.Common.ModfColumn> Modfs
        {
            get
            {
                if (this._modfs == null)
                {
                    return this._modfs = new System.Collections.Generic.List<Editor.Domain.Common.ModfColumn>();
                }
                return this._modfs;
            }
            set { this._modfs = value; }
        }

        /// <summary>
        /// 字段名: the group table's column names, as the picture logic writes them.
        /// </summary>
        public static class CName
        {
            public const string PlanUUID = nameof(JW_Group.PlanUUID);
            public const string PlanID = nameof(JW_Group.PlanID);
            public const string Name = nameof(JW_Group.Name);
            public const string Price = nameof(JW_Group.Price);
            public const string Pause = nameof(JW_Group.Pause);
            public const string ImageIDs = nameof(JW_Group.ImageIDs);
            public const string IDsCount = nameof(JW_Group.ImageCounts);
            public const string ImgComputerCount = nameof(JW_Group.ImagePCCount);
            public const string ImgMobileCount = nameof(JW_Group.ImageMobileCount);
        }
    
        /// <summary>
        /// 是否默认推广组: a group with no row of its own (UUID 0), as keywords filed under the plan itself
        /// </summary>
        public bool IsDefaultGroup()
        {
            return this.UUID == 0;
        }

        // The group's name in the union and full selects, under the alias it is read by (BWindows.BackupAndList).
        public const string CGName = "GName";

        /// <summary>
        /// The group this one was copied from: BGroup.TransResourceNewLogic_ParentIntoPlan copies its children under this group.
        /// </summary>
        public long ParentUUID { get; set; }
    }
}
