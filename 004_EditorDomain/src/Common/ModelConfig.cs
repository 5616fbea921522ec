namespace Editor.Domain.Common
{
    /// <summary>
    /// Settings shared by the preview models. The first commit does not give the default address
    /// of a preview; it is the sample address the other preview models put in their link slots.
    /// </summary>
    public static class ModelConfig
    {
        /// <summary>
        /// 预览默认URL: the address every link slot of a default preview points to.
        /// </summary>
        public const string PreviewModelFirstUrlDefault = "https://preview.example/p/sample";
    }
}
