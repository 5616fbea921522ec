using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android: the data access that the pieces (BAndroid.2, BAndroid.4) read as gaLFfA3dMYl.
    /// </summary>
    public partial class BAndroid
    {
        static IAndroid gaLFfA3dMYl = Editor.BLL.Factory.DalFactory.EditorDB.Android;
    }
}
