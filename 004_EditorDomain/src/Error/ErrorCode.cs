namespace Editor.Domain.Error
{
    /// <summary>
    /// 命名的错误代码：each value is its code in the language table (key error_code). The first
    /// commit holds neither these numbers nor the table, so they are numbered here from 9902001,
    /// clear of the platform codes.
    /// </summary>
    public static class ErrorCode
    {
        // 账户预算
        public const long SEMKeyEditBudgetLimitError = 9902001;
        public const long SEMKeyEditBudgetTypeError = 9902002;
        public const long ProgramAccountTargetUrlError = 9902003;
        // 关键词匹配方式
        public const long SEMKeyEditMatchTypeDesc = 9902004;
        // 关键词字面
        public const long SEMKeyEditWordNotEmpty = 9902005;
        public const long SEMKeyEditWordLength = 9902006;
        // 样式创意
        public const long VALID_SENIORCSS_TITLE_NOTEMPTY = 9902011;
        public const long VALID_SENIORCSS_TITLE_LENGTH2 = 9902012;
        public const long VALID_SENIORCSS_DESC1TEXT_NOTEMPTY = 9902013;
        public const long VALID_SENIORCSS_DESC_LENGTH2 = 9902014;
        public const long VALID_SENIORCSS_PICIMG_NOTEMPTY = 9902015;
        public const long VALID_SENIORCSS_SHOWURL_NOTEMPTY = 9902016;
        public const long VALID_SENIORCSS_SHOWURL_LENGTH = 9902017;
        public const long VALID_SENIORCSS_SHOWURL_DOMAIN = 9902018;
        public const long VALID_SENIORCSS_TARGETURL_NOTEMPTY = 9902019;
        public const long VALID_SENIORCSS_TARGETURL_LENGTH = 9902020;
        public const long VALID_SENIORCSS_TARGETURL_DOMAIN = 9902021;
        // 推广组出价
        public const long GroupPriceError = 9902022;
        // 关键词出价
        public const long KeywordPriceError = 9902023;
        // 360 移动短链：UUID为空、域名URL为空（导入覆盖时保留的本地状态）
        public static class QH360
        {
            public const long UUID_NullOrEmpty = 9902024;
            public const long DomainURL_NullOrEmpty = 9902025;
        }
    }
}
