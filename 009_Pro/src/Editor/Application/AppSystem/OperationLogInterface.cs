using Editor.Application.Center;
using Editor.Domain.Common;
using System.Windows;

namespace Editor.Application.AppSystem
{
    /// <summary>
    /// 操作日志: a window holding the account's operation log (CenterOperationLog).
    /// </summary>
    public class OperationLogInterface : Window
    {
        public OperationLogInterface(DBKey aKey)
        {
            Title = "操作日志";
            Width = 900;
            Height = 560;
            ShowInTaskbar = false;
            Content = new CenterOperationLog(aKey);
        }
    }
}
