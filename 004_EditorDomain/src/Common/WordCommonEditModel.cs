using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：把所选列统一改为同一文字
    /// </summary>
    public class WordCommonEditModel
    {
        private List<string> _Coloums = new List<string>();
        /// <summary>
        /// 要编辑的列
        /// </summary>
        public List<string> Coloums { get { return this._Coloums; } set { this._Coloums = value; } }

        /// <summary>
        /// 编辑前是否备份
        /// </summary>
        public bool NeedBackup { get; set; }

        /// <summary>
        /// 跳过空值
        /// </summary>
        public bool IsSkipNull { get; set; }

        /// <summary>
        /// 统一的文字
        /// </summary>
        public string CommonString { get; set; }

        /// <summary>
        /// 重复检查范围: the data types whose repeat status the edit keeps up to date (none by default)
        /// </summary>
        public List<Editor.Domain.CommEnum.EDataType> RepeatCheckRange { get; set; }

        /// <summary>
        /// 所选数据的UUID (BSeniorBooking.WordBatch's batch edits read the selection here)
        /// </summary>
        public List<long> TaskUUID { get; set; }
    }
}
