using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 表头图集
    /// </summary>
    public partial class MSeniorHeaderAtlas : JW_SeniorHeaderAtlas
    {
    }
}
