using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BMobileShortSublinks
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Errors are logged and not rethrown, so the callback may have received only part of
            // the rows, or none.
            try
            {
               Factory.DBHelper ops = new Factory.DBHelper(aKey); 
               using (DbCommand command = mobileShortSublinksDal.GetSelectUnionCommand(ops.Conn, aWheres, aSorts, aGroups, aColumns))
               {
                  GetDataReader(command, aCallback);
               }
            }
            catch (Exception es)
            {
               LogContext.GetLogger().Print.Error(es);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            // Errors are logged and not rethrown, so the callback may have received only part of
            // the rows, or none.
            try
            {
               Factory.DBHelper ops = new Factory.DBHelper(aKey);
               // The filter object must not be null, because its start date, end date and device
               // type are read directly. A null filter ends up in the log rather than reaching the
               // caller.
               using (DbCommand command = mobileShortSublinksDal.GetSelectFullCommand(ops.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
               {
                  GetDataReader(command, aCallback);
               }
            }
            catch (Exception es)
            {
               LogContext.GetLogger().Print.Error(es);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MMobileShortSublinks GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            // A lookup failure is logged and returns null, the same as a missing record.
            try
            {
               Factory.DBHelper ops = new Factory.DBHelper(aKey);
               return GetByIndex(ops.Conn, aUUID, aColumns);
            }
            catch (Exception es)
            {
               LogContext.GetLogger().Print.Error(es);
               return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MMobileShortSublinks GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            try
            {
                Factory.DBHelper ops = new Factory.DBHelper(aKey);
                // The inner handler covers query and reader failures, and the outer one covers
                // building the helper. Both log the error and return null, so callers cannot tell
                // an error from a missing record.
                try
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere searchSqlWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinks.RepeatName, aRepeat);
                    wheres.Add(searchSqlWhere);
                    searchSqlWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinks.PlanUUIDName, aPlanUuid);
                    wheres.Add(searchSqlWhere);
                    searchSqlWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinks.GroupUUIDName, aGroupUuid);
                    wheres.Add(searchSqlWhere);
                    List<SqlColumn> columns = new List<SqlColumn>();
                    // The string column names are qualified with this table's name, so they match
                    // the typed columns that ReaderToModel expects.
                    foreach (string aColumn in aColumns)
                    {
                        columns.Add(new SqlColumn { ColumnName = aColumn, TableName = JW_MobileShortSublinks.TableName });
                    }
                    List<MMobileShortSublinks> result = new List<MMobileShortSublinks>();
                    using (DbCommand command = mobileShortSublinksDal.GetSelectCommand(ops.Conn, wheres, null, null, columns.ToArray()))
                    {
                        using (DbDataReader mReader = mobileShortSublinksDal.ExecuteReader(command))
                        {
                            // A null reader leaves the result empty, so the method returns null.
                            if (mReader != null)
                            {
                                while (mReader.Read())
                                {
                                    MMobileShortSublinks itModel = new MMobileShortSublinks();
                                    ReaderToModel(mReader, itModel, columns.ToArray());
                                    result.Add(itModel);
                                    // The loop stops after the first row, so if several records
                                    // share the plan, group and repeat number, only one is
                                    // returned. Which one depends on the database's row order,
                                    // because no sort is passed.
                                    break;
                                }
                            }
                        }
                    }
                    if (result.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return result[0];
                    }
                }
                catch (Exception exs)
                {
                    LogContext.GetLogger().Print.Error(exs);
                    return null;
                }
            }
            catch (Exception es)
            {
                LogContext.GetLogger().Print.Error(es);
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MMobileShortSublinks aSource)
        {
            try
            {
               // A null source is ignored without logging.
               if (aSource != null)
               {
                  SetAddDefaultBase(aKey, aSource);
               }
            }
            catch (Exception es)
            {
               LogContext.GetLogger().Print.Error(es);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
             return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MMobileShortSublinks aSource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MMobileShortSublinks aItem)
        {
            List<ValidResult> results = new List<ValidResult>();
            try
            {
                // A setting of 1 turns validation off entirely, and an empty list is returned.
                var ignoreValidate = Domain.Config.EditorConfig.IgnoreValidate;
                if (ignoreValidate == 1)
                {
                    return results;
                }
                // Records tagged for deletion are not validated, and a null item yields an empty
                // list.
                if (aItem != null && aItem.Tag != Domain.CommEnum.ETagType.Delete)
                {
                    ValidResult mvalid = Validate.MobileShortSublinksValidate.Validate(aKey, aItem);
                    // Only results flagged as errors are kept. They carry the record's UUID and
                    // are attached to the PLAN column.
                    if (mvalid != null && mvalid.IsError == true)
                    {
                        mvalid.UUID = aItem.UUID;
                        mvalid.ColumnName = "PLAN";
                        lock (results)
                        {
                            results.Add(mvalid);
                        }
                    }
                }
            }
            catch (Exception es)
            {
                LogContext.GetLogger().Print.Error(es);
            }
            return results;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // The same setting that disables ToValid also skips conflict checks.
                var ignoreValidate = Domain.Config.EditorConfig.IgnoreValidate;
                if (ignoreValidate == 1)
                {
                    return;
                }
                // A null or empty list returns before any work starts.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

#if MOBILESHORTSUBLINKS_CLIENT_MODIFY_NUM
               // Another product's conflict check: the modify numbers and create date (ClientModifyNum, ServerModifyNum,
               // ClientCreateDate) are columns JW_MobileShortSublinks does not have; it stays out of the build.
               // Each parent UUID is checked in turn over the same connection, in list order.
               aParentUuids.ForEach(gUuid =>
               {
                  int le = 5;
                  // Only the two modify numbers and the create date are read, since the conflict
                  // filter needs nothing else.
                  MMobileShortSublinks model = GetByIndex(aConn, gUuid, JW_MobileShortSublinks.ClientModifyNumName, JW_MobileShortSublinks.ServerModifyNumName, JW_MobileShortSublinks.ClientCreateDateName);
                  // A UUID with no readable record is skipped and gets no conflict check.
                  if (model != null)
                  {
                     // The counter starts at 5 and is passed by reference, so the helper may
                     // change it before the filter list below is built.
                     SqlBeforWhereAdd(ref le, model);
                     // The filter matches rows with the same client create date but a different
                     // client modify number than the record just read.
                     List<SqlWhere> searchSqlWhere = new List<SqlWhere>
                  {
                     mobileShortSublinksDal.GetWhereNotEqual(ESqlConnectionSign.And, JW_MobileShortSublinks.ClientModifyNumName, model.ClientModifyNum),
                     mobileShortSublinksDal.GetWhereSymbol(ESqlConnectionSign.And, JW_MobileShortSublinks.ClientCreateDateName, (int)ESqlSymbol.Equ, model.ClientCreateDate),
                  };
                     // A match is recorded against the UUID as a client modify number conflict.
                     SetRecordConflictValid(aConn, JW_MobileShortSublinks.UUIDName, gUuid, searchSqlWhere, JW_MobileShortSublinks.UUIDName, JW_MobileShortSublinks.ClientModifyNumName, model.ClientModifyNum, EErrorCode.ClientModifyNumConflict);
                  }
               });
#endif
            }
            catch (Exception es)
            {
                LogContext.GetLogger().Print.Error(es);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // A null or empty list returns before any chunks or tasks are created.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
#if MOBILESHORTSUBLINKS_DATA_DIFF
                // Written on a data-diff framework no part holds (SqlDataDiff, GetDataDiffTag, ETagType.common): out of the build.
                // The UUIDs are split into chunks using the configured task count, and the chunks
                // run one after another.
                List<List<long>> splitSourceGlId1 = TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, Domain.Config.EditorConfig.TaskCount);

               splitSourceGlId1.ForEach(new Action<List<long>>((gSource) =>
               {
                  // Within a chunk, items are updated one by one, each with its own UUID filter.
                  gSource.ForEach(item =>
                  {
                     SqlWhere searchSqlWhere = mobileShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinks.UUIDName, item);
                     // A null diff means nothing is written, so that UUID keeps its current tag.
                     SqlDataDiff searchSqlDataDiff = mobileShortSublinksDal.GetDataDiffTag(aConn, JW_MobileShortSublinks.TableName, searchSqlWhere, (int)Domain.CommEnum.ETagType.common);
                     if (searchSqlDataDiff != null)
                     {
                        mobileShortSublinksDal.ExecuteNonQuery(searchSqlDataDiff, searchSqlWhere);
                     }
                  });
               }));
#else
                using (DbCommand comm = mobileShortSublinksDal.GetDefaultTagCommand(aConn, aIndexs))
                {
                    mobileShortSublinksDal.ExecuteNonQuery(comm);
                }
#endif
            }
            catch (Exception es)
            {
                LogContext.GetLogger().Print.Error(es);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MMobileShortSublinks ConvertToDBModel(List<Privonex.qh360api.Model.MFenwuInfo.fengwuSublinksItem> aValue)
        {
            try
            {
               MMobileShortSublinks reqData = new MMobileShortSublinks();
               // A null or empty list still returns a new record with every text and link field
               // left at its default.
               if (aValue != null && aValue.Count > 0)
               {
                  // Pairs fill slots 1 to 10 in list order. A list of 3 fills Text1 to Text3 and
                  // Url1 to Url3, and leaves slots 4 to 10 untouched. Items past the tenth are
                  // ignored.
                  if (aValue.Count > 0)
                  {
                     reqData.Text1 = aValue[0].text;
                     reqData.Url1 = aValue[0].url;
                  }
                  if (aValue.Count > 1)
                  {
                     reqData.Text2 = aValue[1].text;
                     reqData.Url2 = aValue[1].url;
                  }
                  if (aValue.Count > 2)
                  {
                     reqData.Text3 = aValue[2].text;
                     reqData.Url3 = aValue[2].url;
                  }
                  if (aValue.Count > 3)
                  {
                     reqData.Text4 = aValue[3].text;
                     reqData.Url4 = aValue[3].url;
                  }
                  if (aValue.Count > 4)
                  {
                     reqData.Text5 = aValue[4].text;
                     reqData.Url5 = aValue[4].url;
                  }
                  if (aValue.Count > 5)
                  {
                     reqData.Text6 = aValue[5].text;
                     reqData.Url6 = aValue[5].url;
                  }
                  if (aValue.Count > 6)
                  {
                     reqData.Text7 = aValue[6].text;
                     reqData.Url7 = aValue[6].url;
                  }
                  if (aValue.Count > 7)
                  {
                     reqData.Text8 = aValue[7].text;
                     reqData.Url8 = aValue[7].url;
                  }
                  if (aValue.Count > 8)
                  {
                     reqData.Text9 = aValue[8].text;
                     reqData.Url9 = aValue[8].url;
                  }
                  if (aValue.Count > 9)
                  {
                     reqData.Text10 = aValue[9].text;
                     reqData.Url10 = aValue[9].url;
                  }
               }
               return reqData;
            }
            catch (Exception es)
            {
                // Any failure during conversion returns null rather than a partly filled record.
                LogContext.GetLogger().Print.Error("MobileShortSublinksBLL.ConvertToDBModel() ", es);
                return null;
            }
        }
    }
}
