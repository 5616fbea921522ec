/*
 * Holds one user's name, numeric id, email, role and a WPF bitmap image as plain mutable fields,
 * with no validation or change notification; name and image are properties, the rest get/set
 * method pairs.
 */
namespace UserProfiles
{
    class UserProfile
    {
        string userName;
        public string UserName { get => userName; set => userName = value; }
        long id;

        /// <summary>
        /// Returns 0 until SetUserId is called, because a long field defaults to zero.
        /// </summary>
        public long GetUserId() { return id; }

        public void SetUserId(long value) { id = value; }
        string userEmail;

        public string GetUserEmail() { return userEmail; }

        public void SetUserEmail(string value) { userEmail = value; }
        Privonex.MainSDK.V2.UserRole role;

        public Privonex.MainSDK.V2.UserRole GetUserRole() { return role; }

        public void SetUserRole(Privonex.MainSDK.V2.UserRole value) { role = value; }
        System.Windows.Media.Imaging.BitmapImage ritImage;

        public System.Windows.Media.Imaging.BitmapImage RolePic
        {
            // Returns null until a value is assigned.
            get { return ritImage; }
            set { ritImage = value; }
        }
        
    }
}
