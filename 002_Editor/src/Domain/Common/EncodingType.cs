namespace Editor.Domain.Common
{
    /// <summary>
    /// 编码名称：Value 是 Encoding.GetEncoding 认得的名字
    /// </summary>
    public class EncodingType
    {
        public static readonly EncodingType UTF_8 = new EncodingType("utf-8");

        private EncodingType(string aValue)
        {
            this.Value = aValue;
        }

        /// <summary>
        /// 编码名
        /// </summary>
        public string Value { get; private set; }
    }
}
