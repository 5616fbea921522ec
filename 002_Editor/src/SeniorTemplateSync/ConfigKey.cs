namespace SeniorTemplateSync
{
    /// <summary>
    /// The kind of template file a record is read from (the importer's file list is keyed by it).
    /// </summary>
    internal enum ConfigKey
    {
        Plan,
        Group,
        Keyword,
        Primary,
        Secondary,
        Other
    }
}
