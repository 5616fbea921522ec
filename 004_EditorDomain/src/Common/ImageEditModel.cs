using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：设置所选列的图片
    /// </summary>
    public class ImageEditModel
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
        /// 图片路径
        /// </summary>
        public string ImagePath { get; set; }
    }
}
