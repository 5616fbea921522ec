using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.shenmaapi.Model;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 应用库/号码库关系: the apps of the app library and the numbers of the phone library that an
    /// account's records point at, kept per account (DBKey). They are read from the account's
    /// database: each Android or iOS detail record whose AppLibRelations names a library app gives
    /// that app with its name, logo and download link; each industry style record whose
    /// PhoneLibRelations names a library number gives that number (TelPhone). Load reads them
    /// anew; the Get methods read them once on first use and then give what is loaded (null when
    /// the read failed).
    /// </summary>
    public static class LibRelationFactory
    {
        private static readonly ConcurrentDictionary<string, List<MAndroidAuto>> mAndroid = new ConcurrentDictionary<string, List<MAndroidAuto>>();
        private static readonly ConcurrentDictionary<string, List<MIosAuto>> mIos = new ConcurrentDictionary<string, List<MIosAuto>>();
        private static readonly ConcurrentDictionary<string, List<PhoneLibItem>> mPhone = new ConcurrentDictionary<string, List<PhoneLibItem>>();

        /// <summary>
        /// 重新加载应用库
        /// </summary>
        public static void Load(DBKey aKey)
        {
            try
            {
                LoadFromDatabase(aKey);
            }
            catch (Exception ex)
            {
                // A failed read is logged and leaves what was loaded before for this key.
                Pro.Custom.Log.MyLog.Log.Print.Error("加载应用库/号码库失败！", ex);
            }
        }

        private static void LoadFromDatabase(DBKey aKey)
        {
            DBHelper helper = new DBHelper(aKey);
            List<MAndroidAuto> android = new List<MAndroidAuto>();
            HashSet<string> androidSeen = new HashSet<string>();
            foreach (MSeniorAndroidDetail item in ReadAll<MSeniorAndroidDetail>(DalFactory.EditorDB.SeniorAndroidDetail.GetSelectCommand(helper.Conn, null, null, null), BSeniorAndroidDetail.ReaderToModel))
            {
                foreach (AppLibRelation relation in ReadRelations(item.AppLibRelations))
                {
                    // One entry per app and channel package, the first record's name, logo and link.
                    if (relation.index != 1 || !androidSeen.Add(relation.appId + "/" + relation.appSourceId)) continue;
                    android.Add(new MAndroidAuto
                    {
                        App = new AndroidAppLibItem { appId = relation.appId, appName = item.AppnameH1, appLogo = item.PicImg },
                        Package = new ChannelPackage { channelId = relation.appSourceId, channelDownUrl = item.AndroiddownloadUrl }
                    });
                }
            }
            List<MIosAuto> ios = new List<MIosAuto>();
            HashSet<long> iosSeen = new HashSet<long>();
            foreach (MSeniorIosDetail item in ReadAll<MSeniorIosDetail>(DalFactory.EditorDB.SeniorIosDetail.GetSelectCommand(helper.Conn, null, null, null), BSeniorIosDetail.ReaderToModel))
            {
                foreach (AppLibRelation relation in ReadRelations(item.AppLibRelations))
                {
                    if (relation.index != 1 || !iosSeen.Add(relation.iosSourceId)) continue;
                    ios.Add(new MIosAuto
                    {
                        AppSourceID = relation.iosSourceId,
                        App = new IosAppLibItem { appId = relation.appId, appName = item.AppnameH1, appLogo = item.PicImg, downloadUrl = item.IosdownloadUrl }
                    });
                }
            }
            List<PhoneLibItem> phone = new List<PhoneLibItem>();
            HashSet<long> phoneSeen = new HashSet<long>();
            using (DbCommand command = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetSelectCommand(helper.Conn, null, null, null))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    MSeniorIndustryAdvancedStyle item = new MSeniorIndustryAdvancedStyle();
                    item.SqlSetTelPhone(reader["TelPhone"]);
                    item.SqlSetPhoneLibRelations(reader["PhoneLibRelations"]);
                    if (string.IsNullOrEmpty(item.PhoneLibRelations)) continue;
                    foreach (PhoneLibRelation relation in JsonHelper.Deserialize<List<PhoneLibRelation>>(item.PhoneLibRelations) ?? new List<PhoneLibRelation>())
                    {
                        if (relation.index != 1 || !phoneSeen.Add(relation.phoneId)) continue;
                        phone.Add(new PhoneLibItem { phoneId = relation.phoneId, phone = item.TelPhone });
                    }
                }
            }
            mAndroid[aKey.ToString()] = android;
            mIos[aKey.ToString()] = ios;
            mPhone[aKey.ToString()] = phone;
        }

        /// <summary>
        /// 安卓应用库 (app and channel package pairs)
        /// </summary>
        public static List<MAndroidAuto> GetAndroidRelation(DBKey aKey)
        {
            if (!mAndroid.ContainsKey(aKey.ToString())) Load(aKey);
            List<MAndroidAuto> result;
            return mAndroid.TryGetValue(aKey.ToString(), out result) ? result : null;
        }

        /// <summary>
        /// iOS应用库
        /// </summary>
        public static List<MIosAuto> GetIosRelation(DBKey aKey)
        {
            if (!mIos.ContainsKey(aKey.ToString())) Load(aKey);
            List<MIosAuto> result;
            return mIos.TryGetValue(aKey.ToString(), out result) ? result : null;
        }

        /// <summary>
        /// 号码库
        /// </summary>
        public static List<PhoneLibItem> GetPhoneRelation(DBKey aKey)
        {
            if (!mPhone.ContainsKey(aKey.ToString())) Load(aKey);
            List<PhoneLibItem> result;
            return mPhone.TryGetValue(aKey.ToString(), out result) ? result : null;
        }

        private static List<AppLibRelation> ReadRelations(string aJson)
        {
            if (string.IsNullOrEmpty(aJson)) return new List<AppLibRelation>();
            return JsonHelper.Deserialize<List<AppLibRelation>>(aJson) ?? new List<AppLibRelation>();
        }

        private static List<T> ReadAll<T>(DbCommand aCommand, Action<DbDataReader, T, Editor.Domain.SQL.Model.SqlColumn[]> aReaderToModel) where T : new()
        {
            List<T> result = new List<T>();
            using (aCommand)
            using (DbDataReader reader = aCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    aReaderToModel(reader, item, null);
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
