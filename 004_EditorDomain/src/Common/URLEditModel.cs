using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 批量编辑：编辑所选列中的URL
    /// </summary>
    public class URLEditModel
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
        /// URL编辑方式
        /// </summary>
        public EURLEditOpt URLOpt { get; set; }

        /// <summary>
        /// 编辑用的URL文本: the address (or the text to append, the parameters to set) that the
        /// edit applies; the batch edits fill it per record from the template.
        /// </summary>
        public string URLString { get; set; }

        /// <summary>
        /// The conversion parameter a tracking edit adds to each edited address when conversion is on
        /// (EditorConfig.IsConv); BSeniorBanner.TrackURL hands it to UpdateTrackPara.
        /// </summary>
        public string PCPara { get; set; }
    }
}
