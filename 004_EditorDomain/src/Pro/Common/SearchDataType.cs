namespace Pro.Common
{
    /// <summary>
    /// 搜索项所属的数据类型（表）；EAdSearchAll 以表名字符串给出，见 AttachSearchColumnDataAttributes.DType
    /// </summary>
    public enum SearchDataType
    {
    }
}
