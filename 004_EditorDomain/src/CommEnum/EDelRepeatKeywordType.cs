namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 删除重复关键词时的筛选方式（DelRepeatKeywordFilterModel.FilterType）
    /// </summary>
    public enum EDelRepeatKeywordType
    {
    }
}
