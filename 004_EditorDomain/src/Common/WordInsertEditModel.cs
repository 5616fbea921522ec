using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：在所选列的文字前或后插入文字
    /// </summary>
    public class WordInsertEditModel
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
        /// 插入的文字
        /// </summary>
        public string InsertString { get; set; }

        /// <summary>
        /// 插入位置：true 在原文字之后，false 在之前
        /// </summary>
        public bool Post { get; set; }
    }
}
