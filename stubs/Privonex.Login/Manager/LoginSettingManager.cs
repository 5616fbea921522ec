// Stand-in for Privonex.Login.Manager.LoginSettingManager (loads and saves the program options of
// the sign-in SDK): an XML file in a settings folder (environment PRIVONEX_LOGIN_SETTINGS, else
// Config beside the program).
using System;
using System.IO;
using System.Xml.Serialization;
using Privonex.Login.Model;

namespace Privonex.Login.Manager
{
    public static class LoginSettingManager
    {
        public static string SettingFolder =
            Environment.GetEnvironmentVariable("PRIVONEX_LOGIN_SETTINGS")
            ?? Path.Combine(AppContext.BaseDirectory, "Config");

        private static string FilePath
        {
            get { return Path.Combine(SettingFolder, "appSetting.xml"); }
        }

        /// <summary>The saved options, or the defaults when none were saved.</summary>
        public static AppSetting LoadAppSetting()
        {
            if (!File.Exists(FilePath))
            {
                return new AppSetting();
            }
            using (var stream = File.OpenRead(FilePath))
            {
                return (AppSetting)new XmlSerializer(typeof(AppSetting)).Deserialize(stream);
            }
        }

        public static void SaveAppSetting(AppSetting setting)
        {
            Directory.CreateDirectory(SettingFolder);
            using (var stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(AppSetting)).Serialize(stream, setting);
            }
        }
    }
}
