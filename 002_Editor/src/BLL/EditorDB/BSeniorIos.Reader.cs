using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The row reading, the callback read, the one-row read and the new-row defaults that BSeniorIos.ListAndValid calls
    /// and no first-commit piece of this kind holds, in the form of the other components' (BSeniorAndroid.EditAndBackup,
    /// BAndroid.Queries): over JW_SeniorIos's own columns.
    /// </summary>
    public partial class BSeniorIos
    {
        /// <summary>
        /// Each column of JW_SeniorIos with the model's setter that reads it from the database value.
        /// </summary>
        private static readonly Dictionary<string, Action<JW_SeniorIos, object>> ColumnSetters = new Dictionary<string, Action<JW_SeniorIos, object>>()
        {
            { "UUID", (m, v) => m.SqlSetUUID(v) },
            { "ID", (m, v) => m.SqlSetID(v) },
            { "PlanUUID", (m, v) => m.SqlSetPlanUUID(v) },
            { "PlanID", (m, v) => m.SqlSetPlanID(v) },
            { "GroupUUID", (m, v) => m.SqlSetGroupUUID(v) },
            { "GroupID", (m, v) => m.SqlSetGroupID(v) },
            { "ConflictsStatus", (m, v) => m.SqlSetConflictsStatus(v) },
            { "RepeatStatus", (m, v) => m.SqlSetRepeatStatus(v) },
            { "OnlineStatus", (m, v) => m.SqlSetOnlineStatus(v) },
            { "LocalStatus", (m, v) => m.SqlSetLocalStatus(v) },
            { "Tag", (m, v) => m.SqlSetTag(v) },
            { "TagBak", (m, v) => m.SqlSetTagBak(v) },
            { "Title", (m, v) => m.SqlSetTitle(v) },
            { "TitleBak", (m, v) => m.SqlSetTitleBak(v) },
            { "AppnameH1", (m, v) => m.SqlSetAppnameH1(v) },
            { "AppnameH1Bak", (m, v) => m.SqlSetAppnameH1Bak(v) },
            { "AppdescText", (m, v) => m.SqlSetAppdescText(v) },
            { "AppdescTextBak", (m, v) => m.SqlSetAppdescTextBak(v) },
            { "ShowUrl", (m, v) => m.SqlSetShowUrl(v) },
            { "ShowUrlBak", (m, v) => m.SqlSetShowUrlBak(v) },
            { "TargetUrl", (m, v) => m.SqlSetTargetUrl(v) },
            { "TargetUrlBak", (m, v) => m.SqlSetTargetUrlBak(v) },
            { "PicImg", (m, v) => m.SqlSetPicImg(v) },
            { "PicImgBak", (m, v) => m.SqlSetPicImgBak(v) },
            { "IosdownloadUrl", (m, v) => m.SqlSetIosdownloadUrl(v) },
            { "IosdownloadUrlBak", (m, v) => m.SqlSetIosdownloadUrlBak(v) },
            { "Pause", (m, v) => m.SqlSetPause(v) },
            { "PauseBak", (m, v) => m.SqlSetPauseBak(v) },
            { "Repeat", (m, v) => m.SqlSetRepeat(v) },
            { "RepeatBak", (m, v) => m.SqlSetRepeatBak(v) },
            { "Reason", (m, v) => m.SqlSetReason(v) },
            { "PhoneLibRelationsBak", (m, v) => m.SqlSetPhoneLibRelationsBak(v) },
            { "PhoneLibRelations", (m, v) => m.SqlSetPhoneLibRelations(v) },
            { "AppLibRelationsBak", (m, v) => m.SqlSetAppLibRelationsBak(v) },
            { "AppLibRelations", (m, v) => m.SqlSetAppLibRelations(v) },
            { "ImageLibRelationsBak", (m, v) => m.SqlSetImageLibRelationsBak(v) },
            { "ImageLibRelations", (m, v) => m.SqlSetImageLibRelations(v) },
            { "LastUpdateTime", (m, v) => m.SqlSetLastUpdateTime(v) },
        };

        /// <summary>
        /// DataReader转化实体: the listed columns (every column of the table when none is listed); a listed
        /// column that is not the table's (a joined name) is read by the caller.
        /// </summary>
        public static void ReaderToModel(DbDataReader aReader, MSeniorIos aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null) { return; }
                if (aColumns == null || aColumns.Length == 0)
                {
                    foreach (var vSetter in ColumnSetters)
                        vSetter.Value(aTargetModel, aReader[vSetter.Key]);
                }
                else
                {
                    foreach (SqlColumn vColumn in aColumns)
                    {
                        if (ColumnSetters.TryGetValue(vColumn.ColumnName, out var vSetter))
                            vSetter(aTargetModel, aReader[vColumn.ColumnName]);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 查询回调: the caller's command; only the reader it gives is disposed here.
        /// </summary>
        public static void GetDataReader(DbCommand aComm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader reader = IBLL.ExecuteReader(aComm))
                {
                    if (reader != null)
                        aCallback(reader);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 查询一行数据: the row of aUUID on the given connection, null when there is none.
        /// </summary>
        public static MSeniorIos GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>() { IBLL.GetWhereEqual(ESqlConnectionSign.None, nameof(MSeniorIos.UUID), aUUID) };
                using (DbCommand cmd = IBLL.GetSelectCommand(aConn, wheres, null, null, aColumns))
                using (DbDataReader reader = IBLL.ExecuteReader(cmd))
                {
                    if (reader != null && reader.Read())
                    {
                        MSeniorIos item = new MSeniorIos();
                        ReaderToModel(reader, item, aColumns);
                        return item;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 新增默认值: a new local row of aKey's account (as the other components' SetAddDefaultBase).
        /// </summary>
        public static void SetAddDefaultBase(DBKey aKey, MSeniorIos aSource)
        {
            aSource.UUID = Factory.GuidFactory.GetGuid(aKey);
            aSource.ID = 0L;
            aSource.ConflictsStatus = 0;
            aSource.RepeatStatus = 0;
            aSource.OnlineStatus = EOnlineStatus.None;
            aSource.LocalStatus = string.Empty;
            aSource.Tag = ETagType.Default;
            aSource.TagBak = ETagType.Default;
            aSource.Reason = string.Empty;
            aSource.LastUpdateTime = DateTime.Now;
        }
    }
}
