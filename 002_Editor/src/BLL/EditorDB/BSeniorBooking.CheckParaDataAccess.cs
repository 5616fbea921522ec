/*
 * Business and data-access methods for the senior booking table. The public CheckPara runs one
 * transaction over every row. The private CheckPara adds a default parameter to each URL field.
 * Each changed row is written back, the default-tag command runs for it when enabled, and its
 * group is recorded in a TreeEditStatusFactory. The transaction and that factory are committed
 * together, and only when the run was not cancelled. UpdateTrackPara strips tracking parameters
 * from a model and re-adds them only in conversion mode. The remaining methods wrap the
 * data-access object's insert, replace, delete, update and select commands, log any exception and
 * return -1, 0 or null instead of throwing.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data.Common;

using Editor.Domain;
using Editor.Domain.Config;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;

using Editor.DalInterface.EditorDB;

using Editor.BLL.Factory;
using Pro.Common;
using System.Data.SQLite;

#endregion

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// JW_SeniorBooking
    /// </summary>
    public partial class BSeniorBooking
    {
        #region Business

        /// <summary>
        /// Adds the key-specific default parameter to the URL columns of every row, inside one
        /// DBHelper transaction. Whatever happens inside the try, the finally block releases the
        /// writer and reports progress, so the caller always gets its progress update.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            // The transaction is begun before any command is created, so every update and tag
            // command below runs inside it and can be rolled back together.
            DBHelper dBHelper = new DBHelper(aKey);
            dBHelper.BeginTransaction();
            // The status factory only collects group UUIDs during the loop; they are committed
            // after the database commit succeeds.
            TreeEditStatusFactory statusFactory = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel before any work returns at once; the finally block still runs.
                if (aComm.IsCancel) return;

                #region Prepare


                // The seven columns the select reads, four of them the URL fields. ReaderToModel
                // fills only these, so any other model property stays at its default for the rest
                // of the row's processing.
                var column = new SqlColumn[] {
                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), TableName = JW_SeniorBooking.TableName },

                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804), TableName = JW_SeniorBooking.TableName },

                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), TableName = JW_SeniorBooking.TableName } , //TargetUrl
                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448), TableName = JW_SeniorBooking.TableName } , // SubpathUrl1
                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474), TableName = JW_SeniorBooking.TableName } , // SubpathUrl2
                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1500), TableName = JW_SeniorBooking.TableName } , // SubpathUrl3
                                                                                                      

                                                 new SqlColumn() { ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736), TableName = JW_SeniorBooking.TableName },
                                                                                                      
                                             };
                // The seven columns the update command writes from the model. The last entry is
                // not in the select list, so the value written for it comes from whatever the
                // model holds after the loop's changes, not from the row.
                string[] valueColumns = new string[]
                        {                      
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), // TargetUrl
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448),  // SubpathUrl1
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474), // SubpathUrl2
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1500),  // SubpathUrl3 
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122804),

                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142736),
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(142762)

                        };
                // Only these four entries are handed to the private CheckPara; each one maps to
                // one URL property of the model.
                var listEditPara = new List<string>()
                        {
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258), // TargetUrl
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448),  // SubpathUrl1
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474), // SubpathUrl2
                            lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1500)  // SubpathUrl3
                        };
                // One timestamp is taken for the whole run, so every row updated here gets the
                // same LastUpdateTime.
                DateTime curDatetime = DateTime.Now;
                bool isAllResult = true;
                // DafaultValueConfig.DefaultXLPara is used as a format string whose placeholder is
                // filled with aKey.Key, so the parameter text differs per database key.
                string defaultXLPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
                #endregion



                // A second cancel check after preparation, before any command is opened.
                if (aComm.IsCancel) return;


                #region Process

                // The select, update and default-tag commands are each created once on the
                // helper's connection and reused for every row; only their parameters change per
                // row. The nested using blocks dispose all three when the loop ends or an
                // exception leaves it.
                using (DbCommand selectComm = dalSeniorBooking.GetSelectCommand(dBHelper.Conn, null, null, null, column))
                {
                    using (DbCommand updateComm = dalSeniorBooking.GetUpdateCommand(dBHelper.Conn, 0, valueColumns))
                    {
                        using (DbCommand defaultTagComm = dalSeniorBooking.GetDefaultTagCommand(dBHelper.Conn, 0))
                        {
                            // The reader is checked for null before reading; a null reader means
                            // the loop is skipped and the empty run is committed.
                            using (DbDataReader selectReader = dalSeniorBooking.ExecuteReader(selectComm))
                            {
                                if (selectReader != null)
                                {
                                    while (selectReader.Read())
                                    {
                                        #region Row

                                        if (!isAllResult)
                                            return;

                                        // Checked on every row, so a cancel stops the loop between
                                        // rows rather than after the whole table.
                                        if (aComm.IsCancel) return;

                                        // A new model per row keeps values from the previous row
                                        // out of this one.
                                        MSeniorBooking model = new MSeniorBooking();
                                        ReaderToModel(selectReader, model, column);

                                        // True only when at least one URL field was changed. Rows
                                        // with no change are neither updated, tagged nor reported.
                                        bool isResult = CheckPara(model, defaultXLPara, listEditPara);
                                        if (isResult)
                                        {
                                            // The edited model is validated with ToValid, and each
                                            // result is copied into a LocalStatusModel carrying
                                            // its column name and error code.
                                            List<ValidResult> vResultList = ToValid(aKey, model);
                                            List<LocalStatusModel> errList = null;
                                            if (vResultList != null && vResultList.Count > 0)
                                            {
                                                errList = new List<LocalStatusModel>();
                                                foreach (var item in vResultList)
                                                {
                                                    LocalStatusModel status = new LocalStatusModel();
                                                    status.ColumnName = item.ColumnName;
                                                    status.ErrorCode = item.ErrorCode;
                                                    errList.Add(status);
                                                }
                                            }

                                            // Only unchanged rows (Default) are moved to Update; rows
                                            // already tagged as new or edited keep their tag, so a
                                            // new row is not turned into an edit of an existing
                                            // one.
                                            if (model.Tag == ETagType.Default)
                                            {
                                                model.Tag = ETagType.Update;
                                            }
                                            // The shared run timestamp is stored on the model so
                                            // it goes out with the value columns.
                                            model.LastUpdateTime = curDatetime;

                                            // The key parameter is set from model.UUID and the
                                            // value columns from the model before executing.
                                            // Because the command object is reused, both must be
                                            // set for every row, or the previous row's values
                                            // would be sent.
                                            dalSeniorBooking.SetParameter(updateComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                            dalSeniorBooking.SetParameter(updateComm, model, valueColumns);
                                            dalSeniorBooking.ExecuteNonQuery(updateComm);


                                            // The default-tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0; any other value
                                            // skips it and leaves the row's tag as written by the
                                            // update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                dalSeniorBooking.SetParameter(defaultTagComm, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                                dalSeniorBooking.ExecuteNonQuery(defaultTagComm);
                                            }

                                            // Records the row's group under
                                            // EDataType.SeniorBooking so the factory can publish
                                            // it when it is committed.
                                            statusFactory.Add(EDataType.SeniorBooking, model.GroupUUID);
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion



                // A cancel that arrives during the loop rolls back every row already updated, so a
                // cancelled run leaves the table as it was.
                if (aComm.IsCancel || !isAllResult)
                {
                    dBHelper.Rollback();
                    return;
                }

                // The database is committed first and the status factory second, so statuses are
                // published only for data that is stored.
                dBHelper.Commit();
                statusFactory.Commit();
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole transaction and is logged, not rethrown, so
                // the caller sees only the progress report.
                dBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191038), ex);
            }
            finally
            {
                // Runs on every path, including the early returns, so the writer is always
                // released and progress is reported with aCurrentCount against aComm.MaxValue.
                dBHelper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue, null);
            }
        }

        /// <summary>
        /// Tries to add aDefaultXLPara to each URL property named in aListEditPara, changing the
        /// model in place. Entries that match none of the four names are ignored. It returns true
        /// if at least one AddUrlParameter call reports success. For example, if TargetUrl succeeds
        /// and the three subpath URLs report false, only TargetUrl changes and the result is true.
        /// An exception part way through is logged and returns false, so the caller writes nothing
        /// for that row even if some fields were already changed on the model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool CheckPara(MSeniorBooking aModel, string aDefaultXLPara, List<string> aListEditPara)
        {
            try
            {
                bool isResult = false;
                foreach (var item in aListEditPara)
                {
                    if (item == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258) /*TargetUrl*/)
                    {
                        // AddUrlParameter returns a result flag and the new value; the property is
                        // replaced only when the flag is true.
                        URLEditResult vResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.TargetUrl, aDefaultXLPara);
                        // A false result leaves this field as it is and moves on to the next entry
                        // without touching isResult.
                        if (vResult.Result == false)
                            continue;

                        aModel.TargetUrl = vResult.NewValue;
                        isResult = true;
                    }
                    else if (item == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1448) /*SubpathUrl1*/)
                    {
                        URLEditResult vResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl1, aDefaultXLPara);
                        if (vResult.Result == false)
                            continue;

                        aModel.SubpathUrl1 = vResult.NewValue;
                        isResult = true;
                    }
                    else if (item == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1474) /*SubpathUrl2*/)
                    {
                        URLEditResult vResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl2, aDefaultXLPara);
                        if (vResult.Result == false)
                            continue;

                        aModel.SubpathUrl2 = vResult.NewValue;
                        isResult = true;
                    }
                    else if (item == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1500) /*SubpathUrl3*/)
                    {
                        URLEditResult vResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aModel.SubpathUrl3, aDefaultXLPara);
                        if (vResult.Result == false)
                            continue;

                        aModel.SubpathUrl3 = vResult.NewValue;
                        isResult = true;
                    }
                }
                return isResult;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191060), ex);
                return false;
            }
        }

        /// <summary>
        /// Strips the tracking parameter from the given columns of the model, then, only when
        /// EditorConfig.IsConv is set, adds aPCPara back. With IsConv off the removal still
        /// happens, so the model ends with no tracking parameter. A null model does nothing, and
        /// exceptions are logged, not thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateTrackPara(DBKey aKey, MSeniorBooking aModel, List<string> aColumns, string aPCPara)
        {
            try
            {
                if (aModel == null) return;

                RemoveTrackParaFromColumns(aModel, aColumns);

                if (!EditorConfig.IsConv) return;

                AddTrackParaToColumns(aModel, aColumns, aPCPara);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(191114), ex);
            }
        }

        #endregion

        #region Data access

        #region Insert

        /// <summary>
        /// Inserts each item with one command created once and reused with new parameters per item.
        /// It returns the sum of the affected-row counts, 0 for an empty list, or -1 on any
        /// exception. Rows inserted before the failure are not undone here; that depends on the
        /// caller's connection or transaction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<MSeniorBooking> aList)
        {
            try
            {
                int result = 0;
                DbCommand comm = dalSeniorBooking.GetInsertCommand(aConn);
                foreach (var item in aList)
                {
                    dalSeniorBooking.SetParameter(comm, item);
                    int vResult = dalSeniorBooking.ExecuteNonQuery(comm);
                    result += vResult;
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Replace

        /// <summary>
        /// Same pattern as Insert but with the replace command: one reused command, the sum of
        /// affected rows, 0 for an empty list and -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<MSeniorBooking> aList)
        {
            try
            {
                int result = 0;
                DbCommand comm = dalSeniorBooking.GetReplaceCommand(aConn);
                foreach (var item in aList)
                {
                    dalSeniorBooking.SetParameter(comm, item);
                    int vResult = dalSeniorBooking.ExecuteNonQuery(comm);
                    result += vResult;
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes the rows matching aWheres with one command and returns the affected-row count,
        /// or -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand comm = dalSeniorBooking.GetDeleteCommand(aConn, aWheres);

                return dalSeniorBooking.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Builds one update command from aWheres and aValueColumns, then sets only those value
        /// columns from each item and executes it once per item. It returns the summed counts, 0
        /// for an empty list or -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MSeniorBooking> aValueList, params string[] aValueColumns)
        {
            try
            {
                int result = 0;
                DbCommand comm = dalSeniorBooking.GetUpdateCommand(aConn, aWheres, aValueColumns);

                foreach (var item in aValueList)
                {
                    dalSeniorBooking.SetParameter(comm, item, aValueColumns);
                    int vResult = dalSeniorBooking.ExecuteNonQuery(comm);
                    result += vResult;
                }

                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Sets one column to aValue on the rows matching aWheres and returns the affected count,
        /// or -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, String aValueColumn)
        {
            try
            {
                DbCommand comm = dalSeniorBooking.GetUpdateCommand(aConn, aWheres, aValueColumn);
                dalSeniorBooking.SetParameter(comm, aValueColumn, aValue);
                return dalSeniorBooking.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Sets one column to aValue on the rows whose key is in aIndexs, and returns the affected
        /// count, or -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<long> aIndexs, object aValue, String aValueColumn)
        {
            try
            {
                // When aIndexs is null or empty, no row is updated.
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aIndexs != null && aIndexs.Count > 0)
                {
                    // One index uses an equality condition and several use a contain condition.
                    // For example, [5] gives an equality test on 5 and [5, 7] gives a contain test
                    // over both values.
                    if (aIndexs.Count == 1)
                    {
                        SqlWhere where = dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndexs[0]);
                        wheres.Add(where);
                    }
                    else
                    {
                        SqlWhere where = dalSeniorBooking.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndexs);
                        wheres.Add(where);
                    }
                }
                else
                {
                    return 0;
                }

                DbCommand comm = dalSeniorBooking.GetUpdateCommand(aConn, wheres, aValueColumn);
                dalSeniorBooking.SetParameter(comm, aValueColumn, aValue);
                return dalSeniorBooking.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Sets one column to aValue on the single row whose key equals aIndex, and returns the
        /// affected count, or -1 on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, long aIndex, object aValue, String aValueColumn)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();

                SqlWhere where = dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aIndex);
                wheres.Add(where);

                DbCommand comm = dalSeniorBooking.GetUpdateCommand(aConn, wheres, aValueColumn);
                dalSeniorBooking.SetParameter(comm, aValueColumn, aValue);
                return dalSeniorBooking.ExecuteNonQuery(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
            finally
            {
            }
        }
        #endregion

        #region GetByIndex

        /// <summary>
        /// Selects the row whose key equals aUUID, filling only the columns in aColumns. It returns
        /// null when no row matches or any exception occurs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorBooking GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> wheres = new List<SqlWhere>();

                SqlWhere where = dalSeniorBooking.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), aUUID);
                wheres.Add(where);

                List<MSeniorBooking> result = new List<MSeniorBooking>();
                DbCommand comm = dalSeniorBooking.GetSelectCommand(aConn, wheres, null, null, aColumns);
                using (DbDataReader reader = dalSeniorBooking.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorBooking vModel = new MSeniorBooking();
                            ReaderToModel(reader, vModel, aColumns);
                            result.Add(vModel);
                            // The break keeps only the first row read, so the method yields at
                            // most one model even if the condition matched more.
                            break;
                        }
                    }
                }

                if (result.Count == 0)
                    return null;

                return result[0];
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
            finally
            {
            }
        }
        #endregion

        #region GetCount

        /// <summary>
        /// Selects a single count expression for the rows matching aWheres and converts the scalar
        /// with MyConvert.ToInt. An exception also returns 0, so a failure looks the same as an
        /// empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                DbCommand comm = dalSeniorBooking.GetSelectCommand
                                    (
                                        aConn, aWheres, null, null,

                                        new SqlColumn()//1.3.字段
                                        {
                                            ColumnName = lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(188402)
                                        }
                                    );
                object objResult = dalSeniorBooking.ExecuteScalar(comm);
                return MyConvert.ToInt(objResult);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return 0;
            }
            finally
            {
            }
        }
        #endregion

        #region GetList

        /// <summary>
        /// Reads every matching row into a new model filled only with aColumns. It returns an empty
        /// list when nothing matches or the reader is null, but null on an exception, so callers
        /// must handle both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBooking> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBooking> result = new List<MSeniorBooking>();
                DbCommand comm = dalSeniorBooking.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = dalSeniorBooking.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            MSeniorBooking vModel = new MSeniorBooking();
                            ReaderToModel(reader, vModel, aColumns);
                            result.Add(vModel);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
            finally
            {
            }
        }
        #endregion

        #region GetScalar

        /// <summary>
        /// Returns the first column of the first row of the select, as ExecuteScalar does, or null
        /// on any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = dalSeniorBooking.GetSelectCommand
                                    (
                                        aConn, aWheres, aSorts, aGroups, aColumns
                                    );
                return dalSeniorBooking.ExecuteScalar(comm);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
            finally
            {
            }
        }
        #endregion

        #region GetDataReader

        /// <summary>
        /// Hands the open reader to aCallback. The reader is disposed as soon as the callback
        /// returns, so the callback must finish reading before it returns. Exceptions thrown by the
        /// callback are caught and logged like those of the query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DbCommand comm = dalSeniorBooking.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (DbDataReader reader = dalSeniorBooking.ExecuteReader(comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
            }
        }
        #endregion

        #region GetDataReader

        /// <summary>
        /// 绑定方法
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            // Same as the overload above, but runs a command the caller already built. The reader
            // is disposed after the callback returns, and a null reader means the callback is
            // never called.
            try
            {
                using (DbDataReader reader = dalSeniorBooking.ExecuteReader(_Comm))
                {
                    if (reader != null)
                    {
                        aCallback.Invoke(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
            }
        }
        #endregion

        #endregion
    }
}
