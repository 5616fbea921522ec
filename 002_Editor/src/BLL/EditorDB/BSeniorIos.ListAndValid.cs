using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;

using Pro.Common;

using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIos
    {
        /// <summary>
        /// Data-access implementation used by every query in this part; the methods below only
        /// build commands and map rows.
        /// </summary>
        private static ISeniorIos IBLL = Editor.BLL.Factory.DalFactory.EditorDB.SeniorIos;

        /// <summary>
        /// Returns the records for the given UUIDs as objects, in the order of aUUIDs, with or
        /// without report figures depending on the filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<object> list = new List<object>();
            try
            {
                // A null or empty UUID list yields an empty list without a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return list;

                // Position of each UUID in aUUIDs; a duplicate UUID keeps its last position, e.g.
                // [7, 9, 7] gives 7→2, 9→1.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                    dicpost[aUUIDs[i]] = i;

                List<MSeniorIos> madvertisementlist = new List<MSeniorIos>();
                // The union query is used without reports; the full query adds figures for
                // StartDate..EndDate.
                if (!(aRecordReportFilter.IsShowReport))
                {
                    madvertisementlist = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    madvertisementlist = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (madvertisementlist != null && madvertisementlist.Count > 0)
                {
                    // Re-sorts the rows into the caller's order. The key (the UUID) must equal the
                    // value in aUUIDs; a missing key throws inside Sort and, since items
                    // are copied only afterwards, an empty list is returned.
                    Comparison<MSeniorIos> csort = delegate(MSeniorIos left, MSeniorIos right)
                    {
                        long leftID = left.UUID;
                        int leftIndex = dicpost[leftID];
                        long rightID = right.UUID;
                        int rightLIndex = dicpost[rightID];
                        return leftIndex.CompareTo(rightLIndex);
                    };
                    madvertisementlist.Sort(csort);
                    // Copied into a List<object> for the grid.
                    foreach (MSeniorIos item in madvertisementlist)
                    {
                        list.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the list is still returned, never null.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Builds, without running, the index-only command using the same report choice as
        /// GridLoadData so the index order matches the loaded rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                DbCommand cmd = null;
                if (!(aRecordReportFilter.IsShowReport))
                    cmd = IBLL.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                else
                    cmd = IBLL.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                // The caller owns and must dispose the returned command; null is returned on
                // failure.
                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Plain select without joined parent names or report figures; null on failure, empty when
        /// nothing matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIos> list = new List<MSeniorIos>();
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // A null reader gives an empty list.
                    using (DbDataReader reader = IBLL.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIos msenioriosItem = new MSeniorIos();
                                ReaderToModel(reader, msenioriosItem, aColumns);
                                // Display values are derived after ReaderToModel has filled the
                                // columns.
                                msenioriosItem.SetViewValue();
                                list.Add(msenioriosItem);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Loads by UUID; null or empty input returns an empty list rather than every row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorIos>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID uses equality, several use a contain condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere w1 = IBLL.GetWhereEqual(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs[0]);
                    wheres.Add(w1);
                }
                else
                {
                    SqlWhere w1 = IBLL.GetWhereContain(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs);
                    wheres.Add(w1);
                }
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up by ID, not UUID; an ID of 0 returns null without a query, otherwise the first
        /// match is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorIos GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            MSeniorIos mseniorIos;
            try
            {
                if (aID != 0L)
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere w1 = IBLL.GetWhereEqual(ESqlConnectionSign.And, CSeniorIos.ID, aID);
                    wheres.Add(w1);
                    List<MSeniorIos> list = GetList(aKey, wheres, null, null, aColumns);
                    if (list != null && list.Count > 0)
                        return list[0];
                }
                mseniorIos = null;
            }
            catch (Exception exc)
            {
                App.Logging.LogContext.GetLogger().Print.Error("BSeniorIos.GetModelByID ==> Index Error: ", exc);
                mseniorIos = null;
            }
            return mseniorIos;
        }

        /// <summary>
        /// Union select also reading parent names, pause flags and online states; those columns
        /// must be in the result or null is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIos> list = new List<MSeniorIos>();
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = IBLL.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIos msenioriosItem = new MSeniorIos();
                                ReaderToModel(reader, msenioriosItem, aColumns);

                                // Values are copied only when not DBNull, so a missing parent
                                // leaves defaults in place.
                                Object rowValue = null;

                                rowValue = reader["PName"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PName = rowValue.ToString();

                                rowValue = reader["PPause"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PPause = (EPause)MyConvert.ToShort(rowValue);

                                rowValue = reader["GName"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GName = rowValue.ToString();

                                rowValue = reader["GPause"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GPause = (EPause)MyConvert.ToShort(rowValue);

                                rowValue = reader["PPlanOnlineStatus"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(rowValue);

                                rowValue = reader["GGroupOnlineStatus"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(rowValue);

                                msenioriosItem.SetViewValue();
                                list.Add(msenioriosItem);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// UUID filtering through the union query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorIos>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere w1 = IBLL.GetWhereEqual(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs[0]);
                    wheres.Add(w1);
                }
                else
                {
                    SqlWhere w1 = IBLL.GetWhereContain(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs);
                    wheres.Add(w1);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Full select with report figures for the filter's date range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorIos> list = new List<MSeniorIos>();
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = IBLL.ExecuteReader(cmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorIos msenioriosItem = new MSeniorIos();
                                ReaderToModel(reader, msenioriosItem, aColumns);

                                Object rowValue = null;

                                rowValue = reader["PName"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PName = rowValue.ToString();

                                rowValue = reader["PPause"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PPause = (EPause)MyConvert.ToShort(rowValue);

                                rowValue = reader["GName"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GName = rowValue.ToString();

                                rowValue = reader["GPause"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GPause = (EPause)MyConvert.ToShort(rowValue);

                                rowValue = reader["PPlanOnlineStatus"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(rowValue);

                                rowValue = reader["GGroupOnlineStatus"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(rowValue);

                                rowValue = reader["RCtr"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.RCtr = MyConvert.ToDouble(rowValue);

                                // Impressions and clicks are unboxed directly as Int64, so any
                                // other boxed type throws and the call returns null.
                                rowValue = reader["RImpression"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.RImpression = (Int64)rowValue;

                                rowValue = reader["RClick"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.RClick = (Int64)rowValue;

                                // CPC, CTR and cost are converted, so any numeric type is
                                // accepted.
                                rowValue = reader["RCpc"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.RCpc = MyConvert.ToDouble(rowValue);

                                rowValue = reader["RCost"];
                                if (rowValue != DBNull.Value)
                                    msenioriosItem.RCost = MyConvert.ToDouble(rowValue);

                                msenioriosItem.SetViewValue();
                                list.Add(msenioriosItem);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// UUID filtering through the full query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorIos> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                    return new List<MSeniorIos>();

                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere w1 = IBLL.GetWhereEqual(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs[0]);
                    wheres.Add(w1);
                }
                else
                {
                    SqlWhere w1 = IBLL.GetWhereContain(ESqlConnectionSign.And, CSeniorIos.UUID, aUUIDs);
                    wheres.Add(w1);
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Streams rows to aCallback; the command is disposed on return, so the reader must be
        /// consumed within the callback call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Streaming variant over the full query; aRecordReportFilter must not be null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                using (DbCommand cmd = IBLL.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Opens a connection for aKey and delegates to the connection-based overload; null on
        /// failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorIos GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var dbHelper = new DBHelper(aKey);
                return BSeniorIos.GetByIndex(dbHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// A null source is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorIos aSource)
        {
            try
            {
                if (aSource != null)
                    SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// No repeat checking exists for this record type, so this is always false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorIos aSource)
        {
        }

#if BSENIORIOS_CAMPAIGN
        // ToValid checks campaign fields (CampaignUUID, CreativeUUID, App with IBGoodsiOS/BEnv, AdPlatform/EAD_Platform,
        // TargetPlatform/ETargetPlatform, Create/ECreate, ValidResult.PropertyName/ModelList) that JW_SeniorIos and no
        // other part hold under any name; its callers are BSeniorIos.cs (a repeat of this piece) and BSeniorIos.UrlImageReplace/.Preview (out of the build).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIos aItem)
        {
            return BSeniorIos.ToValid(aKey, aItem, null, true);
        }

        /// <summary>
        /// One ValidResult per empty required field; with aValidAll false, checking stops after the
        /// first column processed, whether or not it failed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIos aItem, List<string> aColumns, bool aValidAll)
        {
            var ValidationResultList = new List<ValidResult>();
            try
            {
                // A setting of 1 turns validation off.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }

                // Deleted records are not validated.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                    return ValidationResultList;
                // With no columns named, all seven required fields are checked.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<String>()
                    {
                        MSeniorIos.sCampaignUUID,
                        MSeniorIos.sGroupUUID,
                        MSeniorIos.sCreativeUUID,
                        MSeniorIos.sApp,
                        MSeniorIos.sAdPlatform,
                        MSeniorIos.sTargetPlatform,
                        MSeniorIos.sCreate
                    };
                }

                Boolean needBreak = false;

                // Columns are checked one at a time in an order Parallel.ForEach does not fix, so
                // with aValidAll false which column is processed first is not fixed.
                Parallel.ForEach(aColumns, new ParallelOptions { MaxDegreeOfParallelism = 1 }, vColumn =>
                {
                    if (aValidAll == false && needBreak == true)
                        return;
                    switch (vColumn)
                    {
                        case MSeniorIos.sCampaignUUID:
                            if (aItem.CampaignUUID == 0)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sCampaignUUID;
                                valid.Message = "广告系列名称不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sGroupUUID:
                            if (aItem.GroupUUID == 0)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sGroupUUID;
                                valid.Message = "广告组名称不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sCreativeUUID:
                            if (aItem.CreativeUUID == 0)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sCreativeUUID;
                                valid.Message = "广告正规化名称不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sApp:
                            // In the MVC environment the result also carries the matching iOS
                            // goods model, when found.
                            if (BEnv.JudgeMvc())
                            {
                                if (String.IsNullOrEmpty(aItem.App))
                                {
                                    var valid = new ValidResult();
                                    valid.PropertyName = MSeniorIos.sApp;
                                    valid.Message = "应用不能为空。";
                                    valid.ModelList = new List<object>();
                                    var GoodsUUID = aItem.App ?? String.Empty;
                                    var mGoodsiOS = IBGoodsiOS.GetModelByUuid(aKey, GoodsUUID);
                                    if (mGoodsiOS != null)
                                        valid.ModelList.Add(mGoodsiOS);
                                    ValidationResultList.Add(valid);
                                }
                            }
                            else
                            {
                                if (String.IsNullOrEmpty(aItem.App))
                                {
                                    var valid = new ValidResult();
                                    valid.PropertyName = MSeniorIos.sApp;
                                    valid.Message = "应用不能为空。";
                                    ValidationResultList.Add(valid);
                                }
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sAdPlatform:
                            if (aItem.AdPlatform == EAD_Platform.None)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sAdPlatform;
                                valid.Message = "竞价投放平台不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sTargetPlatform:
                            if (aItem.TargetPlatform == ETargetPlatform.None)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sTargetPlatform;
                                valid.Message = "定向投放平台不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                        case MSeniorIos.sCreate:
                            if (aItem.Create == ECreate.None)
                            {
                                var valid = new ValidResult();
                                valid.PropertyName = MSeniorIos.sCreate;
                                valid.Message = "创建方式不能为空。";
                                ValidationResultList.Add(valid);
                            }
                            if (!(aValidAll))
                            {
                                needBreak = true;
                                return;
                            }
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }

#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

#if BSENIORIOS_CAMPAIGN
        // ConflictValid reads an iOS campaign table (MCampaignIos/BCampaignIos, ECampaignType.ON, SetConflict) that no
        // part holds under any name; nothing in the first commit calls it.
        /// <summary>
        /// Records conflicts per listed campaign; skipped when validation is off or the list is
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }

                if (aParentUuids == null || aParentUuids.Count == 0)
                    return;

                Parallel.ForEach(aParentUuids, new ParallelOptions { MaxDegreeOfParallelism = 1 }, parentUuid =>
                {
                    // Negative UUIDs are skipped.
                    if (parentUuid < 0)
                        return;

                    MCampaignIos parentModel = BCampaignIos.GetModel(aConn, parentUuid);
                    if (parentModel == null)
                        return;
                    // Deleted campaigns and those of type ON get no conflict check.
                    if (parentModel.Tag == ETagType.Delete)
                        return;
                    if (parentModel.CampaignType == ECampaignType.ON)
                        return;

                    // Four conflict kinds are set for each campaign.
                    SetConflict(aConn, parentModel, 149);
                    SetConflict(aConn, parentModel, 150);
                    SetConflict(aConn, parentModel, 151);
                    SetConflict(aConn, parentModel, 152);
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
    }
}
