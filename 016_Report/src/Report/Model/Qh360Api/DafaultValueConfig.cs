using System.Collections.Generic;

namespace Report.Model.Qh360Api
{
    /// <summary>
    /// 默认值
    /// </summary>
    public static class DafaultValueConfig
    {
        /// <summary>
        /// 空文本: the shared empty value of a creative's texts (title, description1, description2),
        /// given for ids that the API did not return
        /// </summary>
        public static readonly List<string> EmptyString = new List<string>();
    }
}
