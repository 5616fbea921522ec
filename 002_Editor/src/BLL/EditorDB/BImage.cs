/*
 * Stores, reads and edits picture rows through one shared data-access object, and runs the
 * workflows that sync those rows with a remote picture and group service. The first half wraps
 * command building and reading into Insert, Replace, Update, Delete and select helpers, which log
 * exceptions and return -1, 0 or null instead of throwing. Higher-level methods open a DBHelper
 * for a DBKey, check cancellation and login, then call the remote services in batches through
 * Parallel.ForEach and gather problems as UploadWorkErrorItem lists. Upload paths run AddImages,
 * then UploadImage, then DownloadImage; bind, unbind and delete paths keep each group's ImageIDs
 * JSON and its image counts in step with the remote result. Static dictionaries cache parsed
 * schedules, resolved negative words and enum names, and every caller on every thread shares them.
 */
using Editor.DalInterface.EditorDB;
using System;
using Pro.Common;
using System.Collections.Concurrent;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Model.MPicHouseInfo;
using Privonex.qh360api.Model.MGroupInfo;
using Privonex.qh360api.Common;
using System.Drawing;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using System.IO;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;
using Privonex.qh360api.Model.MCampaignInfo;
using Privonex.qh360api.Common.APICommon;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.Error;
using App.Logging;
using Editor.OnlineDataMapping;

namespace Editor.BLL.EditorDB
{
    public class BImage
    {

        #region 通用

        /// <summary>
        /// Obtained once from the factory and shared by every method in the class. All commands are
        /// built, filled and run through this object, so the CRUD wrappers below differ only in
        /// which command they ask it for.
        /// </summary>
        static readonly IImage mDalEditorDB = BLL.Factory.DalFactory.EditorDB.Image;

        /// <summary>
        /// Cache from a plan's raw Schedule JSON string to its parsed list, filled by
        /// SetPlanAddReq. Two plans with the same schedule text get the same list instance in their
        /// requests. A concurrent dictionary is used because SetPlanAddReq runs inside the parallel
        /// batches of BindGroupAndPic.
        /// </summary>
        private static ConcurrentDictionary<string, List<scheduleItem>> scheduleDictionary = new ConcurrentDictionary<string, List<scheduleItem>>();

        /// <summary>
        /// Cache from a raw negative-word JSON string, a list of word ids, to the resolved word
        /// texts. SetPlanAddReq and SetGroupAddReq both fill it, for exact and phrase lists alike,
        /// so the same JSON text maps to one shared list whichever field it came from.
        /// </summary>
        private static ConcurrentDictionary<string, List<string>> negativeItemsDictionary = new ConcurrentDictionary<string, List<string>>();


        /// <summary>
        /// Prepares one insert command and reuses it for every item: SetParameter overwrites the
        /// previous item's values, then the command runs. The result is the sum of affected rows,
        /// so three items that each add one row return 3, and an empty list returns 0. Any
        /// exception is logged and gives -1. Rows written before the failure stay unless the
        /// caller's transaction is rolled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MImage> aList)
        {
            try
            {
                int result = 0;
                // Built once outside the loop. This only works because SetParameter fills every
                // parameter again for each item.
                var mComm = mDalEditorDB.GetInsertCommand(aConn);

                foreach (var item in aList)
                {
                    mDalEditorDB.SetParameter(mComm, item);
                    var value = mDalEditorDB.ExecuteNonQuery(mComm);
                    result += value;
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so the -1 below is the only signal a caller
                // gets.
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Same loop as Insert but with the replace command. The returned sum counts whatever the
        /// database reports for each replace. DownloadImage and the DBKey overload of Replace test
        /// this result for a value below zero to detect failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MImage> aList)
        {
            try
            {
                int result = 0;
                var mComm = mDalEditorDB.GetReplaceCommand(aConn);

                foreach (var item in aList)
                {
                    mDalEditorDB.SetParameter(mComm, item);
                    var value = mDalEditorDB.ExecuteNonQuery(mComm);
                    result += value;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Runs one delete built from aWheres and returns the affected row count, or -1 after
        /// logging an exception. DeleteImages rolls back its transaction when it sees -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                var mComm = mDalEditorDB.GetDeleteCommand(aConn, aWheres);
                return mDalEditorDB.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Builds one update whose WHERE part comes from aWheres and whose SET part lists
        /// aValueColumns. It then runs that update once per item, taking the named columns from the
        /// item. Every execution uses the same WHERE clauses, so with several items each run
        /// targets the same matched rows. The result is the sum of affected rows, or -1 on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MImage> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                var mComm = mDalEditorDB.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach (var item in aValueList)
                {
                    mDalEditorDB.SetParameter(mComm, item, aValueColumns);
                    var value = mDalEditorDB.ExecuteNonQuery(mComm);
                    result += value;
                }
                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Sets the single column aValueColumn to aValue on every row matching aWheres. BGroup has
        /// the same shape, and the bind code calls it the same way. Returns rows affected, or -1
        /// after logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            try
            {
                var mComm = mDalEditorDB.GetUpdateCommand(aConn, aWheres, aValueColumn);
                mDalEditorDB.SetParameter(mComm, aValueColumn, aValue);
                return mDalEditorDB.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Turns a list of UUIDs into the WHERE part of a single-column update. One id becomes an
        /// equality test and several become a contain test, so [5] gives UUID = 5 and [5, 6] gives
        /// UUID in both. A null or empty list returns 0 without touching the database, which
        /// callers cannot tell apart from "no row matched".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, string aValueColumn)
        {
            try
            {
                var mWheres = new List<SqlWhere>();

                if (aIndexs != null && aIndexs.Count > 0)
                {
                    if (aIndexs.Count == 1)
                    {
                        // A one-element list uses an equality clause instead of a contain clause
                        // with a single value.
                        var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndexs[0]);
                        mWheres.Add(mWhere);
                    }
                    else
                    {
                        var mWhere = mDalEditorDB.GetWhereContain(ESqlConnectionSign.And, "UUID", aIndexs);
                        mWheres.Add(mWhere);
                    }
                }
                else
                {
                    return 0;
                }
                var mComm = mDalEditorDB.GetUpdateCommand(aConn, mWheres, aValueColumn);
                mDalEditorDB.SetParameter(mComm, aValueColumn, aValue);
                return mDalEditorDB.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Single-row form of the update, matched on UUID. BindGroupAndPic uses it to write an
        /// image's Type after a successful bind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, string aValueColumn)
        {
            try
            {
                var mWheres = new List<SqlWhere>();

                var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "UUID", aIndex);
                mWheres.Add(mWhere);

                var mComm = mDalEditorDB.GetUpdateCommand(aConn, mWheres, aValueColumn);
                mDalEditorDB.SetParameter(mComm, aValueColumn, aValue);
                return mDalEditorDB.ExecuteNonQuery(mComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return -1;
        }

        /// <summary>
        /// Loads at most one row by UUID. When aColumns is empty, ReaderToModel reads all known
        /// columns; otherwise it fills only the listed ones. Returns null when no row matches, when
        /// the reader is null, or when any exception is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MImage GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var mWheres = new List<SqlWhere>();
                var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID);
                mWheres.Add(mWhere);

                var mLst = new List<MImage>();

                // Null sorts and groups are passed, so the row order is whatever the database
                // returns. That does not matter for a UUID match.
                var mComm = mDalEditorDB.GetSelectCommand(aConn, mWheres, null, null, aColumns);
                using (var mReader = mDalEditorDB.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            var mItem = new MImage();
                            ReaderToModel(mReader, mItem, aColumns);
                            mLst.Add(mItem);

                            // Stops after the first row, so the list holds at most one element and
                            // only mLst[0] is returned.
                            break;
                        }
                    }
                }
                if (mLst.Count == 0)
                {
                    return null;
                }
                return mLst[0];
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Selects the expression Count(UUID) as the only column and converts the scalar with
        /// MyConvert.ToInt. An exception returns 0, the same value as an empty match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                // The aggregate is passed as a column name, so the DAL writes it straight into the
                // select list.
                var mComm = mDalEditorDB.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn
                {
                    ColumnName = "Count(UUID)"
                });

                var result = mDalEditorDB.ExecuteScalar(mComm);
                return MyConvert.ToInt(result);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return 0;
        }

        /// <summary>
        /// General select that maps every row into a new MImage through ReaderToModel. An empty
        /// result or a null reader gives an empty list. A logged exception gives null, which is why
        /// GetListById, GetListByIdList and the bind code all check for null before Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var mLst = new List<MImage>();
                var mComm = mDalEditorDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var mReader = mDalEditorDB.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            var mItem = new MImage();
                            ReaderToModel(mReader, mItem, aColumns);
                            mLst.Add(mItem);
                        }
                    }
                }
                return mLst;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the first column of the first row as the DAL's ExecuteScalar gives it, or null
        /// after logging an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
           List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var mComm = mDalEditorDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return mDalEditorDB.ExecuteScalar(mComm);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Hands the open reader to aCallback inside the using block. The reader is disposed as
        /// soon as the callback returns, so the callback must read every row it needs before
        /// returning and must not keep the reader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var mComm = mDalEditorDB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);

                using (var mReader = mDalEditorDB.ExecuteReader(mComm))
                {
                    if (mReader != null)
                    {
                        aCallback(mReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 不推荐使用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            // Runs a command the caller built. The reader is disposed after the callback, but the
            // command itself is not disposed here and stays the caller's to manage.
            try
            {
                using (var mReader = mDalEditorDB.ExecuteReader(_Comm))
                {
                    if (mReader != null)
                    {
                        aCallback(mReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies reader values into the model through the Sql setters. With no column list, all
        /// sixteen known columns are read, and each must exist in the result set or the indexer
        /// throws. With a list, only listed names are read. A listed name that matches no case is
        /// still read from the reader but never stored. Any exception is logged and leaves the
        /// model partly filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MImage aTargetModel, params SqlColumn[] aColumns)
        {
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }
                if (aColumns == null || aColumns.Length == 0)
                {
                    aTargetModel.SqlSetUUID(aReader["UUID"]);
                    aTargetModel.SqlSetID(aReader["ID"]);
                    aTargetModel.SqlSetURL(aReader["URL"]);
                    aTargetModel.SqlSetOnlineURL(aReader["OnlineURL"]);
                    aTargetModel.SqlSetWidth(aReader["Width"]);
                    aTargetModel.SqlSetHeight(aReader["Height"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
                    aTargetModel.SqlSetTag(aReader["Tag"]);
                    aTargetModel.SqlSetTagBak(aReader["TagBak"]);
                    aTargetModel.SqlSetTagWord(aReader["TagWord"]);
                    aTargetModel.SqlSetTagWordBak(aReader["TagWordBak"]);
                    aTargetModel.SqlSetType(aReader["Type"]);
                    aTargetModel.SqlSetSource(aReader["Source"]);
                    aTargetModel.SqlSetAddTime(aReader["AddTime"]);
                    aTargetModel.SqlSetUpdateTIme(aReader["UpdateTIme"]);
                    aTargetModel.SqlSetIsBindGroup(aReader["IsBindGroup"]);

                    return;
                }
                foreach (var mColumn in aColumns)
                {
                    Object mValue = null;
                    // The value is read before the switch. A listed column that is missing from
                    // the reader therefore throws even if no case would use it.
                    mValue = aReader[mColumn.ColumnName];
                    switch (mColumn.ColumnName)
                    {
                        case "UUID":
                            aTargetModel.SqlSetUUID(mValue);
                            break;
                        case "ID":
                            aTargetModel.SqlSetID(mValue);
                            break;
                        case "URL":
                            aTargetModel.SqlSetURL(mValue);
                            break;
                        case "OnlineURL":
                            aTargetModel.SqlSetOnlineURL(mValue);
                            break;
                        case "Width":
                            aTargetModel.SqlSetWidth(mValue);
                            break;
                        case "Height":
                            aTargetModel.SqlSetHeight(mValue);
                            break;
                        case "OnlineStatus":
                            aTargetModel.SqlSetOnlineStatus(mValue);
                            break;
                        case "Tag":
                            aTargetModel.SqlSetTag(mValue);
                            break;
                        case "TagBak":
                            aTargetModel.SqlSetTagBak(mValue);
                            break;
                        case "TagWord":
                            aTargetModel.SqlSetTagWord(mValue);
                            break;
                        case "TagWordBak":
                            aTargetModel.SqlSetTagWordBak(mValue);
                            break;
                        case "Type":
                            aTargetModel.SqlSetType(mValue);
                            break;
                        case "Source":
                            aTargetModel.SqlSetSource(mValue);
                            break;
                        case "AddTime":
                            aTargetModel.SqlSetAddTime(mValue);
                            break;
                        // The case labels must keep the exact spelling UpdateTIme, because it is
                        // matched against the column names callers pass in.
                        case "UpdateTIme":
                            aTargetModel.SqlSetUpdateTIme(mValue);
                            break;
                        case "IsBindGroup":
                            aTargetModel.SqlSetIsBindGroup(mValue);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Fills a fresh model with defaults and takes a new UUID from GuidFactory for the key.
        /// TagWord and TagWordBak are not touched here; SetAddDefault sets them. Does nothing for a
        /// null model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MImage aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // GuidFactory is called even though SetAddDefault later overwrites this UUID
                    // with 0.
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.URL = string.Empty;
                    aSource.OnlineURL = string.Empty;
                    aSource.Width = 0;
                    aSource.Height = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.Tag = ETagType.Default;
                    aSource.TagBak = ETagType.Default;
                    aSource.Type = 3;
                    aSource.Source = 0;
                    aSource.AddTime = System.DateTime.Now;
                    aSource.UpdateTIme = System.DateTime.Now;
                    aSource.IsBindGroup = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies from aValue into aSource only the fields whose names appear in aValueColumns.
        /// Unknown names are skipped silently. If either model is null the call does nothing. For
        /// example, passing "Tag" and "Width" copies just those two fields and leaves the rest of
        /// aSource unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MImage aSource, MImage aValue, params string[] aValueColumns)
        {
            try
            {
                if (aSource != null && aValue != null)
                {
                    foreach (var item in aValueColumns)
                    {
                        switch (item)
                        {
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "URL":
                                aSource.URL = aValue.URL;
                                break;
                            case "OnlineURL":
                                aSource.OnlineURL = aValue.OnlineURL;
                                break;
                            case "Width":
                                aSource.Width = aValue.Width;
                                break;
                            case "Height":
                                aSource.Height = aValue.Height;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "TagWord":
                                aSource.TagWord = aValue.TagWord;
                                break;
                            case "TagWordBak":
                                aSource.TagWordBak = aValue.TagWordBak;
                                break;
                            case "Type":
                                aSource.Type = aValue.Type;
                                break;
                            case "Source":
                                aSource.Source = aValue.Source;
                                break;
                            case "AddTime":
                                aSource.AddTime = aValue.AddTime;
                                break;
                            case "UpdateTIme":
                                aSource.UpdateTIme = aValue.UpdateTIme;
                                break;
                            case "IsBindGroup":
                                aSource.IsBindGroup = aValue.IsBindGroup;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新Tag到TagBak
        /// TagWord到TagWordBak
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MImage aSource)
        {
            // Afterwards the backup columns equal the current ones. SavePictureInfo calls this on
            // every picture loaded from the remote list, so freshly synced rows start with
            // matching current and backup tags.
            try
            {
                if (aSource != null)
                {
                    aSource.TagBak = aSource.Tag;
                    aSource.TagWordBak = aSource.TagWord;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 还原TagBak到Tag
        /// TagWordBak到TagWord
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MImage aSource)
        {
            // Inverse of UpdateBak. It copies the backup values over the current Tag and TagWord
            // and leaves the backups as they were. Does nothing for null.
            try
            {
                if (aSource != null)
                {
                    aSource.Tag = aSource.TagBak;
                    aSource.TagWord = aSource.TagWordBak;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        #region 枚举值转换

        /// <summary>
        /// Lazily built map from each EPause member to its name, used to fill the status field of
        /// plan and group requests.
        /// </summary>
        protected static ConcurrentDictionary<EPause, string> mDicPause = null;

        /// <summary>
        /// Builds the map on the first call from Enum.GetValues, then looks the value up. A value
        /// that is not a declared member, such as an out-of-range integer cast to EPause, returns
        /// "unknown". Concurrent first calls may each build a map; both hold the same entries, and
        /// the last assignment is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetPause(EPause aData)
        {
            if (mDicPause == null)
            {
                mDicPause = new ConcurrentDictionary<EPause, string>();
                foreach (EPause item in Enum.GetValues(typeof(EPause)))
                {
                    mDicPause[item] = item.ToString();
                }
            }
            if (mDicPause.ContainsKey(aData))
            {
                return mDicPause[aData];
            }
            return "unknown";  
        }

        /// <summary>
        /// Same lazy name map as mDicPause, for ESearchIntention.
        /// </summary>
        protected static ConcurrentDictionary<ESearchIntention, string> mDicSearchIntention = null;

        /// <summary>
        /// Works like GetPause, but an undeclared value returns an empty string instead of
        /// "unknown".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetSearchIntention(ESearchIntention aData)
        {
            if (mDicSearchIntention == null)
            {
                mDicSearchIntention = new ConcurrentDictionary<ESearchIntention, string>();
                foreach (ESearchIntention item in Enum.GetValues(typeof(ESearchIntention)))
                {
                    mDicSearchIntention[item] = item.ToString();
                }
            }
            if (mDicSearchIntention.ContainsKey(aData))
            {
                return mDicSearchIntention[aData];
            }

            return string.Empty;
        }

        #endregion

        #endregion 

        #region 拓展功能

        /// <summary>
        /// Opens a DBHelper for the key and selects rows whose ID equals aId. An id of 0 applies no
        /// filter and returns every row. A null key returns null. A failed query also returns null,
        /// because GetList returns null on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListById(DBKey aKey, long aId)
        {
            if (aKey == null)
            {
                return null;
            }
            var mSQLWhere = new List<SqlWhere>();
            var mHelper = new DBHelper(aKey);
            var mLst = new List<MImage>();
            if (aId != 0)
            {
                var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "ID", aId);
                mSQLWhere.Add(mWhere);
                mLst = GetList(mHelper.Conn, mSQLWhere, null, null, null);
            }
            else
            {
                mLst = GetList(mHelper.Conn, null, null, null, null);
            }
            return mLst;
        }

        /// <summary>
        /// 按Tag查询
        /// </summary>
        /// <param name="aTags">标签</param>
        /// <param name="aIsExact">是否完全匹配</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListByTags(DBKey aKey, List<string> aTags, bool aIsExact)
        {
            // Returns null for a null key. Null or empty tags apply no filter and return every
            // row. Non-exact search ORs one LIKE %tag% clause per tag over TagWord. Exact search
            // compares TagWord with the JSON of the whole list, so ["a","b"] matches only text
            // serialized the same way; ["b","a"] or a single tag does not. An exception is logged
            // and the empty list is returned.
            if (aKey == null)
            {
                return null;
            }
            var mLst = new List<MImage>();
            try
            {
                List<SqlWhere> mSQLWhere = null;
                var mHelper = new DBHelper(aKey);

                if (aTags != null && aTags.Count > 0)
                {
                    mSQLWhere = new List<SqlWhere>();
                    if (!aIsExact)
                    {
                        var mTop = new SqlWhere();
                        mTop.Connection = ESqlConnectionSign.And;
                        mTop.Search = ESqlSearchSign.None;
                        mTop.Wheres = new List<SqlWhere>();
                        // GetBatchLikeTagList resets Wheres, Search and Connection on the object
                        // it is given, so the values set on mTop just above are replaced.
                        GetBatchLikeTagList(ref mTop, MImage.TableName, MImage.CName.TagWord, aTags);
                        mSQLWhere.Add(mTop);
                    }
                    else
                    {
                        // The serialized form must match exactly what SavePictureInfo stored with
                        // MyJson.SerializeObject, down to order and formatting, for the equality
                        // test to hit.
                        var mValue = MyJson.SerializeObject(aTags);
                        var mTop = new SqlWhere()
                        {
                            TableName = MImage.TableName,
                            ColumnName = MImage.CName.TagWord,
                            Value = mValue,
                            Connection = ESqlConnectionSign.And,
                            Search = ESqlSearchSign.Equal
                        };
                        mSQLWhere.Add(mTop);
                    }
                }
                mLst = GetList(mHelper.Conn, mSQLWhere, null, null, null);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return mLst;
        }

        /// <summary>
        /// Loads rows whose ID is in IDs, reading only sqlColumns, or all columns when that is
        /// null. A null key, or a null or empty id list, returns null rather than an empty list. A
        /// failing query also returns null through GetList. The bind, unbind and delete paths rely
        /// on these null checks when they recount group images.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListByIdList(DBKey aKey, List<long> IDs, SqlColumn[] sqlColumns)
        {
            if (aKey == null)
            {
                return null;
            }
            var mSqlWhere = new List<SqlWhere>();
            var mHelper = new DBHelper(aKey);

            var mLst = new List<MImage>();
            try
            {
                if (IDs == null || IDs.Count == 0)
                {
                    return null;
                }
                var mWhere = mDalEditorDB.GetWhereContain(ESqlConnectionSign.And, MImage.CName.ID, IDs);
                mSqlWhere.Add(mWhere);
                mLst = GetList(mHelper.Conn, mSqlWhere, null, null, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return mLst;
        }

        /// <summary>
        /// Filters on the Type column unless type is 99, which applies no filter and returns every
        /// row. A failing query returns null through GetList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListByType(DBKey aKey, int type, SqlColumn[] sqlColumns)
        {
            if (aKey == null)
            {
                return null;
            }
            var mLst = new List<MImage>();
            var mSqlWhere = new List<SqlWhere>();
            var mHelper = new DBHelper(aKey);
            try
            {
                // 99 is the only value that skips the filter; any other integer, including 0, is
                // compared for equality.
                if (type != 99)
                {
                    var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, MImage.CName.Type, type);
                    mSqlWhere.Add(mWhere);
                }

                mLst = GetList(mHelper.Conn, mSqlWhere, null, null, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return mLst;
        }

        /// <summary>
        /// Orders the whole table by UpdateTIme: 0 sorts newest first and 1 oldest first. Any other
        /// value adds no sort, so rows come back in database order. No WHERE clause is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListByOrder(DBKey aKey, int order, SqlColumn[] sqlColumns)
        {
            if (aKey == null)
            {
                return null;
            }
            var mLst = new List<MImage>();
            var mSqlSort = new List<SqlSort>();
            var mHelper = new DBHelper(aKey);
            try
            {
                switch (order)
                {
                    case 0:
                        var mSort = mDalEditorDB.GetSort(MImage.CName.UpdateTIme, ESqlOrder.Desc);
                        mSqlSort.Add(mSort);
                        break;
                    case 1:
                        var mAscSort = mDalEditorDB.GetSort(MImage.CName.UpdateTIme, ESqlOrder.Asc);
                        mSqlSort.Add(mAscSort);
                        break;
                }
                mLst = GetList(mHelper.Conn, null, mSqlSort, null, sqlColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return mLst;
        }

        /// <summary>
        /// Gets an id list from BGroup.GetSameImages through its out parameter, then loads those
        /// images through GetListByIdList. No ids gives an empty list. The key is not checked for
        /// null here, so a null key is handled by the calls it is passed to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MImage> GetListByGroupUUid(DBKey aKey, List<long> aGroupUUId, SqlColumn[] aColumns)
        {
            List<MImage> lstImages = new List<MImage>();
            try
            {
                List<long> lstIDs = new List<long>();
                // The lstIDs created above is replaced by whatever the out parameter assigns.
                BGroup.GetSameImages(aKey, aGroupUUId, out lstIDs);
                if (lstIDs != null && lstIDs.Count > 0)
                {
                    lstImages = GetListByIdList(aKey, lstIDs, aColumns);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return lstImages;
        }

        /// <summary>
        /// Counts the rows among aIDs whose Type is at or below EImageType.computer, using a
        /// hand-written SQL string. A null key, or null or empty ids, returns 0 without a query. A
        /// logged exception also returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetComputerImageCountByIds(DBKey aKey, List<long> aIDs)
        {
            int result = 0;
            if (aKey == null || aIDs == null || aIDs.Count == 0)
            {
                return result;
            }
            try
            {
                var mHelper = new DBHelper(aKey);
                StringBuilder mSb = new StringBuilder();
                // Produces "7,9," for [7, 9]; the next step trims the trailing comma to "7,9".
                foreach (var item in aIDs)
                {
                    mSb.Append(item);
                    mSb.Append(",");
                }
                int length = mSb.Length;
                // The guard above guarantees at least one id, so a trailing comma is always there
                // to remove.
                mSb = mSb.Remove(length - 1, 1);
                // The comparison is <= on the numeric enum value, so any type numbered at or below
                // computer counts, not only computer itself.
                string mSql = "select count(*) from JW_Image where ID in (" + mSb + ") and Type <=" + (int)EImage.EImageType.computer + "; ";
                using (var mCommand = mDalEditorDB.GetCustomCommand(mHelper.Conn, mSql, null))
                {
                    using (var mReader = mDalEditorDB.ExecuteReader(mCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                // The value is read by the column label "count(*)", so the
                                // database must label the aggregate column with that exact text.
                                result = MyConvert.ToInt(mReader["count(*)"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetComputerImageCountByIds", ex);
            }
            return result;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MImage aSource)
        {
            // Calls SetAddDefaultBase, then zeroes the UUID it generated and blanks both TagWord
            // columns. Callers such as SavePictureInfo and SaveGroupAndPicRelation assign the real
            // UUID afterwards, from an existing row or from GuidFactory.
            try
            {
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                    aSource.UUID = 0;
                    aSource.TagWord = string.Empty;
                    aSource.TagWordBak = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Opens a DBHelper for the key and delegates to the connection overload. Errors from
        /// either step are logged and give -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DBKey aKey, List<MImage> aList)
        {
            try
            {
                var mHelper = new DBHelper(aKey);
                return Replace(mHelper.Conn, aList);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        #endregion

        #region 上传

        /// <summary>
        /// 绑定计划和组、上传图片
        /// </summary>
        /// <param name="aType">添加产品所属类型</param>
        /// <param name="aParent">父节点ID</param>
        /// <param name="aIamge">子节点</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UploadWorkErrorItem> BindGroupAndPic(TaskCommand aComm, EDeviceType aType, List<long> aParent, List<MImage> aIamge)
        {
            // Returns null when cancelled at the start or when any batch sees cancellation;
            // otherwise it returns the collected errors, which may be empty. The order is: login
            // check, input check, aspect-ratio filter, then parallel batches of 80 groups. Each
            // batch creates missing plans and groups remotely, binds the remaining images to every
            // group that has a remote ID, and updates local ImageIDs, counts and image Type. The
            // ratio filter removes rejected images from the caller's aIamge list.
            if (aComm.IsCancel)
            {
                return null;
            }
            var _errorMessage = new List<UploadWorkErrorItem>();
            //检查是否登录
            if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aComm.Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "当前账户未经授权登陆异常";
                _errorMessage.Add(mError);
                return _errorMessage;
            }
            int _CurrentCount = 0;
            // Total used only for progress reporting; it counts group entries in aParent, not
            // images.
            int _TotalCount = aParent != null ? aParent.Count() : 0;

            #region 校验

            // aIamge may be empty here. The filter then has nothing to check, and SetGroupResq
            // later returns null, which produces a parameter error for each batch that has groups
            // with remote IDs.
            if (aParent == null || aParent.Count == 0 || aIamge == null)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "无组或无修改图片";
                _errorMessage.Add(mError);
                return _errorMessage;
            }

            // This label becomes the Name of ratio errors and of binding exceptions, so users see
            // which device type failed.
            string _errorName = string.Empty;
            switch (aType)
            {
                case EDeviceType.PC:
                    _errorName = "电脑端图片";
                    break;
                case EDeviceType.Mobile:
                    _errorName = "移动端图片";
                    break;
                default:
                    _errorName = "系统错误";
                    break;
            }
            var _RemovePic = new List<long>();
            foreach (MImage item in aIamge)
            {
                // Width over height, rounded to two places. For example, 1920x1200 gives 1.6 and
                // 1280x800 gives 1.6, while 1000x600 gives 1.67.
                var mRadio = Math.Round((double)item.Width / (double)item.Height, 2);
                if (aType == EDeviceType.PC)
                {
                    // PC images must fall within 1.6 to 1.63 inclusive after rounding; anything
                    // outside is reported and queued for removal.
                    if (mRadio < 1.6 || mRadio > 1.63)
                    {
                        var mError = new UploadWorkErrorItem();
                        mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                        mError.Code = 0;
                        mError.Name = _errorName;
                        mError.Desc = "非16:10比例，已上传失败；";
                        _errorMessage.Add(mError);
                        _RemovePic.Add(item.ID);
                    }
                }
                if (aType == EDeviceType.Mobile)
                {
                    // Mobile images must round to exactly 1.0. A 500x498 picture gives 1.004,
                    // which rounds to 1.0 and passes; 600x500 gives 1.2 and is rejected.
                    if (mRadio != 1)
                    {
                        var mError = new UploadWorkErrorItem();
                        mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                        mError.Code = 0;
                        mError.Name = _errorName;
                        mError.Desc = "非16:10比例，已上传失败；";
                        _errorMessage.Add(mError);
                        _RemovePic.Add(item.ID);
                    }
                }
            }
            // Rejection is by ID, so every image in the list that shares an ID with a rejected one
            // is removed too. The caller's list itself shrinks.
            aIamge.RemoveAll(a => _RemovePic.Contains(a.ID));
            #endregion

            #region 上传
            // The auth header, DB helper and both services are created once and shared by every
            // parallel batch below.
            var mAuth = AuthHeaderFactory.GetAuthHeaderByID(aComm.Key.Key);
            var _DBHelper = new DBHelper(aComm.Key);
            var _planService = new CampaignService(mAuth);
            var _gService = new GroupService(mAuth);

            // Cleared by any batch that sees cancellation. After the parallel loop a false value
            // makes the method return null and drop the errors collected so far.
            bool _UploadMesage = true;
            try
            {
                // Splits the group ids into batches of at most 80. Batches run concurrently, so
                // every write to _errorMessage inside the loop takes a lock on it. A batch that
                // returns early still lets the other batches run to completion.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParent, 80), GroupList =>
                {
                    if (aComm.IsCancel)
                    {
                        _UploadMesage = false;
                        return;
                    }
                    // Only these group columns are loaded, so the models below have Name, Price,
                    // ImageIDs, the two counts, Pause and the plan keys, and nothing else.
                    var mSqlColumns = new SqlColumn[]{
                        //JW_Group
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName="UUID"},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName="ID"},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.PlanUUID},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.PlanID},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.Name},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.Price},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImageIDs},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImgComputerCount},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImgMobileCount},
                        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.Pause},
                    };//JW_Group
                    // Partitions the loaded groups by whether they have a remote ID. The true key
                    // holds groups with ID 0, which still need creating; the false key holds
                    // groups already online.
                    var years = BGroup.GetList(aComm.Key, GroupList, mSqlColumns).GroupBy(m => m.ID == 0);//JW_Group
                    var mGroupNew = new List<MGroup>();
                    var mGroupOld = new List<MGroup>();

                    // The GroupBy yields at most two groupings, one per key value, so each list is
                    // assigned at most once.
                    foreach (var a in years)
                    {
                        //ID==0 
                        if (a.Key)
                        {
                            mGroupNew = a.ToList();
                            continue;
                        }
                        mGroupOld = a.ToList();
                    }

                    #region 新增
                    if (mGroupNew.Count > 0)
                    {
                        foreach (var item in mGroupNew)
                        {
                            // A PlanID of 0 means the group's plan has no remote campaign yet, so
                            // the plan is created first and its new id is copied onto the group.
                            if (item.PlanID == 0)
                            {
                                //新增计划
                                var mPlan = BPlan.GetByIndex(_DBHelper.Conn, item.PlanUUID, null);
                                // A plan with any text in LocalStatus is reported using the error
                                // code of the first entry, and its group is skipped. The text must
                                // parse into a non-empty list for that lookup to work.
                                if (!string.IsNullOrEmpty(mPlan.LocalStatus))
                                {
                                    var lstLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(mPlan.LocalStatus);
                                    var mError = new UploadWorkErrorItem();
                                    mError.DataType = EUploadDataType.Plan.GetAttachBinderData();
                                    mError.Code = 0;
                                    mError.Name = mPlan.Name;
                                    mError.Desc = ErrorManager.GetValidationResult(lstLocalStatus[0].ErrorCode).Message;
                                    lock (_errorMessage) { _errorMessage.Add(mError); }
                                    continue;
                                }
                                // SetPlanAddReq returns null only for a null plan or after logging
                                // an exception while building the request.
                                var _pAdd = SetPlanAddReq(aComm.Key, mPlan);
                                if (_pAdd == null)
                                {
                                    var mError = new UploadWorkErrorItem();
                                    mError.DataType = EUploadDataType.Plan.GetAttachBinderData();
                                    mError.Code = 0;
                                    mError.Name = mPlan.Name;
                                    mError.Desc = "添加计划失败";
                                    lock (_errorMessage) { _errorMessage.Add(mError); }
                                    continue;
                                }
                                // A FAIL status or a missing body is reported from the first
                                // failure entry, and the group is skipped.
                                var _pRsp = _planService.add(_pAdd);
                                if (_pRsp.status == Privonex.qh360api.Common.ResultStatus.FAIL || _pRsp.body == null)
                                {
                                    var mError = new UploadWorkErrorItem();
                                    mError.DataType = EUploadDataType.Plan.GetAttachBinderData();
                                    mError.Code = _pRsp.failures[0].code;
                                    mError.Name = mPlan.Name;
                                    mError.Desc = _pRsp.failures[0].message;
                                    lock (_errorMessage) { _errorMessage.Add(mError); }
                                    continue;
                                }
                                // The new remote id and the added, enabled and offline markers are
                                // set on the model. Setting item.PlanID lets SetGroupAddReq send
                                // the new campaign id further down.
                                mPlan.ID = _pRsp.body.id;
                                mPlan.Tag = ETagType.Add;
                                mPlan.TagBak = ETagType.Add;
                                mPlan.Pause = EPause.enable;
                                mPlan.PauseBak = EPause.enable;
                                mPlan.OnlineStatus = EOnlineStatus.Offline;
                                item.PlanID = _pRsp.body.id;
                                try
                                {
                                    // The two plan commands below receive only the UUID and ID
                                    // parameters, so the other fields set above are written only
                                    // if the DAL command fills them itself.
                                    DbCommand mComm1 = DalFactory.EditorDB.Plan.GetUploadAddCommand(_DBHelper.Conn, 0, 0);

                                    DalFactory.EditorDB.Plan.SetParameter(mComm1, "UUID", mPlan.UUID);

                                    DalFactory.EditorDB.Plan.SetParameter(mComm1, "ID", mPlan.ID);

                                    DalFactory.EditorDB.Plan.ExecuteNonQuery(mComm1);
                                    DbCommand mComm3 = DalFactory.EditorDB.Plan.GetUploadUpdateChildIDCommand(_DBHelper.Conn, 0, 0);

                                    DalFactory.EditorDB.Plan.SetParameter(mComm3, "UUID", mPlan.UUID);

                                    DalFactory.EditorDB.Plan.SetParameter(mComm3, "ID", mPlan.ID);

                                    DalFactory.EditorDB.Plan.ExecuteNonQuery(mComm3);
                                }
                                catch (Exception ex)
                                {
                                    // By this point the plan exists remotely but its local ID
                                    // write failed. The error is reported and the group is
                                    // skipped, so no group is created under that plan in this run.
                                    LogContext.GetLogger().Print.Error("添加计划成功", ex);
                                    var mError = new UploadWorkErrorItem();
                                    mError.DataType = EUploadDataType.Plan.GetAttachBinderData();
                                    mError.Code = 0;
                                    mError.Name = mPlan.Name;
                                    mError.Desc = ex.Message;
                                    lock (_errorMessage) { _errorMessage.Add(mError); }
                                    continue;
                                }
                            }
                            // Checked between groups. The return only leaves this batch's
                            // delegate, but the cleared flag makes the whole method return null
                            // later.
                            if (aComm.IsCancel)
                            {
                                _UploadMesage = false;
                                return;
                            }
                            //新增组
                            var _gAdd = SetGroupAddReq(aComm.Key, item);
                            // SetGroupAddReq returns null only for a null group or after logging
                            // an exception, such as an unparsable negative-word list.
                            if (_gAdd == null)
                            {
                                var mError = new UploadWorkErrorItem();
                                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                                mError.Code = 0;
                                mError.Name = item.Name;
                                mError.Desc = "添加组失败，请检查未命名或者创意内容错误";
                                lock (_errorMessage) { _errorMessage.Add(mError); }
                                LogContext.GetLogger().Print.Error(mError.Desc);
                                continue;

                            }
                            var _gRsp = _gService.add(_gAdd);
                            // Success needs an OK status, no failure entries and a body. Every
                            // other combination falls through to the error reporting after this
                            // block.
                            if (_gRsp.status == Privonex.qh360api.Common.ResultStatus.OK)
                            {
                                if (_gRsp.failures == null || _gRsp.failures.Count == 0)
                                {
                                    if (_gRsp.body != null)
                                    {
                                        item.ID = _gRsp.body.id;
                                        item.Tag = ETagType.Add;
                                        item.TagBak = ETagType.Add;
                                        item.Pause = EPause.enable;
                                        item.PauseBak = EPause.enable;
                                        item.OnlineStatus = EOnlineStatus.Audit;
                                        // Adding the newly created group to the online list makes
                                        // it take part in the image binding of this same batch.
                                        mGroupOld.Add(item);
                                        try
                                        {
                                            // The add command and the child-ID command are both
                                            // built before any parameters are set. Both are then
                                            // filled with the group's UUID and new remote ID, and
                                            // the add command also gets the PlanID.
                                            DbCommand mComm1 = DalFactory.EditorDB.Group.GetUploadAddCommand(_DBHelper.Conn, 0, 0, 0);


                                            DbCommand mComm2 = DalFactory.EditorDB.Group.GetUploadUpdateChildIDCommand(_DBHelper.Conn, 0, 0);

                                            #region 基础参数

                                            DalFactory.EditorDB.Group.SetParameter(mComm1, "UUID", item.UUID);

                                            DalFactory.EditorDB.Group.SetParameter(mComm1, MGroup.CName.PlanID, item.PlanID);

                                            DalFactory.EditorDB.Group.SetParameter(mComm1, "ID", item.ID);



                                            DalFactory.EditorDB.Group.ExecuteNonQuery(mComm1);

                                            //设置组子节点(主键和ID)

                                            DalFactory.EditorDB.Group.SetParameter(mComm2, "UUID", item.UUID);

                                            DalFactory.EditorDB.Group.SetParameter(mComm2, "ID", item.ID);

                                            DalFactory.EditorDB.Group.ExecuteNonQuery(mComm2);
                                            #endregion
                                            // Skips the error reporting that follows, which is
                                            // only reached when the remote add did not fully
                                            // succeed.
                                            continue;
                                        }
                                        catch (Exception ex)
                                        {
                                            var mError = new UploadWorkErrorItem();
                                            mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                                            mError.Code = 0;
                                            mError.Name = item.Name;
                                            mError.Desc = ex.Message;
                                            lock (_errorMessage) { _errorMessage.Add(mError); }
                                            LogContext.GetLogger().Print.Error(mError.Desc);
                                            continue;
                                        }
                                    }
                                }
                            }
                            // Reached when the status was not OK, when failures came back, or when
                            // the body was missing. Without any failure entry only a generic
                            // message is available.
                            if (_gRsp.failures == null || _gRsp.failures.Count == 0)
                            {
                                string mError = "系统异常 请联系技术";
                                var mUploadError = new UploadWorkErrorItem();
                                mUploadError.DataType = EUploadDataType.Group.GetAttachBinderData();
                                mUploadError.Code = 0;
                                mUploadError.Name = item.Name;
                                mUploadError.Desc = mError;
                                lock (_errorMessage) { _errorMessage.Add(mUploadError); }
                                LogContext.GetLogger().Print.Error(mError);
                            }
                            else
                            {
                                var mError = new UploadWorkErrorItem();
                                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                                mError.Code = _gRsp.failures[0].code;
                                mError.Name = item.Name;
                                mError.Desc = _gRsp.failures[0].message;
                                lock (_errorMessage) { _errorMessage.Add(mError); }
                                LogContext.GetLogger().Print.Error(mError.Code + mError.Desc);
                            }
                        }
                    }
                    #endregion

                    #region 图片绑定
                    // Binding phase. It binds every remaining image to every online group of this
                    // batch in one remote call and then updates the local rows.
                    try
                    {
                        if (aComm.IsCancel)
                        {
                            _UploadMesage = false;
                            return;
                        }
                        // A batch with no online groups returns here, before the progress counter
                        // at the end of the delegate is advanced.
                        if (mGroupOld == null || mGroupOld.Count == 0)
                        {
                            return;
                        }
                        // Remote group IDs are what the bind request needs; the local UUIDs are
                        // used later for the database updates.
                        var GroupIDListNew = new List<long>();
                        foreach (var item in mGroupOld)
                        {
                            GroupIDListNew.Add(item.ID);
                        }
                        var lstPicture = new List<string>();

                        // The same images in two forms: strings for the remote request and longs
                        // to merge into each group's local ImageIDs.
                        var l = new List<long>();
                        foreach (var item in aIamge)
                        {
                            lstPicture.Add(item.ID.ToString());
                            l.Add(item.ID);
                        }
                        // One request item per group, all sharing the same picture list. The
                        // result is null when the image list or the group list is empty, for
                        // example when the ratio check rejected every image.
                        var mGroupResqList = SetGroupResq(lstPicture, GroupIDListNew);
                        if (mGroupResqList == null)
                        {
                            var mError = new UploadWorkErrorItem();
                            mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                            mError.Code = 0;
                            mError.Name = "组";
                            mError.Desc = "参数异常，图片或组不能为空";
                            lock (_errorMessage) { _errorMessage.Add(mError); }
                            LogContext.GetLogger().Print.Error("参数异常，图片或组不能为空");
                        }
                        else
                        {
                            APIResult<groupBindGroupPictureRsp> _picres = null;
                            var mServiceGroup = new GroupService(mAuth);
                            // At most three attempts. A non-OK result is retried only when its
                            // first failure code is 90001; any other outcome stops the loop, and
                            // the last result is used below.
                            for (int i = 0; i < 3; i++)
                            {
                                _picres = mServiceGroup.bindPictures(mGroupResqList);
                                if (_picres.status == ResultStatus.OK)
                                {
                                    break;
                                }
                                else
                                {
                                    //调用次数超过限制
                                    if (_picres.failures != null && _picres.failures.Count > 0 && _picres.failures[0].code == 90001)
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            }
                            // Covers a failed call, a missing body, and an OK call whose body
                            // lists per-group failures. The two cases inside are told apart by
                            // whether body failures exist.
                            if (_picres.status != ResultStatus.OK || _picres.body == null || (_picres.body.failures != null && _picres.body.failures.Count > 0))
                            {
                                if (_picres.body == null || _picres.body.failures == null || _picres.body.failures.Count == 0)
                                {
                                    string mError = "系统异常 请联系技术";
                                    // Without per-group failures, the first top-level failure
                                    // supplies the code and message when there is one; otherwise a
                                    // generic message is used.
                                    bool mHasApiFailure = _picres.failures != null && _picres.failures.Count > 0;
                                    var mUploadError = new UploadWorkErrorItem();
                                    mUploadError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                    mUploadError.Code = mHasApiFailure ? _picres.failures[0].code : 0;
                                    mUploadError.Name = "组";
                                    mUploadError.Desc = mHasApiFailure ? _picres.failures[0].message : mError;
                                    lock (_errorMessage) { _errorMessage.Add(mUploadError); }
                                }
                                else
                                {
                                    foreach (var item in _picres.body.failures)
                                    {
                                        // Per-group failures are matched to local groups by remote
                                        // ID to get a display name; a group that cannot be matched
                                        // is reported with an empty name.
                                        var mQ = mGroupOld.Find(w => w.ID == item.groupId);
                                        string groupName = string.Empty;
                                        if (mQ != null)
                                        {
                                            groupName = mQ.Name;
                                        }
                                        var mError = new UploadWorkErrorItem();
                                        mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                        mError.Code = item.code;
                                        mError.Name = groupName;
                                        mError.Desc = item.message;
                                        lock (_errorMessage) { _errorMessage.Add(mError); }
                                    }
                                }
                            }
                            // Runs even after partial failure. Groups listed as successful are
                            // updated locally, whether or not other groups in the same call
                            // failed.
                            if (_picres.body != null && _picres.body.successGroupIdList != null)
                            {
                                var children = mGroupOld.FindAll(c => _picres.body.successGroupIdList.Contains(c.ID));
                                foreach (var child in children)
                                {
                                    //从数据库中取出imageids、先加进去再处理返回消息
                                    var lstIDs = MyJson.Deserialize<List<long>>(child.ImageIDs);
                                    // A group with no stored ids starts from an empty list, so the
                                    // merge below works on it the same way.
                                    if (lstIDs == null)
                                    {
                                        lstIDs = new List<long>();
                                    }
                                    lstIDs.AddRange(l);
                                    // Merges and removes duplicates. A group holding [1, 2] that
                                    // is bound to images [2, 3] ends up with [1, 2, 3] and an
                                    // IDsCount of 3.
                                    lstIDs = lstIDs.Distinct().ToList();
                                    child.ImageIDs = MyJson.SerializeObject(lstIDs);

                                    var mGrpWheres = new List<SqlWhere>();
                                    var mGrpWhere = DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, "UUID", child.UUID);
                                    mGrpWheres.Add(mGrpWhere);
                                    // Each Update returns rows affected, or -1 after an error;
                                    // both values feed the check below.
                                    int value1 = BGroup.Update(_DBHelper.Conn, mGrpWheres, child.ImageIDs, MGroup.CName.ImageIDs);
                                    int value2 = BGroup.Update(_DBHelper.Conn, mGrpWheres, lstIDs.Count(), MGroup.CName.IDsCount);

                                    // The merged ids are reloaded to count each device type from
                                    // the Type stored in the rows.
                                    List<MImage> ImageDs = BImage.GetListByIdList(aComm.Key, lstIDs, null);
                                    int num3 = 0, num4 = 0;
                                    if (ImageDs != null && ImageDs.Count > 0)
                                    {
                                        var lm = ImageDs.FindAll(c => c.Type == (int)EImage.EImageType.computer);
                                        if (lm != null && lm.Count > 0)
                                        {
                                            num3 = lm.Count;
                                        }
                                        // The mobile count is all merged ids minus the computer
                                        // rows. With 5 ids of which 2 are computer rows, that
                                        // gives 2 and 3. Ids with no local row land in the mobile
                                        // count. If no rows are found at all, both counts stay 0.
                                        num4 = lstIDs.Count() - num3;
                                    }
                                    // 值都为0 表示 组内没有创意
                                    BGroup.Update(_DBHelper.Conn, mGrpWheres, num3, MGroup.CName.ImgComputerCount);
                                    BGroup.Update(_DBHelper.Conn, mGrpWheres, num4, MGroup.CName.ImgMobileCount);
                                    // A zero from either ImageIDs or IDsCount update makes the
                                    // product zero, and the group is reported as a local bind
                                    // failure. In that case image types are not written for this
                                    // group.
                                    if ((value1 * value2) <= 0)
                                    {
                                        var mError = new UploadWorkErrorItem();
                                        mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                        mError.Code = 0;
                                        mError.Name = child.Name;
                                        mError.Desc = "本地组内创意绑定失败";
                                        lock (_errorMessage) { _errorMessage.Add(mError); }
                                        LogContext.GetLogger().Print.Error(mError.Desc);
                                    }
                                    else
                                    {
                                        foreach (var item in aIamge)
                                        {
                                            // Writes the device enum as each bound image's Type,
                                            // matched on the image's UUID. It runs once per
                                            // successful group, so the same images are updated
                                            // again for every group in the list.
                                            int value = BImage.Update(_DBHelper.Conn, item.UUID, aType, MImage.CName.Type);
                                            if (value < 0)
                                            {
                                                var mError = new UploadWorkErrorItem();
                                                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                                mError.Code = 0;
                                                mError.Name = child.Name;
                                                mError.Desc = "本地创意添加类型失败";
                                                lock (_errorMessage) { _errorMessage.Add(mError); }
                                                LogContext.GetLogger().Print.Error(mError.Desc);
                                            }
                                        }
                                    }
                                }
                                // Called once per image with the full list of successful group
                                // ids.
                                foreach (var _pic in aIamge)
                                {
                                    ImageFactory.SaveGroupIds(aComm.Key, _pic.ID, _picres.body.successGroupIdList);
                                }
                            }
                        }
                    }
                    catch (Exception mBindEx)
                    {
                        var mError = new UploadWorkErrorItem();
                        mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                        mError.Code = 0;
                        mError.Name = _errorName;
                        mError.Desc = mBindEx.Message;
                        lock (_errorMessage) { _errorMessage.Add(mError); }
                        LogContext.GetLogger().Print.Error(mBindEx);
                    }
                    #endregion
                    // Interlocked keeps the shared counter consistent across parallel batches.
                    // Each batch adds 80 whatever its real size, so 100 groups report 80 and then
                    // 160 against a total of 100.
                    var mCurrentCount = System.Threading.Interlocked.Add(ref _CurrentCount, 80);
                    aComm.ReportValue(mCurrentCount, _TotalCount, null);
                });
                // Any batch that saw cancellation turns the whole run into a null result, even if
                // other batches finished.
                if (!_UploadMesage)
                {
                    return null;
                }
            }
            catch (Exception mEx)
            {
                // Exceptions thrown out of Parallel.ForEach arrive wrapped in an
                // AggregateException, so the message recorded here is the aggregate's.
                LogContext.GetLogger().Print.Error(mEx);
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = _errorName;
                mError.Desc = mEx.Message;
                _errorMessage.Add(mError);
            }
            #endregion

            return _errorMessage;
        }

        /// <summary>
        /// 修改创意
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UploadWorkErrorItem> UpdateTags(TaskCommand aCommand, List<MImage> aImage)
        {
            // Returns null on cancellation. Otherwise it checks login and input, sends every
            // image's tags to the remote service in one call, reports per-image failures, and then
            // writes TagWord and TagWordBak for the images the service accepted. The local writes
            // happen in one transaction on helper, which is committed only after every accepted
            // image has been written.
            if (aCommand.IsCancel)
            {
                return null;
            }
            var mDelError = new List<UploadWorkErrorItem>();
            if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aCommand.Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Desc = "当前账户未经授权登陆异常";
                mDelError.Add(mError);
                return mDelError;
            }
            if (aImage == null || aImage.Count == 0)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Desc = "无可删除或修改的图片";
                mDelError.Add(mError);
                return mDelError;
            }
            // The transaction begins before the remote call, and the finally block below releases
            // the writer on every exit from the try.
            var helper = new DBHelper(aCommand.Key);
            helper.BeginTransaction();

            try
            {
                APIResult<picHouseUpdateTagsRsp> _result = null;
                var _Service = new PicHouseService(AuthHeaderFactory.GetAuthHeaderByID(aCommand.Key.Key));
                // Null when any single image has missing or empty tags, so one untagged image
                // blocks the whole request.
                var RefData = ConverTagServiceData(aImage);
                if (RefData == null || RefData.Count == 0)
                {
                    var mError = new UploadWorkErrorItem();
                    mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                    mError.Code = 0;
                    mError.Desc = "无可修改的图片";
                    mDelError.Add(mError);
                    return mDelError;
                }
                _result = _Service.updateTags(RefData);
                #region 客户端返回错误
                // Each failure is matched back to an image by remote ID to pick a device label.
                // Types other than mobile use the computer label, and an ID with no matching image
                // adds no entry.
                if (_result.failures != null && _result.body.failures.Count > 0)
                {
                    string mType = string.Empty;
                    foreach (var item in _result.body.failures)
                    {
                        var mQ = aImage.Find(w => w.ID == item.id);
                        if (mQ != null)
                        {
                            switch (mQ.Type)
                            {
                                case (int)EImage.EImageType.computer:
                                    mType = "电脑端图片";
                                    break;
                                case (int)EImage.EImageType.mobile:
                                    mType = "移动端图片";
                                    break;
                                default:
                                    mType = "电脑端图片";
                                    break;
                            }
                            var mError = new UploadWorkErrorItem();
                            mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                            mError.Name = mType;
                            mError.Code = item.code;
                            mError.Desc = item.desc;
                            mDelError.Add(mError);
                        }
                    }
                }
                #endregion
                #region 客户端返回成功
                // If no image succeeded, nothing is written locally and only the collected errors
                // are returned.
                if (_result.body == null || _result.body.success == null || _result.body.success.Count == 0)
                {
                    return mDelError;
                }
                if (aCommand.IsCancel)
                {
                    return null;
                }
                // Only images whose remote ID appears in the success list are written locally.
                var mImages = aImage.FindAll(c => _result.body.success.Contains(c.ID));
                foreach (var _image in mImages)
                {
                    if (aCommand.IsCancel)
                    {
                        return null;
                    }
                    // The time is formatted and parsed back, so the stored value keeps only the
                    // precision of DafaultValueConfig.UpdateTimeFormat.
                    _image.UpdateTIme = MyConvert.ToDateTime(System.DateTime.Now.ToString(DafaultValueConfig.UpdateTimeFormat), "");

                    // Only these two columns go to the database, matched on the image's remote ID.
                    var mFields = new string[]
                    {
                        MImage.CName.TagWord,
                        MImage.CName.TagWordBak
                    };
                    var mWheres = new List<SqlWhere>();

                    var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "ID", _image.ID);

                    mWheres.Add(mWhere);

                    // After a confirmed remote update, the backup is set equal to the current
                    // tags, so both columns hold the same value.
                    _image.TagWordBak = _image.TagWord;

                    // Uses helper.Conn, so every image update belongs to the transaction committed
                    // below.
                    BImage.Update(helper.Conn, mWheres, new List<MImage> { _image }, mFields);

                }
                helper.Commit();
                #endregion
                return mDelError;
            }
            catch (Exception bEx)
            {
                // Any exception rolls back every tag write already made in this call and adds one
                // generic error.
                helper.Rollback();
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "系统出错，请联系厂商";
                mDelError.Add(mError);
                LogContext.GetLogger().Print.Error(bEx);
                return mDelError;
            }
            finally
            {
                helper.ReleaseWriter();
            }
        }
        #endregion

        #region 下载
        /// <summary>
        /// 下载图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UploadImageResult AddImages(DBKey aKey, TaskCommand aCommand, List<MImage> aImage, EDeviceType aType)
        {
            // Returns null on cancellation. Otherwise it uploads the images, downloads the remote
            // copies, saves them locally, and returns an UploadImageResult with the successful
            // images and all errors. ImageFactory.SaveNewImage is called only when DownloadImage
            // reports success.
            if (aCommand.IsCancel)
            {
                return null;
            }
            UploadImageResult result = new UploadImageResult();
            //检查是否登录
            if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Desc = "当前账户未经授权登陆异常";
                result.ErrorItems.Add(mError);
                return result;
            }
            if (aImage == null || aImage.Count == 0)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "无可添加图片";
                result.ErrorItems.Add(mError);
                return result;
            }
            try
            {
                string _errorName = string.Empty;
                switch (aType)
                {
                    case EDeviceType.PC:
                        _errorName = "电脑端图片";
                        break;
                    case EDeviceType.Mobile:
                        _errorName = "移动端图片";
                        break;
                    default:
                        _errorName = "系统错误";
                        break;
                }

                // The out parameter replaces the result created above, so errors from the login
                // and input checks are no longer in it after this point. UploadImage returns null
                // when cancelled.
                UploadImage(aCommand, aImage, _errorName, aType, out result);
                if (result == null || aCommand.IsCancel)
                {
                    return null;
                }
                // If no image was accepted remotely, the upload errors are returned and nothing is
                // downloaded.
                if (result.SuccessImages == null || result.SuccessImages.Count == 0)
                {
                    return result;
                }

                List<UploadWorkErrorItem> mReturnErrors = new List<UploadWorkErrorItem>();
                // Only successfully uploaded images are downloaded. Their errors are added to the
                // upload errors, so one result carries both stages.
                var Opresult = DownloadImage(aCommand, result.SuccessImages, _errorName, out mReturnErrors);
                if (mReturnErrors != null && mReturnErrors.Count > 0)
                {
                    result.ErrorItems.AddRange(mReturnErrors);
                }
                // SaveNewImage needs the local rows to be committed, and DownloadImage returns
                // true only after Commit succeeded.
                if (Opresult)
                {
                    ImageFactory.SaveNewImage(aKey, result.SuccessImages);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = ex.Message;
                result.ErrorItems.Add(mError);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UploadImage(TaskCommand aCommand, List<MImage> aImages, string aErrorName, EDeviceType aType, out UploadImageResult aResult)
        {
            // Splits the images into batches of 10 and uploads them in parallel. For each image it
            // reads the pixel size from the local file, stamps the times and sends the base64
            // content. The i-th entry of the response supplies the remote ID and URL of the i-th
            // image in the batch. It sets aResult to null on cancellation, and otherwise to the
            // collected successes and errors.
            if (aCommand.IsCancel)
            {
                aResult = null;
                return;
            }
            aResult = new UploadImageResult();
            Privonex.qh360api.Common.APIAuthHeader mAuth = AuthHeaderFactory.GetAuthHeaderByID(aCommand.Key.Key);
            var _Service = new PicHouseService(mAuth);
            List<List<MImage>> taskImages = TaskSplitHelper<MImage>.SplitCollectionsByPer(aImages, 10);
            try
            {
                var mErrorItems = new List<UploadWorkErrorItem>();
                var mSuccessItems = new List<MImage>();
                bool mIsContinue = true;
                Parallel.ForEach(taskImages, taskImageas =>
                {
                    if (aCommand.IsCancel)
                    {
                        mIsContinue = false;
                        return;
                    }
                    foreach (var item in taskImageas)
                    {
                        // Bitmap opens the file at item.URL only to read its size and is disposed
                        // right away. A missing or unreadable file throws out of the parallel body
                        // and reaches the catch below.
                        using (var mImg = new Bitmap(item.URL))
                        {
                            item.Width = mImg.Width;
                            item.Height = mImg.Height;
                        }
                        item.OnlineStatus = EOnlineStatus.None;
                        // AddTime and UpdateTIme get the same value, so a new image starts out
                        // unchanged.
                        item.AddTime = MyConvert.ToDateTime(System.DateTime.Now.ToString(DafaultValueConfig.UpdateTimeFormat), "");
                        item.UpdateTIme = item.AddTime;
                    }
                    // Returns null only for an empty batch. A file-read failure inside it is
                    // logged and yields a request with fewer items than the batch.
                    var _picRsp = SetPicHousePicUpload(aType, taskImageas);
                    if (_picRsp == null)
                    {
                        var mError = new UploadWorkErrorItem();
                        mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                        mError.Code = 0;
                        mError.Name = aErrorName;
                        mError.Desc = "参数不能为空";
                        lock (mErrorItems) { mErrorItems.Add(mError); }
                        return;
                    }
                    if (aCommand.IsCancel)
                    {
                        mIsContinue = false;
                        return;
                    }
                    APIResult<picHouseUploadRsp> _result = null;
                    // Same retry rule as binding: up to three attempts, repeating only when the
                    // first failure code is 90001.
                    for (int j2 = 0; j2 < 3; j2++)
                    {
                        _result = _Service.upload(_picRsp);
                        if (_result.status == ResultStatus.OK)
                        {
                            break;
                        }
                        else
                        {
                            //调用次数超过限制
                            if (_result.failures != null && _result.failures.Count > 0 && _result.failures[0].code == 90001)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    // A failed batch adds one error per image. Each error carries the first
                    // failure's code and message, or a generic text when no failure entry came
                    // back.
                    if (_result.status != ResultStatus.OK || _result.body == null)
                    {
                        if (_result.failures == null || _result.failures.Count == 0)
                        {
                            for (int j2 = 0; j2 < taskImageas.Count; j2++)
                            {
                                var mError = new UploadWorkErrorItem();
                                mError.Code = 0;
                                mError.Name = aErrorName;
                                mError.Desc = "添加图片失败，未知错误";
                                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                lock (mErrorItems) { mErrorItems.Add(mError); }
                            }
                        }
                        else
                        {
                            for (int j2 = 0; j2 < taskImageas.Count; j2++)
                            {
                                var mError = new UploadWorkErrorItem();
                                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                                mError.Code = _result.failures[0].code;
                                mError.Name = aErrorName;
                                mError.Desc = _result.failures[0].message;
                                lock (mErrorItems) { mErrorItems.Add(mError); }
                            }
                        }
                    }
                    else
                    {
                        if (_result.body != null)
                        {
                            // Response entries are paired with images by position. A batch of 3
                            // expects picList entries 0 to 2 in request order, each giving the ID
                            // and online URL of the image at that index.
                            for (int j2 = 0; j2 < _result.body.picList.Count; j2++)
                            {
                                taskImageas[j2].ID = _result.body.picList[j2].id;
                                taskImageas[j2].OnlineURL = _result.body.picList[j2].picUrl;
                                lock (mSuccessItems) { mSuccessItems.Add(taskImageas[j2]); }
                            }
                        }
                    }

                });
                //如果线程被终止
                if (!mIsContinue || aCommand.IsCancel)
                {
                    // After cancellation every result is discarded, including images the service
                    // already accepted.
                    aResult = null;
                    return;
                }
                else
                {
                    //返回数据
                    aResult.ErrorItems = mErrorItems;
                    aResult.SuccessImages = mSuccessItems;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps the AggregateException from Parallel.ForEach down to
                // the underlying error, so the message names the real failure.
                LogContext.GetLogger().Print.Error("UploadImage", ex);
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = aErrorName;
                mError.Desc = ex.GetBaseException().Message;
                aResult.ErrorItems.Add(mError);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool DownloadImage(TaskCommand aCommand, List<MImage> aImages, string aErrorName, out List<UploadWorkErrorItem> aErrors)
        {
            // Writes every uploaded image to a local cache file and replaces its row in one
            // transaction. The result is true after commit. Any exception rolls back, adds one
            // error per image and returns false. On cancellation it returns false with a null
            // error list, which AddImages checks before use.
            if (aCommand.IsCancel)
            {
                aErrors = null;
                return false;
            }
            bool mResult = true;
            aErrors = new List<UploadWorkErrorItem>();

            var helper = new DBHelper(aCommand.Key);
            helper.BeginTransaction();
            // Files go into a folder named by the account key under the configured picture path.
            // FileStream does not create missing directories, so that folder must already exist.
            string _CachePath = Path.Combine(EditorConfig.PictureHouseFilePath, aCommand.Key.Key);

            try
            {
                foreach (MImage item in aImages)
                {
                    //分辨少部分未知名称为主键逻辑值为ID，用是否有主键ID判断是否有多余的图片信息
                    var mExistImage = GetListById(aCommand.Key, item.ID);
                    // When a row with this remote ID already exists, its UUID is reused so that
                    // the replace below targets that row.
                    if (mExistImage != null && mExistImage.Count > 0)
                    {
                        item.UUID = mExistImage[0].UUID;
                    }

                    // A null download leaves URL pointing at the original local file and raises no
                    // error.
                    var mBuf = MImage.DownloadImage(item.OnlineURL);
                    if (mBuf != null)
                    {
                        // The cache file is named by the remote ID alone, with no extension.
                        // Uploading the same picture again overwrites it because of
                        // FileMode.Create.
                        var mFileName = item.ID.ToString();
                        string mPath = Path.Combine(_CachePath, mFileName);
                        using (var mStream = new MemoryStream(mBuf))
                        using (var mFs = new FileStream(mPath, FileMode.Create))
                        {
                            mStream.WriteTo(mFs);
                            mStream.Close();
                            mFs.Close();
                        }
                        item.URL = mPath;
                    }
                }
                // Replace logs its own errors and returns -1. Throwing turns that into the
                // rollback path below.
                if (Replace(helper.Conn, aImages) < 0)
                {
                    throw new InvalidOperationException("Replace failed");
                }
                helper.Commit();
                return mResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("DownloadImage", ex);
                // One error is added for every image in the batch, even when only one image
                // failed, because the whole transaction is rolled back.
                for (int ii = 0; ii < aImages.Count; ii++)
                {
                    var mError = new UploadWorkErrorItem();
                    mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                    mError.Code = 0;
                    mError.Name = aErrorName;
                    mError.Desc = "下载图片写入失败，请重试";
                    aErrors.Add(mError);
                }
                helper.Rollback();
                mResult = false;
                return mResult;
            }
            finally
            {
                helper.ReleaseWriter();
            }
        }
        #endregion

        #region 拓展图片操作
        /// <summary>
        /// 解绑计划和组和图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UploadWorkErrorItem> UnBindGroupAndPic(TaskCommand aCommad, DBKey aKey, List<long> aParent, List<long> aImages)
        {
            // Returns null on cancellation. Otherwise it checks login and input, loads the groups
            // in aParent, and sends unbind calls in parallel batches of 130 remote group IDs. For
            // each group the service reports as done, it removes the images from the group's
            // ImageIDs, recounts both device counts and calls ImageFactory.RemoveGroupIds.
            if (aCommad.IsCancel)
            {
                return null;
            }
            var _unBindPic = new List<UploadWorkErrorItem>();
            if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Desc = "当前账户未经授权登陆异常";
                _unBindPic.Add(mError);
                return _unBindPic;
            }
            if (aParent == null || aParent.Count == 0)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "无修改分组项";
                _unBindPic.Add(mError);
                return _unBindPic;
            }
            if (aImages == null || aImages.Count == 0)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.Desc = "无图片组 无法进行解绑";
                _unBindPic.Add(mError);
                return _unBindPic;
            }
            int _CurrentCount = 0;
            int _TotalCount = aParent.Count();
            try
            {
                if (aCommad.IsCancel)
                {
                    return null;
                }
                // Only these group columns are loaded; the ImageIDs text and Name are what the
                // code below reads.
                var mSqlColumns = new SqlColumn[]{//JW_Group
         new SqlColumn(){ TableName=JW_Group.TableName,ColumnName="UUID"},
         new SqlColumn(){ TableName=JW_Group.TableName,ColumnName="ID"},
        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.Name},
        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImageIDs},
        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImgComputerCount},
        new SqlColumn(){TableName=JW_Group.TableName,ColumnName=MGroup.CName.ImgMobileCount},
                };
                var mAuth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
                var _groupService = new GroupService(mAuth);

                var _DBHelper = new DBHelper(aKey);
                // The groups are looked up from aParent, and their remote IDs are what the service
                // needs.
                var _groupList = BGroup.GetList(aKey, aParent, mSqlColumns);

                var aIDs = new List<long>();
                foreach (var item in _groupList)
                {
                    aIDs.Add(item.ID);
                }

                List<string> ImageString = new List<string>();
                //图片API中必须为string[]
                foreach (var item in aImages)
                {
                    ImageString.Add(item.ToString());
                }
                // Batches of at most 130 remote IDs, each sent as one unbind call that carries
                // every image id.
                List<List<long>> mList = TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, 130);
                bool _result = true;
                Parallel.ForEach(mList, GroupList =>
                {
                    if (aCommad.IsCancel)
                    {
                        _result = false;
                        return;
                    }
                    // Null when the picture list or the group batch is empty.
                    var _groupReq = SetGroupResq(ImageString, GroupList);
                    if (_groupReq == null)
                    {
                        var mError = new UploadWorkErrorItem();
                        mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                        mError.Code = 0;
                        mError.Name = "组";
                        mError.Desc = "系统错误，无法解绑";
                        _unBindPic.Add(mError);
                    }
                    else
                    {
                        APIResult<groupBindGroupPictureRsp> _unbindRsp = null;
                        // Same three-attempt retry on failure code 90001 as the bind path.
                        for (int i = 0; i < 3; i++)
                        {
                            _unbindRsp = _groupService.unbindPictures(_groupReq);
                            if (_unbindRsp.status == ResultStatus.OK)
                            {
                                break;
                            }
                            else
                            {
                                //调用次数超过限制
                                if (_unbindRsp.failures != null && _unbindRsp.failures.Count > 0 && _unbindRsp.failures[0].code == 90001)
                                {
                                    continue;
                                }
                                break;
                            }
                        }
                        // Entered on FAIL, on a missing body, or whenever the body carries a
                        // failures list, even an empty one. Only a non-empty list produces errors,
                        // each named after the matching loaded group.
                        if (_unbindRsp.status == ResultStatus.FAIL || _unbindRsp.body == null || _unbindRsp.body.failures != null)
                        {
                            if (_unbindRsp.body != null && _unbindRsp.body.failures != null && _unbindRsp.body.failures.Count > 0)
                            {
                                foreach (var item in _unbindRsp.body.failures)
                                {
                                    string name = string.Empty;
                                    var objGroup = _groupList.Find(c => c.ID == item.groupId);
                                    if (objGroup != null)
                                    {
                                        name = objGroup.Name;
                                    }
                                    var mError = new UploadWorkErrorItem();
                                    mError.DataType = EUploadDataType.Group.GetAttachBinderData();
                                    mError.Name = name;
                                    mError.Code = item.code;
                                    mError.Desc = item.message;
                                    _unBindPic.Add(mError);
                                }
                            }
                        }
                        // Groups listed as successful are updated locally even when other groups
                        // in the same call failed.
                        if (_unbindRsp.body != null && _unbindRsp.body.successGroupIdList != null && _unbindRsp.body.successGroupIdList.Count > 0)
                        {
                            foreach (var item in _unbindRsp.body.successGroupIdList)
                            {
                                var g = _groupList.Find(c => c.ID == item);
                                var lstIDs = MyJson.Deserialize<List<long>>(g.ImageIDs);
                                // Removes every occurrence of each unbound image. ImageIDs [1, 2,
                                // 3] minus image 2 gives [1, 3]. Removing all three leaves an
                                // empty list, which is stored as an empty string instead of "[]".
                                lstIDs.RemoveAll(c => aImages.Contains(c));
                                if (lstIDs.Count == 0)
                                {
                                    g.ImageIDs = string.Empty;
                                }
                                else
                                {
                                    g.ImageIDs = MyJson.SerializeObject(lstIDs);
                                }

                                BGroup.Update(_DBHelper.Conn, g.UUID, g.ImageIDs, MGroup.CName.ImageIDs);
                                BGroup.Update(_DBHelper.Conn, g.UUID, lstIDs.Count, MGroup.CName.IDsCount);
                                int num3 = 0, num4 = 0;
                                // GetListByIdList returns null for an empty id list, so a group
                                // left with no images keeps both counts at 0.
                                List<MImage> ImageDs = BImage.GetListByIdList(aKey, lstIDs, null);
                                if (ImageDs != null && ImageDs.Count > 0)
                                {
                                    var lm = ImageDs.FindAll(c => c.Type == (int)EImage.EImageType.computer);
                                    if (lm != null)
                                    {
                                        num3 = lm.Count;
                                    }
                                    // Here the mobile count is the number of found rows that are
                                    // not computer type, so ids with no local row are not counted.
                                    num4 = ImageDs.Count - lm.Count;
                                }
                                // 电脑端和移动端的图片都减少
                                BGroup.Update(_DBHelper.Conn, g.UUID, num3, MGroup.CName.ImgComputerCount);
                                BGroup.Update(_DBHelper.Conn, g.UUID, num4, MGroup.CName.ImgMobileCount);
                            }
                            // Runs once per image with the successful group ids of this batch
                            // only.
                            foreach (var item in aImages)
                            {
                                ImageFactory.RemoveGroupIds(aCommad.Key, item, _unbindRsp.body.successGroupIdList);
                            }
                        }
                    }
                    // Each batch adds 130 to the progress value whatever its real size.
                    _CurrentCount += 130;
                    aCommad.ReportValue(_CurrentCount, _TotalCount, null);
                });
                if (!_result)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // An exception from the setup or the parallel loop is reported with its message.
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Name = "系统错误";
                mError.Code = 0;
                mError.Desc = ex.Message;
                _unBindPic.Add(mError);
            }
            return _unBindPic;
        }

        #region 图片
        /// <summary>
        /// 删除图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UploadWorkErrorItem> DeleteImages(TaskCommand aComm, DBKey aKey, List<long> aIDs)
        {
            // Returns null on cancellation. Otherwise it checks login and input, deletes pictures
            // remotely in parallel batches of 8, and for each batch the service accepted removes
            // the pictures from every group that lists them and recounts. It then deletes the
            // local rows for every id in aIDs, whatever each batch's remote result, commits and
            // notifies ImageFactory.
            if (aComm.IsCancel)
            {
                return null;
            }
            var _deleteErrors = new List<UploadWorkErrorItem>();
            if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
            {
                var mError = new UploadWorkErrorItem();
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Code = 0;
                mError.Desc = "当前账户未经授权登陆异常";
                _deleteErrors.Add(mError);
                return _deleteErrors;
            }
            if (aKey == null || aIDs == null || aIDs.Count == 0)
            {
                var Error = new UploadWorkErrorItem { Code = 0, Desc = "无可删除的图片", DataType = EUploadDataType.Picture.GetAttachBinderData() };
                _deleteErrors.Add(Error);
                return _deleteErrors;
            }
            int _CurrentCount = 0;
            int _TotalCount = aIDs.Count();

            var _DBHelper = new DBHelper(aKey);
            // The transaction begins before the remote calls. All group updates and the final
            // delete use _DBHelper.Conn, so they commit or roll back together.
            _DBHelper.BeginTransaction();
            try
            {
                if (aComm.IsCancel)
                {
                    return null;
                }
                var mAuth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
                var _Service = new PicHouseService(mAuth);
                // Batches of at most 8 ids, each sent as one remote delete.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIDs, 8), ImageList =>
                {
                    var _result = _Service.deleteByIdList(ImageList);

                    // A failed batch reports every failure entry, or one generic error when none
                    // came back, and no local group is touched for that batch.
                    if (_result.status != ResultStatus.OK || _result.body == null)
                    {
                        if (_result.failures == null || _result.failures.Count == 0)
                        {
                            var Error = new UploadWorkErrorItem { Code = 0, Desc = "删除图片失败，未知错误", DataType = EUploadDataType.Picture.GetAttachBinderData() };
                            _deleteErrors.Add(Error);
                        }
                        else
                        {
                            foreach (var item in _result.failures)
                            {
                                var Error = new UploadWorkErrorItem { Code = item.code, Desc = item.message, DataType = EUploadDataType.Picture.GetAttachBinderData() };
                                _deleteErrors.Add(Error);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in ImageList)
                        {
                            // Finds the groups whose stored ids include this picture.
                            var lstGroups = BGroup.GetListByImageIDs(aKey, new List<string> { item.ToString() }, false);

                            foreach (var g in lstGroups)
                            {
                                var lstIDs = MyJson.Deserialize<List<long>>(g.ImageIDs);
                                // Removes only the first occurrence. A group with [4, 7] deleting
                                // 7 keeps [4]; a group with just [7] becomes an empty string.
                                lstIDs.Remove(item);
                                string imgIDs = string.Empty;
                                if (lstIDs.Count > 0)
                                {
                                    imgIDs = MyJson.SerializeObject(lstIDs);
                                }
                                int value1 = BGroup.Update(_DBHelper.Conn, g.UUID, imgIDs, MGroup.CName.ImageIDs);
                                int value2 = BGroup.Update(_DBHelper.Conn, g.UUID, lstIDs.Count, MGroup.CName.IDsCount);

                                // Both counts are recomputed from the remaining ids. When no rows
                                // are found they are reset to 0 instead.
                                List<MImage> ImageDs = BImage.GetListByIdList(aKey, lstIDs, null);
                                if (ImageDs != null && ImageDs.Count > 0)
                                {
                                    var lm = ImageDs.FindAll(c => c.Type == (int)EImage.EImageType.computer);
                                    int cnum = ImageDs.Count - lm.Count;
                                    BGroup.Update(_DBHelper.Conn, g.UUID, lm.Count, MGroup.CName.ImgComputerCount);
                                    BGroup.Update(_DBHelper.Conn, g.UUID, cnum, MGroup.CName.ImgMobileCount);
                                }
                                else
                                {
                                    BGroup.Update(_DBHelper.Conn, g.UUID, 0, MGroup.CName.ImgComputerCount);
                                    BGroup.Update(_DBHelper.Conn, g.UUID, 0, MGroup.CName.ImgMobileCount);
                                }
                                // The product is negative only when exactly one of the two updates
                                // returned -1, for example -1 and 1. That case rolls back and
                                // stops this batch.
                                if (value1 * value2 < 0)
                                {
                                    _DBHelper.Rollback();
                                    var Error = new UploadWorkErrorItem { Code = 0, Desc = "本地修改失败，请恢复重试", DataType = EUploadDataType.Picture.GetAttachBinderData() };
                                    _deleteErrors.Add(Error);
                                    return;
                                }
                            }
                            // Progress advances once per deleted picture, not per batch.
                            _CurrentCount++;
                            aComm.ReportValue(_CurrentCount, _TotalCount, null);
                        }
                    }
                });

                List<SqlWhere> mSqlWehre = new List<SqlWhere>();
                SqlWhere mWhere = mDalEditorDB.GetWhereContain(ESqlConnectionSign.And, MImage.CName.ID, aIDs);
                mSqlWehre.Add(mWhere);

                // A failed local delete rolls back every group change made above and returns the
                // errors.
                if (Delete(_DBHelper.Conn, mSqlWehre) < 0)
                {
                    _DBHelper.Rollback();
                    var Error = new UploadWorkErrorItem { Code = 0, Desc = "本地修改失败，请恢复重试", DataType = EUploadDataType.Picture.GetAttachBinderData() };
                    _deleteErrors.Add(Error);
                    return _deleteErrors;
                }
                _DBHelper.Commit();
                // Reports completion explicitly, since the per-picture counter may stop short when
                // batches fail.
                aComm.ReportValue(_TotalCount, _TotalCount, null);
                // The cache update happens only after the local delete has been committed.
                ImageFactory.RemoveImage(aKey, aIDs);
                return _deleteErrors;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                var Error = new UploadWorkErrorItem { Code = 0, Desc = ex.Message, DataType = EUploadDataType.Picture.GetAttachBinderData() };
                _deleteErrors.Add(Error);
                return _deleteErrors;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<UploadWorkErrorItem> GetImages(TaskCommand aComm, DBKey aKey)
        {
            // Returns null on cancellation or when no auth header exists for the key. Otherwise it
            // fetches the full remote picture list with a default request and saves every entry
            // through SavePictureInfo inside a transaction. An OK call that returns an empty list
            // is treated like a failure and reported from the first failure entry.
            List<UploadWorkErrorItem> _ImageResult = new List<UploadWorkErrorItem>();
            if (aComm.IsCancel)
            {
                return null;
            }
            try
            {
                var mAuth = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
                if (mAuth == null)
                {
                    return null;
                }
                var mPictureService = new PicHouseService(mAuth);
                var mReq = new picHouseGetPictureListReq();
                var mRsp = mPictureService.getPictureList(mReq);
                if (mRsp.status != ResultStatus.OK || mRsp.body == null || mRsp.body.pictureList.Count == 0)
                {
                    var mError = new UploadWorkErrorItem();
                    mError.Code = mRsp.failures[0].code;
                    mError.Name = "系统错误";
                    mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                    mError.Desc = mRsp.failures[0].desc;
                    _ImageResult.Add(mError);
                    return _ImageResult;
                }
                // SavePictureInfo opens its own DBHelper for the same key. It catches its own
                // exceptions and returns false, so Commit runs whatever happened inside it.
                var _DBHelper = new DBHelper(aKey);
                _DBHelper.BeginTransaction();
                try
                {
                    SavePictureInfo(aKey, mRsp.body.pictureList);
                    _DBHelper.Commit();
                }
                catch (Exception mEx)
                {
                    LogContext.GetLogger().Print.Error(mEx);
                }
                finally
                {
                    _DBHelper.ReleaseWriter();
                }
            }
            catch (Exception ex)
            {
                var mError = new UploadWorkErrorItem();
                mError.Code = 0;
                mError.Name = "系统错误";
                mError.DataType = EUploadDataType.Picture.GetAttachBinderData();
                mError.Desc = ex.Message;
                _ImageResult.Add(mError);
                LogContext.GetLogger().Print.Error(ex);
            }
            return _ImageResult;
        }

        #endregion

        #region 获取

        /// <summary>
        /// Inserts or updates one local row per remote picture, processing batches of pictures in
        /// parallel. The result is false if any batch threw, and true otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SavePictureInfo(DBKey aKey, List<picHousePictureItem> aPicList)
        {
            DBHelper helper = new DBHelper(aKey);
            bool _TaskResult = true;
            try
            {
                // Columns written when a row with the same remote ID already exists. Type,
                // OnlineStatus, Tag and TagBak are not listed, so existing rows keep their local
                // values for those.
                string[] mUpdateColumns = {
                                         MImage.CName.ID,
                                       MImage.CName.Width,
                                       MImage.CName.Height,
                                       MImage.CName.URL,
                                       MImage.CName.OnlineURL,
                                       MImage.CName.TagWord,
                                       MImage.CName.TagWordBak,
                                       MImage.CName.Source,
                                       MImage.CName.AddTime,
                                       MImage.CName.UpdateTIme
                                  };
                // The pictures are split by EditorConfig.TaskCount and processed in parallel. The
                // two prepared commands are shared by every task, one task at a time.
                var mTaskPics = TaskSplitHelper<picHousePictureItem>.SplitCollectionsByPer(aPicList, EditorConfig.TaskCount);
                // 缓存常用
                var _UpdateComm = mDalEditorDB.GetUpdateCommand(helper.Conn, 0, mUpdateColumns);

                // Prepared once and shared by every batch. Executions below lock on _UpdateComm
                // for both commands, so an update and a replace never run at the same time.
                var _ReplaceComm = mDalEditorDB.GetReplaceCommand(helper.Conn);

                Parallel.ForEach(mTaskPics, delegate (List<picHousePictureItem> taskpic)
                {
                    try
                    {
                        // A batch that starts after another batch failed skips its work; batches
                        // already running are not stopped.
                        if (!_TaskResult)
                        {
                            return;
                        }
                        //解析返回值
                        foreach (var item in taskpic)
                        {
                            MImage mMImage = new MImage();
                            // Starts from the add defaults: UUID 0, empty tags and Type from
                            // SetAddDefaultBase. The remote fields are copied over them next.
                            SetAddDefault(aKey, mMImage);
                            mMImage.ID = item.picId;//创意id v2.0字段,必须设置
                            mMImage.Width = item.width;//宽度
                            mMImage.Height = item.height;//高度
                            mMImage.OnlineURL = item.picUrl;//在线图片地址
                            // The JSON text written here is the format that exact tag search in
                            // GetListByTags compares against.
                            mMImage.TagWord = MyJson.SerializeObject(item.tags);//标签
                            mMImage.Source = (int)ConvertSource(item.source);//来源
                            mMImage.AddTime = MyConvert.ToDateTime(item.addTime, "");
                            mMImage.UpdateTIme = MyConvert.ToDateTime(item.updateTime, "");
                            // The backup tags now equal the current ones, so a freshly synced
                            // picture starts with matching current and backup values.
                            UpdateBak(mMImage);

                            // The existing row is looked up by remote ID to decide between update
                            // and insert.
                            var objList = GetListById(aKey, item.picId);

                            if (objList != null && objList.Count > 0)
                            {
                                mMImage.UUID = objList[0].UUID;
                                // Setting parameters and executing happen under one lock, so
                                // another task cannot overwrite this picture's values in between.
                                lock (_UpdateComm)
                                {
                                    mDalEditorDB.SetParameter(_UpdateComm, "UUID", mMImage.UUID);
                                    mDalEditorDB.SetParameter(_UpdateComm, mMImage, mUpdateColumns);
                                    mDalEditorDB.ExecuteNonQuery(_UpdateComm);
                                }
                            }
                            else
                            {
                                mMImage.UUID = GuidFactory.GetGuid(aKey);
                                lock (_UpdateComm)
                                {
                                    // A new picture gets a fresh UUID from GuidFactory and is
                                    // written with every column through the replace command.
                                    mDalEditorDB.SetParameter(_ReplaceComm, mMImage);
                                    mDalEditorDB.ExecuteNonQuery(_ReplaceComm);
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        // Marks the whole run as failed. Other batches see this only when they
                        // start.
                        _TaskResult = false;
                        return;
                    }
                });

            }
            catch (Exception e)
            {
                _TaskResult = false;
                LogContext.GetLogger().Print.Error(e);
            }
            return _TaskResult;
        }

        /// <summary>
        /// 保存组图关系
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveGroupAndPicRelation(TaskCommand aCommand, List<groupGetPictureListByGroupIdItem> aImageList)
        {
            // Goes through the remote picture list of a group one item at a time. It updates ID,
            // Type, OnlineStatus and UpdateTIme on a picture that already exists, or inserts a
            // default row carrying those values. Cancellation and exceptions end the loop early;
            // exceptions are logged and everything already written stays.
            DBHelper helper = new DBHelper(aCommand.Key);
            try
            {
                if (aCommand.IsCancel)
                {
                    return;
                }
                var mMImageUpdateColumns = new string[]{
                                  MImage.CName.ID,
                                  MImage.CName.Type,
                                  MImage.CName.OnlineStatus,
                                  MImage.CName.UpdateTIme
                              };

                DbCommand mUpdateComm = mDalEditorDB.GetUpdateCommand(helper.Conn, 0, mMImageUpdateColumns);

                DbCommand mReplaceComm = mDalEditorDB.GetReplaceCommand(helper.Conn);
                foreach (var item in aImageList)
                {
                    if (aCommand.IsCancel)
                    {
                        return;
                    }
                    var mTemp = new MImage();
                    SetAddDefault(aCommand.Key, mTemp);
                    mTemp.ID = MyConvert.ToLong(item.picId);
                    // Only the exact string "0" maps to computer; any other value maps to mobile.
                    // A null type throws, which stops the loop in the catch below.
                    if (item.type.Equals("0"))//电脑端
                    {
                        mTemp.Type = (short)EImage.EImageType.computer;
                    }
                    else//移动端
                    {
                        mTemp.Type = (short)EImage.EImageType.mobile;
                    }

                    EOnlineStatus mStatus;
                    // ParseOnlineStatus decides the status from the remote text through its out
                    // parameter.
                    OnlineDataMapper.ParseOnlineStatus(item.status, out mStatus);
                    mTemp.OnlineStatus = mStatus;
                    mTemp.UpdateTIme = MyConvert.ToDateTime(item.updateTime, "");

                    var objList = GetListById(aCommand.Key, MyConvert.ToLong(item.picId));

                    if (objList != null && objList.Count > 0)
                    {
                        mTemp.UUID = objList[0].UUID;
                        mDalEditorDB.SetParameter(mUpdateComm, "UUID", mTemp.UUID);

                        mDalEditorDB.SetParameter(mUpdateComm, mTemp, mMImageUpdateColumns);

                        mDalEditorDB.ExecuteNonQuery(mUpdateComm);
                    }
                    else
                    {
                        // New rows take a fresh UUID, and every column other than those set here
                        // keeps the values from SetAddDefault.
                        mTemp.UUID = GuidFactory.GetGuid(aCommand.Key);
                        mDalEditorDB.SetParameter(mReplaceComm, mTemp);
                        mDalEditorDB.ExecuteNonQuery(mReplaceComm);
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// 添加组、绑定组相应使用 短时间内执行时 非终态
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aImage"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStatusAndType(TaskCommand aCommand, groupGetPictureListByGroupIdItem aImage)
        {
            // Updates only Type and OnlineStatus on rows whose remote ID equals picId. There is no
            // transaction and no lookup, so a picture with no local row is left unchanged. Errors
            // are logged, not returned.
            DBHelper helper = new DBHelper(aCommand.Key);
            try
            {
                if (aCommand.IsCancel)
                {
                    return;
                }
                var mMImageUpdateColumns = new string[]
                            {
                                MImage.CName.Type,
                                MImage.CName.OnlineStatus,
                            };
                var mWheres = new List<SqlWhere>();
                var mWhere = mDalEditorDB.GetWhereEqual(ESqlConnectionSign.And, "ID", aImage.picId);

                mWheres.Add(mWhere);

                var mUpdateComm = mDalEditorDB.GetUpdateCommand(helper.Conn, mWheres, mMImageUpdateColumns);
                var mTemp = new MImage();
                // Same mapping as SaveGroupAndPicRelation: "0" is computer and anything else is
                // mobile.
                if (aImage.type.Equals("0"))//电脑端
                    mTemp.Type = (short)EImage.EImageType.computer;
                else
                    mTemp.Type = (short)EImage.EImageType.mobile;
                EOnlineStatus mStatus;
                OnlineDataMapper.ParseOnlineStatus(aImage.status, out mStatus);
                mTemp.OnlineStatus = mStatus;
                mDalEditorDB.SetParameter(mUpdateComm, mTemp, mMImageUpdateColumns);

                mDalEditorDB.ExecuteNonQuery(mUpdateComm);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("UpdateStatusAndType", e);
            }
        }

        #endregion

        #endregion

        #region 客户端API请求
        #region 准备API参数
        /// <summary>
        /// Fills aWhere with OR-ed LIKE %tag% clauses over the given column, with each tag trimmed.
        /// An empty tag becomes %%, which matches any non-null value. More than 500 tags are split
        /// into two nested OR groups under aWhere; for example 600 tags give 499 and 101.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetBatchLikeTagList(ref SqlWhere aWhere, string aTableName, string aColumName, List<string> aLikeTagsList)
        {
            try
            {
                // Resets the caller's object, so settings made on aWhere before this call are
                // replaced.
                aWhere.Wheres = new List<SqlWhere>();
                aWhere.Search = ESqlSearchSign.None;
                aWhere.Connection = ESqlConnectionSign.And;

                if (aLikeTagsList.Count > 500)
                {
                    var mSplitWehere = new SqlWhere();
                    mSplitWehere.Wheres = new List<SqlWhere>();
                    mSplitWehere.Search = ESqlSearchSign.None;
                    mSplitWehere.Connection = ESqlConnectionSign.OR;

                    var mSplitWehere2 = new SqlWhere();
                    mSplitWehere2.Wheres = new List<SqlWhere>();
                    mSplitWehere2.Search = ESqlSearchSign.None;
                    mSplitWehere2.Connection = ESqlConnectionSign.OR;

                    int num = 0;
                    foreach (var item in aLikeTagsList)
                    {
                        num++;
                        SqlWhere _Where = new SqlWhere();
                        _Where.Connection = ESqlConnectionSign.OR;
                        _Where.ColumnName = aColumName;
                        _Where.TableName = aTableName;
                        _Where.Search = ESqlSearchSign.Like;
                        _Where.Value = "%" + item.Trim() + "%";
                        // num is 1-based after the increment, so tags 1 to 499 go into the first
                        // group and tag 500 onward into the second.
                        if (num < 500)
                        {
                            mSplitWehere.Search = ESqlSearchSign.None;
                            mSplitWehere.Connection = ESqlConnectionSign.OR;
                            mSplitWehere.Wheres.Add(_Where);
                        }
                        else
                        {
                            mSplitWehere2.Search = ESqlSearchSign.None;
                            mSplitWehere2.Connection = ESqlConnectionSign.OR;
                            mSplitWehere2.Wheres.Add(_Where);
                        }
                    }
                    aWhere.Wheres.Add(mSplitWehere);
                    aWhere.Wheres.Add(mSplitWehere2);
                }
                else
                {
                    foreach (var item in aLikeTagsList)
                    {
                        SqlWhere _Where = new SqlWhere();
                        _Where.Connection = ESqlConnectionSign.OR;
                        _Where.ColumnName = aColumName;
                        _Where.TableName = aTableName;
                        _Where.Search = ESqlSearchSign.Like;
                        _Where.Value = "%" + item.Trim() + "%";
                        aWhere.Wheres.Add(_Where);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 计划Request
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static campaignAddReq SetPlanAddReq(DBKey aKey, MPlan aData)
        {
            // Builds the remote campaign request from a local plan. Status and search intention
            // use the cached enum names. A Regions value of exactly 无 is sent as empty. The
            // schedule and both negative-word lists are parsed from JSON and cached by their raw
            // text. Returns null for a null plan or after logging any exception, such as invalid
            // JSON.
            if (aData == null)
            {
                return null;
            }
            try
            {
                var mReq = new campaignAddReq();
                mReq.status = GetPause(aData.Pause);
                mReq.budget = aData.Budget;
                mReq.name = aData.Name;
                mReq.mobilePriceRate = aData.PriceRatio;
                mReq.searchIntention = GetSearchIntention(aData.SearchIntention);
                mReq.startDate = MyConvert.DateTimeToString(aData.StartDate);
                mReq.endDate = MyConvert.DateTimeToStringN(aData.EndDate);
                mReq.region = aData.Regions == "无"? string.Empty : aData.Regions;
                mReq.device = (int)aData.DeviceType;
                if (string.IsNullOrEmpty(aData.Schedule))
                {
                    // An empty schedule is sent as JsonHelper.ScheduleNull (no time limit).
                    mReq.schedule = JsonHelper.Deserialize<List<scheduleItem>>(JsonHelper.ScheduleNull);
                }
                else
                {
                    // A repeated schedule string reuses the parsed list, so several requests can
                    // hold the same list instance.
                    if (scheduleDictionary.ContainsKey(aData.Schedule))
                    {
                        mReq.schedule = scheduleDictionary[aData.Schedule];
                    }
                    else
                    {
                        var schedule = JsonHelper.Deserialize<List<scheduleItem>>(aData.Schedule);
                        scheduleDictionary[aData.Schedule] = schedule;
                        mReq.schedule = schedule;
                    }
                }

                mReq.negativeWords = new negativeWordsItem();
                // An empty field sends an empty word list instead of null.
                if (string.IsNullOrEmpty(aData.ExactNegative))
                {
                    mReq.negativeWords.exact = new List<string>();
                }
                else
                {
                    if (negativeItemsDictionary.ContainsKey(aData.ExactNegative))
                    {
                        mReq.negativeWords.exact = negativeItemsDictionary[aData.ExactNegative];
                    }
                    else
                    {
                        // The field is a JSON list of word ids, each resolved through
                        // NegativeWordFactory. For example "[3,5]", where 5 resolves to empty
                        // text, gives a list holding only the word for 3.
                        var lstIDs = JsonHelper.Deserialize<List<long>>(aData.ExactNegative);
                        var _lstWord = new List<string>();
                        foreach (var item in lstIDs)
                        {
                            var _negative = Editor.BLL.Factory.NegativeWordFactory.GetNegativeWord(aKey, item);
                            if (!string.IsNullOrEmpty(_negative))
                            {
                                _lstWord.Add(_negative);
                            }
                        }
                        // The resolved list is cached under the raw JSON text and shared with
                        // later plans and groups that use the same text.
                        negativeItemsDictionary[aData.ExactNegative] = _lstWord;

                        mReq.negativeWords.exact = _lstWord;
                    }
                }
                if (string.IsNullOrEmpty(aData.Negative))
                {
                    mReq.negativeWords.phrase = new List<string>();
                }
                else
                {
                    if (negativeItemsDictionary.ContainsKey(aData.Negative))
                    {
                        mReq.negativeWords.phrase = negativeItemsDictionary[aData.Negative];
                    }
                    else
                    {
                        var lstIDs = JsonHelper.Deserialize<List<long>>(aData.Negative);
                        var _lstWord = new List<string>();
                        foreach (var item in lstIDs)
                        {
                            var _negative = Editor.BLL.Factory.NegativeWordFactory.GetNegativeWord(aKey, item);
                            if (!string.IsNullOrEmpty(_negative))
                            {
                                _lstWord.Add(_negative);
                            }
                        }
                        negativeItemsDictionary[aData.Negative] = _lstWord;

                        mReq.negativeWords.phrase = _lstWord;
                    }
                }
                return mReq;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// 组Request
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static groupAddReq SetGroupAddReq(DBKey aKey, MGroup aData)
        {
            // Builds the remote group request. The campaign id comes from PlanID, which
            // BindGroupAndPic sets after creating a missing plan. The negative words are resolved
            // and cached exactly as in SetPlanAddReq, sharing the same dictionary. Returns null
            // for a null group or after logging an exception.
            if (aData == null)
            {
                return null;
            }
            try
            {
                var mReq = new groupAddReq();
                mReq.status = GetPause(aData.Pause);
                mReq.name = aData.Name;
                mReq.campaignId = aData.PlanID;
                mReq.price = aData.Price;
                mReq.negativeWords = new negativeWordsItem();
                if (string.IsNullOrEmpty(aData.ExactNegative))
                {
                    mReq.negativeWords.exact = new List<string>();
                }
                else
                {
                    if (negativeItemsDictionary.ContainsKey(aData.ExactNegative))
                    {
                        mReq.negativeWords.exact = negativeItemsDictionary[aData.ExactNegative];
                    }
                    else
                    {
                        var lstIDs = JsonHelper.Deserialize<List<long>>(aData.ExactNegative);
                        var _lstWord = new List<string>();
                        foreach (var item in lstIDs)
                        {
                            var _negative = Editor.BLL.Factory.NegativeWordFactory.GetNegativeWord(aKey, item);
                            if (!string.IsNullOrEmpty(_negative))
                            {
                                _lstWord.Add(_negative);
                            }
                        }
                        negativeItemsDictionary[aData.ExactNegative] = _lstWord;
                        mReq.negativeWords.exact = _lstWord;
                    }
                }
                if (string.IsNullOrEmpty(aData.Negative))
                {
                    mReq.negativeWords.phrase = new List<string>();
                }
                else
                {
                    if (negativeItemsDictionary.ContainsKey(aData.Negative))
                    {
                        mReq.negativeWords.phrase = negativeItemsDictionary[aData.Negative];
                    }
                    else
                    {
                        var lstIDs = JsonHelper.Deserialize<List<long>>(aData.Negative);
                        var _lstWord = new List<string>();
                        foreach (var item in lstIDs)
                        {
                            var _negative = Editor.BLL.Factory.NegativeWordFactory.GetNegativeWord(aKey, item);
                            if (!string.IsNullOrEmpty(_negative))
                            {
                                _lstWord.Add(_negative);
                            }
                        }
                        negativeItemsDictionary[aData.Negative] = _lstWord;
                        mReq.negativeWords.phrase = _lstWord;
                    }
                }
                return mReq;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// 标签Request
        /// </summary>
        /// <param name="aData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<picHouseUpdateTagsItem> ConverTagServiceData(List<MImage> aData)
        {
            // Makes one tag-update item per image from its TagWord JSON. Any image whose tags
            // parse to null or to an empty list makes the whole result null, as does a parse
            // exception. A null input also returns null.
            if (aData == null)
            {
                return null;
            }
            var mLst = new List<picHouseUpdateTagsItem>();
            try
            {
                foreach (var item in aData)
                {
                    var mReq = new picHouseUpdateTagsItem();
                    mReq.picId = item.ID;
                    var mTemp = MyJson.Deserialize<List<string>>(item.TagWord);
                    if (mTemp == null || mTemp.Count == 0)
                    {
                        LogContext.GetLogger().Print.Error("创意标签为空 格式：[\"1\",\"2\"]");
                        return null;
                    }
                    mReq.tags = mTemp;
                    mLst.Add(mReq);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
            return mLst;
        }

        /// <summary>
        /// 绑定图片到组Request
        /// </summary>
        /// <param name="PicIDList"></param>
        /// <param name="GroupIdList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<groupBindGroupPictureItem> SetGroupResq(List<string> PicIDList, List<long> GroupIdList)
        {
            // Creates one request item per group, and every item shares the same picture id list
            // instance. Either list being null or empty returns null, which callers report as a
            // parameter error.
            if (PicIDList == null || PicIDList.Count == 0
                || GroupIdList == null || GroupIdList.Count == 0)
            {
                return null;
            }
            try
            {
                var lstReqItems = new List<groupBindGroupPictureItem>();
                foreach (var childID in GroupIdList)
                {
                    var mReq = new groupBindGroupPictureItem();
                    mReq.groupId = childID;
                    mReq.picIdList = PicIDList;
                    lstReqItems.Add(mReq);
                }
                return lstReqItems;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 创意图片请求Request
        /// </summary>
        /// <param name="aDeviceType"></param>
        /// <param name="aImageList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static picHouseUploadReq SetPicHousePicUpload(EDeviceType aDeviceType, List<MImage> aImageList)
        {
            // Returns null for a null or empty list. The type field is "1" for mobile and "0" for
            // every other device. Each file at item.URL is read fully and sent as base64. An
            // exception is logged and returns the request built so far, holding the images before
            // the one that failed.
            if (aImageList == null || aImageList.Count == 0)
            {
                return null;
            }
            picHouseUploadReq mData = null;
            try
            {
                mData = new picHouseUploadReq();
                if (aDeviceType == EDeviceType.Mobile)
                {
                    mData.type = "1";
                }
                else
                {
                    mData.type = "0";
                }
                mData.picList = new List<picHouseUploadItem>();
                foreach (MImage item in aImageList)
                {
                    picHouseUploadItem temp = new picHouseUploadItem();
                    string mPic = System.Convert.ToBase64String(File.ReadAllBytes(item.URL));
                    temp.picture = mPic;
                    temp.tags = MyJson.Deserialize<List<string>>(item.TagWord);
                    mData.picList.Add(temp);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return mData;
        }
        #endregion

        /// <summary>
        /// 转换图片来源
        /// </summary>
        /// <param name="aSource"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EImageSource ConvertSource(string aSource)
        {
            // Maps the remote source code to EImageSource: "1" gives User, "2" FromNet, "3"
            // Document, "4" Copy and "5" FileDrop. Any other value, including null, gives
            // FileDrop. The catch returns User.
            try
            {
                EImageSource mEImageSource = EImageSource.User;
                switch (aSource)
                {
                    case "1"://添加=>1(7.0) || 本地导入=>1(6.2.1)	
                        mEImageSource = EImageSource.User;
                        break;
                    case "3"://记录器=>3
                        mEImageSource = EImageSource.Document;
                        break;
                    case "2"://采集=>2
                        mEImageSource = EImageSource.FromNet;
                        break;
                    case "4":  //复制
                        mEImageSource = EImageSource.Copy;
                        break;
                    case "5":  //文件拖入
                        mEImageSource = EImageSource.FileDrop;
                        break;
                    default:
                        mEImageSource = EImageSource.FileDrop;
                        break;
                }
                return mEImageSource;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("图片来源异常", ex);
            }
            return EImageSource.User;
        }
        #endregion
    }
}
