using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 追踪URL模板：URL编辑方式和要拼接的参数
    /// </summary>
    public class MConditionTemplate
    {
        private URLEditModel _URLModel = new URLEditModel();
        /// <summary>
        /// URL编辑设置
        /// </summary>
        public URLEditModel URLModel { get { return this._URLModel; } set { this._URLModel = value; } }

        /// <summary>
        /// 参数值是否URL编码
        /// </summary>
        public bool IsTransCode { get; set; }

        /// <summary>
        /// 是否为转化追踪模板
        /// </summary>
        public bool IsConv { get; set; }

        /// <summary>
        /// 目标URL
        /// </summary>
        public string TargetURL { get; set; }

        private List<MConditionItem> _Conditionitems = new List<MConditionItem>();
        /// <summary>
        /// 参数项
        /// </summary>
        public List<MConditionItem> Conditionitems { get { return this._Conditionitems; } set { this._Conditionitems = value; } }

        /// <summary>
        /// 复制模板：参数项逐个复制，每行填写参数值时互不影响
        /// </summary>
        public void Copy(MConditionTemplate aSource)
        {
            if (aSource == null)
                return;

            // the address settings are copied too: each row writes its own URLString into them
            this.URLModel = aSource.URLModel == null ? null : new URLEditModel() { Coloums = aSource.URLModel.Coloums, NeedBackup = aSource.URLModel.NeedBackup, IsSkipNull = aSource.URLModel.IsSkipNull, URLOpt = aSource.URLModel.URLOpt, URLString = aSource.URLModel.URLString };
            this.IsTransCode = aSource.IsTransCode;
            this.IsConv = aSource.IsConv;
            this.TargetURL = aSource.TargetURL;
            this.Conditionitems = new List<MConditionItem>();
            if (aSource.Conditionitems != null)
            {
                foreach (MConditionItem item in aSource.Conditionitems)
                {
                    this.Conditionitems.Add(new MConditionItem()
                    {
                        ParameterName = item.ParameterName,
                        ParameterValue = item.ParameterValue,
                        IsConv = item.IsConv,
                        ParameterType = item.ParameterType
                    });
                }
            }
        }

        /// <summary>
        /// 词库替换设置（BSeniorHolography.TrackURL 读取）
        /// </summary>
        public WordCommonEditModel WordCommonEditModel { get; set; }
    }

    /// <summary>
    /// 追踪URL的一个参数
    /// </summary>
    public class MConditionItem
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public string ParameterName { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string ParameterValue { get; set; }

        /// <summary>
        /// 是否为转化参数
        /// </summary>
        public bool IsConv { get; set; }

        /// <summary>
        /// 参数取值：来源列和拼写方式
        /// </summary>
        public MConditionParameter ParameterType { get; set; }
    }

    /// <summary>
    /// 参数的来源列和拼写方式
    /// </summary>
    public class MConditionParameter
    {
        /// <summary>
        /// 来源列
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 拼写方式
        /// </summary>
        public ETrackSpellType SpellType { get; set; }
    }
}
