using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorAtlas: the data access as .CopyAndEdit names it (Dal), which no piece declares: the class's one SeniorAtlas DAL.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private static ISeniorAtlas Dal { get { return _Interface; } }
    }
}
