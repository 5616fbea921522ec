using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：清空所选列
    /// </summary>
    public class WordDeleteEditModel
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
        /// 所选数据的UUID (BSeniorBooking.WordBatch's batch edits read the selection here)
        /// </summary>
        public List<long> TaskUUID { get; set; }
    }
}
