using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：在所选列中查找并替换文字
    /// </summary>
    public class WordReplaceEditModel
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
        /// 查找的文字（作为正则表达式）
        /// </summary>
        public string FindString { get; set; }

        /// <summary>
        /// 替换为
        /// </summary>
        public string ReplaceString { get; set; }

        /// <summary>
        /// 匹配方式
        /// </summary>
        public EWordReplaceOpt ROpt { get; set; }
    }
}
