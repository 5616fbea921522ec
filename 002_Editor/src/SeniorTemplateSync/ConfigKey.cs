namespace SeniorTemplateSync
{
    /// <summary>
    /// The kind of template file a record is read from (the importer's file list is keyed by it).
    /// The primary file is the keyword file: Execute reads it as Primary, the queue loop saves
    /// its rows as Keyword (the status import reads and saves it as Keyword).
    /// </summary>
    internal enum ConfigKey
    {
        Plan,
        Group,
        Keyword,
        Primary = Keyword,
        Secondary,
        Other
    }
}
