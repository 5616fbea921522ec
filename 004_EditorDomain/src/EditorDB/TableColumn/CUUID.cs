namespace Editor.Domain.EditorDB.TableColumn
{
    /// <summary>
    /// UUID临时表
    /// </summary>
    public class CUUID
    {
        /// <summary>
        /// UUID
        /// </summary>
        public const string UUID = "UUID";
    }
}
