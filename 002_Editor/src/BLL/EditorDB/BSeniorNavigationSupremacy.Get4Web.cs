using System.Data.Common;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.DalInterface.Error;
using System.Runtime.Remoting.Contexts;
using Troschuetz.Random.Generators;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common.Agent;
using Editor.Domain.Tab;
using Editor.Domain.Vue;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Error;
using jw.Sem.Comm;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorNavigationSupremacy
    {
    }
}
