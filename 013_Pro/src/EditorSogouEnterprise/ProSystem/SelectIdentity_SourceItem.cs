/*
 * Holds one selectable identity: a user name and id, a role description, the SDK user role and a
 * role image.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Pro.EditorSogouEnterprise.ProSystem
{
    class SelectIdentity_SourceItem
    {
        public string UserName { get; set; }
        public long UserID { get; set; }
        public string RoleDesc { get; set; }

        public Privonex.MainSDK.V2.UserRole UserRole { get; set; }

        public BitmapImage RolePic { get; set; }
    }
}
