using Pro.EditorQH360Enterprise.Config;
using Pro.EditorQH360Enterprise.Manager;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using System.Windows;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Controls.Account
{
    /// <summary>
    /// 权限信息栏: the editor permission's name and end day; shown while the permission is
    /// about to end or has ended, hidden otherwise.
    /// </summary>
    public class PermissionInfoBar : UserControl
    {
        private readonly TextBlock TextBlock_Permission = new TextBlock() { Margin = new Thickness(5, 2, 5, 2) };

        public PermissionInfoBar()
        {
            Content = TextBlock_Permission;
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 更新权限状态
        /// </summary>
        public void UpdatePermissionStatus()
        {
            ResPers permission = null;
            if (UserManager.CurrrentPermission != null)
            {
                UserManager.CurrrentPermission.TryGetValue(ProductConfig.EditType, out permission);
            }
            if (permission == null || permission.PerType == PerType.Normal)
            {
                Visibility = Visibility.Collapsed;
                return;
            }
            TextBlock_Permission.Text = permission.PerName + " " + permission.EDate.ToString("yyyy-MM-dd");
            Visibility = Visibility.Visible;
        }
    }
}
