using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public partial class JW_SeniorNavigationSupremacy : INotifyPropertyChanged
    {
        // 表名
        public static readonly string TableName = "管理通栏顶部升序";
    
        // 主键列名
        public static readonly List<string> Primarykey = new List<string> { "UUID"};
    }
}
