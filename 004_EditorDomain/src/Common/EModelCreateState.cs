namespace Editor.Domain.Common
{
    /// <summary>
    /// How a grid row's model came to be (BMobileShortSublinks.BackupAndList's grid sort puts Empty rows last).
    /// </summary>
    public enum EModelCreateState
    {
        /// <summary>read from the database</summary>
        Normal = 0,
        /// <summary>an empty row, with no data behind it</summary>
        Empty = 1,
    }
}
