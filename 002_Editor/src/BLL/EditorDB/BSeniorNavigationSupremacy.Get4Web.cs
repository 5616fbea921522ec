using System.Data.Common;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
    }
}
