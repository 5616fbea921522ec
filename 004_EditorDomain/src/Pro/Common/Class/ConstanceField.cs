namespace Pro.Common.Class
{
    /// <summary>
    /// Constants shared by the exports.
    /// </summary>
    public static class ConstanceField
    {
        /// <summary>
        /// The separator between the cells of a batch-edit export line (a tab, as PCShortSublinksExportBatch writes it).
        /// </summary>
        public const string EXPORT_SEPARATOR = "\t";
    }
}
