using System;
using System.Collections.Generic;
using System.IO;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Setting;
using Prilarix.Common;
using Report.Model.Setting;

namespace Editor.Application.Manager
{
    /// <summary>
    /// 编辑器设置管理: the settings kept in the editor settings file (EditorConfig.EditorSettingFilePath),
    /// one key per setting in section [EditorSetting]; objects are stored as json (JsonHelper).
    /// A Load gives null (or the stated default for flags) while nothing is saved.
    /// </summary>
    public static class EditorSettingManager
    {
        private const string Section = "EditorSetting";

        /// <summary>
        /// An empty path means the account settings file beside the editor settings file
        /// (where favourites and remarks are moved to out of the editor settings file).
        /// </summary>
        private static string AccountSettingFilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(EditorConfig.EditorSettingFilePath), "AccountSetting.config"); }
        }

        private static T Load<T>(string path, string key) where T : class, new()
        {
            return Load<T>(path, Section, key);
        }

        /// <summary>
        /// The json object saved under key in section of the settings file at path; null while
        /// nothing is saved there or when it cannot be read (logged).
        /// </summary>
        internal static T Load<T>(string path, string section, string key) where T : class, new()
        {
            try
            {
                string value = new IniFileHelper(path).ReadString(section, key, null);
                if (string.IsNullOrEmpty(value))
                {
                    return null;
                }
                return JsonHelper.Deserialize<T>(value);
            }
            catch (Exception ex)
            {
                AppLogging.LoggerHost.Log.Print.Error("读取设置失败：" + key, ex);
                return null;
            }
        }

        private static void Save(string path, string key, object value)
        {
            Save(path, Section, key, value);
        }

        internal static void Save(string path, string section, string key, object value)
        {
            new IniFileHelper(path).WriteString(section, key, JsonHelper.SerializeObject(value));
        }

        private static bool LoadFlag(string key, bool defaultValue)
        {
            return new IniFileHelper(EditorConfig.EditorSettingFilePath).ReadBool(Section, key, defaultValue);
        }

        private static void SaveFlag(string key, bool value)
        {
            new IniFileHelper(EditorConfig.EditorSettingFilePath).WriteString(Section, key, value ? "1" : "0");
        }

        /// <summary>
        /// 删除设置：removes key from section in the given settings file.
        /// </summary>
        public static void DeleteSetting(string path, string section, string key)
        {
            new IniFileHelper(path).WriteString(section, key, null);
        }

        /// <summary>
        /// 上传设置（每次上传的数量）
        /// </summary>
        public static UploadSetting LoadUploadSetting()
        {
            return Load<UploadSetting>(EditorConfig.EditorSettingFilePath, "Upload");
        }

        /// <summary>
        /// 编辑器设置（创意校验、上次使用的浏览器）
        /// </summary>
        public static EditorConfigSetting LoadEditorConfigSetting()
        {
            return Load<EditorConfigSetting>(EditorConfig.EditorSettingFilePath, "EditorConfig");
        }

        /// <summary>
        /// 编辑器选项（日志、快速切换账户、追踪参数）
        /// </summary>
        public static EditorSets LoadEditorSets()
        {
            return Load<EditorSets>(EditorConfig.EditorSettingFilePath, "EditorSets");
        }

        /// <summary>
        /// 自动混合云及小红点提示设置
        /// </summary>
        public static AutoHybridCloudSettings LoadEditorSettings()
        {
            return Load<AutoHybridCloudSettings>(EditorConfig.EditorSettingFilePath, "EditorSettings");
        }

        public static void SaveEditorSettings(AutoHybridCloudSettings aSettings)
        {
            Save(EditorConfig.EditorSettingFilePath, "EditorSettings", aSettings);
        }

        /// <summary>
        /// 常用账户（账户ID）
        /// </summary>
        public static List<long> LoadIsCommonSetting(string aPath)
        {
            return Load<List<long>>(string.IsNullOrEmpty(aPath) ? AccountSettingFilePath : aPath, "IsCommon");
        }

        public static void SaveIsCommonSetting(List<long> aCommonIDs, string aPath)
        {
            Save(string.IsNullOrEmpty(aPath) ? AccountSettingFilePath : aPath, "IsCommon", aCommonIDs);
        }

        /// <summary>
        /// 账户备注
        /// </summary>
        public static List<RemarkSetting> LoadRemarkSetting(string aPath)
        {
            return Load<List<RemarkSetting>>(string.IsNullOrEmpty(aPath) ? AccountSettingFilePath : aPath, "Remark");
        }

        public static void SaveRemarkSetting(List<RemarkSetting> aRemarks, string aPath)
        {
            Save(string.IsNullOrEmpty(aPath) ? AccountSettingFilePath : aPath, "Remark", aRemarks);
        }

        /// <summary>
        /// 竞价热词提示：shown until it has been opened once.
        /// </summary>
        public static bool LoadBiddingHotSetting()
        {
            return LoadFlag("BiddingHot", true);
        }

        public static void SaveBiddingHotSetting(bool aIsShow)
        {
            SaveFlag("BiddingHot", aIsShow);
        }

        /// <summary>
        /// 新手引导：shown once, then saved as false.
        /// </summary>
        public static bool LoadNewGuided()
        {
            return LoadFlag("NewGuided", true);
        }

        public static void SaveNewGuided(bool aIsShow)
        {
            SaveFlag("NewGuided", aIsShow);
        }

        /// <summary>
        /// 到期提醒：whether the expiry notice is shown again.
        /// </summary>
        public static void SaveIsNoticeExpired(bool aIsNotice)
        {
            SaveFlag("IsNoticeExpired", aIsNotice);
        }
    }
}
