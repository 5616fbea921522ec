namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 关键词（JW_Keyword 表的一行）
    /// </summary>
    public partial class MKeyword : JW_Keyword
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
        /// 所属计划的推广设备（上传时决定是否提交计算机访问地址）
        /// </summary>
        public Editor.Domain.CommEnum.EPlanDeviceType PDeviceType { get; set; }
        /// <summary>所属计划名称（联合查询）</summary>
        public string PName { get; set; }

        /// <summary>所属单元名称（联合查询）</summary>
        public string GName { get; set; }

        /// <summary>所属单元出价（联合查询: the group's Price, the bid of a keyword without its own, Price 0）</summary>
        public double GPrice { get; set; }

        /// <summary>校验状态说明 (kept with the row in memory; the keyword table has no such column)</summary>
        public string StatusDesc { get; set; }
    }
}
