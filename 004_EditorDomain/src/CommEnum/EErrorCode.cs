namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 错误代码: the local-status codes of the repeat checks, which BSeniorIosDetail.PasteUrlReplace's paste drops from a copied
    /// row before its fresh check is merged, and BSeniorDetail.UpdateAndValid's column error; no part holds them (the values are chosen after EErroCode's, in its range).
    /// </summary>
    public static class EErrorCode
    {
        /// <summary>
        /// 主键重复
        /// </summary>
        public const long PrimaryRepeat = 9903011;

        /// <summary>
        /// 重复
        /// </summary>
        public const long Duplicate = 9903012;

        /// <summary>
        /// 列数据错误: the column a batch default edit (BSeniorDetail.UpdateAndValid's Update) names is none it can set
        /// </summary>
        public const long LibroColumnDataWrong = 9903013;
    }
}
