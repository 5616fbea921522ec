namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 推广计划（JW_Plan 表的一行）
    /// </summary>
    public class MPlan : JW_Plan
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
    }
}
