// Stand-in for Privonex.Login.Manager.LoginSettingManager (loads and saves the program options of
// the sign-in SDK): an XML file in a settings folder (environment PRIVONEX_LOGIN_SETTINGS, else
// Config beside the program).
using System;
using System.Collections.Generic;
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

        /// <summary>The saved users' sign-ins (userSetting.xml), or null when none were saved.</summary>
        public static List<UserSetting> LoadUserSetting()
        {
            return Load<List<UserSetting>>("userSetting.xml");
        }

        public static void SaveUserSetting(List<UserSetting> settings)
        {
            Save("userSetting.xml", settings);
        }

        /// <summary>The saved guest (guestSetting.xml), or null when there is none.</summary>
        public static GuestSetting LoadGuestSetting()
        {
            return Load<GuestSetting>("guestSetting.xml");
        }

        public static void SaveGuestSetting(GuestSetting setting)
        {
            Save("guestSetting.xml", setting);
        }

        private static T Load<T>(string name) where T : class
        {
            string file = Path.Combine(SettingFolder, name);
            if (!File.Exists(file))
            {
                return null;
            }
            using (var stream = File.OpenRead(file))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        private static void Save<T>(string name, T value)
        {
            Directory.CreateDirectory(SettingFolder);
            using (var stream = File.Create(Path.Combine(SettingFolder, name)))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
            }
        }
    }
}
