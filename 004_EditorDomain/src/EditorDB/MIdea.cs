namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 创意（JW_Idea 表的一行）
    /// </summary>
    public partial class MIdea : JW_Idea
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

        // The idea table's column names as the idea pieces name them (the link columns are its
        // computer and mobile visit addresses).
        public const string Column_UUID = "UUID";
        public const string Column_PlanUUID = "PlanUUID";
        public const string Column_GroupUUID = "GroupUUID";
        public const string Column_Tag = "Tag";
        public const string Column_LocalStatus = "LocalStatus";
        public const string Column_Url = "VisitUrl";
        public const string Column_MobileUrl = "MobileVisitUrl";
        public const string Column_PCLinkPara = "VisitUrl";
        public const string Column_MobileLinkPara = "MobileVisitUrl";

        /// <summary>
        /// 推广单元名称 (not a column: read with the idea by the joined select, for the tracking template)
        /// </summary>
        public string PName { get; set; }

        /// <summary>
        /// 推广计划名称 (not a column, as PName)
        /// </summary>
        public string GName { get; set; }
    }
}
