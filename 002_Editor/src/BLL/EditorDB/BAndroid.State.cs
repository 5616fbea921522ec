using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android: the data access that the pieces read as Dal (BAndroid.cs's declaration, which is out).
    /// </summary>
    public partial class BAndroid
    {
        static IAndroid Dal = Editor.BLL.Factory.DalFactory.EditorDB.Android;
    }
}
