using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 复制剪切的数据：操作类型、数据类型、来源库和所选行
    /// </summary>
    public class CopyCutPasteModel
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public CopyCutPasteType EditType { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public EDataType DataType { get; set; }

        /// <summary>
        /// 来源数据库
        /// </summary>
        public DBKey Key { get; set; }

        private List<long> _Indexs = new List<long>();
        /// <summary>
        /// 所选数据的UUID
        /// </summary>
        public List<long> Indexs { get { return this._Indexs; } set { this._Indexs = value; } }

        /// <summary>
        /// The source group and its plan, which BSeniorAndroidMultiSupremacy.ParentPaste's cut paste hands on as the
        /// rows' old group; nothing sets them yet (0: no source group).
        /// </summary>
        public long GroupUUID { get; set; }
        public long PlanUUID { get; set; }
        public long PlanID { get; set; }
    }
}
