namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传前检查记在上层未通过的行上的说明的连接文字（UploadCheckData：类型 + 此文字 + 类型）
    /// </summary>
    public static class UploadCheckErrorMessage
    {
        public const string HasDuplicateItem = "下的";
    }
}
