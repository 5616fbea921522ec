using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using System;
using System.Collections.Generic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using Privonex.qh360api.Model;
using Editor.Domain.Config;
using Editor.BLL.Validate;
using System.Threading.Tasks;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using App.Logging;
using MFenwuInfo = Privonex.qh360api.Model.MFenwuInfo;
using static RuntimeStrResult;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {

    

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean NeedRepeat(List<String> aColumns)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MWindows aSource)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MWindows aItem)
        {
            List<ValidResult> mResult = new List<ValidResult>();
            try
            {
                // When the global ignore-validate setting is 1, validation is skipped entirely and
                // an empty list is returned, as if there were no errors.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return mResult;
                }
                // Null items and items tagged for deletion are not validated and produce no
                // results.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return mResult;
                }

                ValidResult mR = WindowsValidate.Validate(aKey, aItem);
                if (mR != null && mR.IsError)
                {
                    mR.UUID = aItem.UUID;
                    mR.ColumnName = GetRuntimeStrResult(134461405);
                    // The list is local to this call, so the lock only guards this single Add.
                    lock (mResult)
                    {
                        mResult.Add(mR);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, and the results gathered so far are
                // returned. A failed validation therefore looks the same as a pass.
                LogContext.GetLogger().Print.Error(e);
            }
            return mResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<Int64> aParentUuids)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<Int64> aParentUuids)
        {
         
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // Each parent UUID is rechecked on its own parallel worker using the shared
                // connection. An error for one UUID is logged inside ConflictValid_ and does not
                // stop the others.
#if WINDOWS_SQLMAKER
                Parallel.ForEach(aParentUuids, item =>
                {
                    ConflictValid_(aConn, item);
                });
#endif
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
        /// <summary>
        /// Rewrites the six conflict columns of a single row, matched by UUID, with values built by
        /// MWindows.ConflictValid.
        /// </summary>
        // ConflictValid_ writes the conflict columns MWindows.Cn_TitleConflict ... Cn_ConflictErrorTypeDesc (none in
        // JW_Windows) through SqlMaker/SqlUpdate/Fission_SQLite: another product's, out of the build.
#if WINDOWS_SQLMAKER
        private static void ConflictValid_(DbConnection aConn, Int64 aParentUUid)
        {
            try
            {
                SqlWhere mSqls = new SqlWhere();
                mSqls.And(MWindows.C_UUID, aParentUUid);
                List<string> mCol = new List<string>();
                mCol.Add(MWindows.Cn_TitleConflict);
                mCol.Add(MWindows.Cn_UrlConflict);
                mCol.Add(MWindows.Cn_DescriptionConflict);
                mCol.Add(MWindows.Cn_ImageConflict);
                mCol.Add(MWindows.Cn_IconConflict);
                mCol.Add(MWindows.Cn_ConflictErrorTypeDesc);
                SqlUpdate sqlupdate = new SqlUpdate(Fission_SQLite.SQlite.Windows, SqlMaker.GetUpdateColumnValues(MWindows.Cn_TitleConflict),
                    SqlMaker.GetUpdateColumnValues(MWindows.Cn_UrlConflict),
                    SqlMaker.GetUpdateColumnValues(MWindows.Cn_DescriptionConflict),
                    SqlMaker.GetUpdateColumnValues(MWindows.Cn_ImageConflict),
                    SqlMaker.GetUpdateColumnValues(MWindows.Cn_IconConflict),
                    SqlMaker.GetUpdateColumnValues(MWindows.Cn_ConflictErrorTypeDesc)); 
                sqlupdate.UpdateWHERE.Add(mSqls);

                SqlValue mValues = new SqlValue();
                // The parameter index starts at 1 and is passed by reference so that
                // MWindows.ConflictValid can number its bound values in order.
                Int32 i = 1;
                MWindows.ConflictValid(ref i, mValues, aParentUUid);
                sqlupdate.UpdateColumnValues.Add(mValues);
                sqlupdate.ExecuteNonQuery(aConn);
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }
#endif


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<Int64> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // The ids are split into chunks using EditorConfig.TaskCount, and each chunk is
                // rechecked for conflicts in parallel.
                List<List<Int64>> mParentss = TaskSplitHelper<Int64>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount);
#if WINDOWS_SQLMAKER
                // WindowsMethod.ConflictValidNew: another product's helper, no part holds it.
                Parallel.ForEach(mParentss, item =>
                {
                    WindowsMethod.ConflictValidNew(aConn, item);
                });
#endif
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Maps up to four API items, in order, onto slots 1–4. Items beyond the fourth are
        /// ignored, and missing slots stay at their defaults. A null or empty list gives an empty
        /// record, not null. Returns null only if an exception is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MWindows ConvertToDBModel(List<MFenwuInfo.fengwuWindowsItem> aValue)
        {
            try
            {
                MWindows mResult = new MWindows();
                if (aValue != null && aValue.Count > 0)
                {
                    if (aValue.Count > 0)
                    {
                        MFenwuInfo.fengwuWindowsItem m1 = aValue[0];
                        mResult.Title1 = m1.title;
                        mResult.Description1 = m1.description;
                        mResult.Url1 = m1.url;
                        mResult.Image1 = m1.image;
                    }
                    if (aValue.Count > 1)
                    {
                        MFenwuInfo.fengwuWindowsItem m1 = aValue[1];
                        mResult.Title2 = m1.title;
                        mResult.Description2 = m1.description;
                        mResult.Url2 = m1.url;
                        mResult.Image2 = m1.image;
                    }
                    if (aValue.Count > 2)
                    {
                        MFenwuInfo.fengwuWindowsItem m1 = aValue[2];
                        mResult.Title3 = m1.title;
                        mResult.Description3 = m1.description;
                        mResult.Url3 = m1.url;
                        mResult.Image3 = m1.image;
                    }
                    if (aValue.Count > 3)
                    {
                        MFenwuInfo.fengwuWindowsItem m1 = aValue[3];
                        mResult.Title4 = m1.title;
                        mResult.Description4 = m1.description;
                        mResult.Url4 = m1.url;
                        mResult.Image4 = m1.image;
                    }
                }
                return mResult;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(GetRuntimeStrResult(550490142), e);
                return null;
            }
        }

        /// <summary>
        /// Always produces exactly four API items, one per slot, including empty slots. As a side
        /// effect it appends a ModfColumn to aValue.Modfs for each description, title or URL that
        /// differs from its Bak copy, so calling it twice records the changes twice. Image changes
        /// are not recorded. Returns null if aValue is null or anything throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MFenwuInfo.fengwuWindowsItem> ConvertToAPIModel(MWindows aValue)
        {
            try
            {
                List<MFenwuInfo.fengwuWindowsItem> mResult = new List<MFenwuInfo.fengwuWindowsItem>();
                MFenwuInfo.fengwuWindowsItem mT1 = new MFenwuInfo.fengwuWindowsItem();
                mT1.description = aValue.Description1;
                mT1.image = aValue.Image1;
                mT1.title = aValue.Title1;
                mT1.url = aValue.Url1;
                mResult.Add(mT1);

                if (aValue.Description1 != aValue.Description1Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Description1Bak, ColumnAfter = aValue.Description1, Column = GetRuntimeStrResult(543146145) });
                }
                if (aValue.Title1 != aValue.Title1Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Title1Bak, ColumnAfter = aValue.Title1, Column = GetRuntimeStrResult(543146154) });
                }
                if (aValue.Url1Bak != aValue.Url1)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url1Bak, ColumnAfter = aValue.Url1, Column = GetRuntimeStrResult(543147030) });
                }

                MFenwuInfo.fengwuWindowsItem mT2 = new MFenwuInfo.fengwuWindowsItem();
                mT2.description = aValue.Description2;
                mT2.image = aValue.Image2;
                mT2.title = aValue.Title2;
                mT2.url = aValue.Url2;
                mResult.Add(mT2);

                if (aValue.Description2 != aValue.Description2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Description2Bak, ColumnAfter = aValue.Description2, Column = GetRuntimeStrResult(543144561) });
                }
                if (aValue.Title2 != aValue.Title2Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Title2Bak, ColumnAfter = aValue.Title2, Column = GetRuntimeStrResult(543144569) });
                }
                if (aValue.Url2Bak != aValue.Url2)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url2Bak, ColumnAfter = aValue.Url2, Column = GetRuntimeStrResult(543145444) });
                }

                MFenwuInfo.fengwuWindowsItem mT3 = new MFenwuInfo.fengwuWindowsItem();
                mT3.description = aValue.Description3;
                mT3.image = aValue.Image3;
                mT3.title = aValue.Title3;
                mT3.url = aValue.Url3;
                mResult.Add(mT3);

                if (aValue.Description3 != aValue.Description3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Description3Bak, ColumnAfter = aValue.Description3, Column = GetRuntimeStrResult(543147439) });
                }
                if (aValue.Title3 != aValue.Title3Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Title3Bak, ColumnAfter = aValue.Title3, Column = GetRuntimeStrResult(543147447) });
                }
                if (aValue.Url3Bak != aValue.Url3)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url3Bak, ColumnAfter = aValue.Url3, Column = GetRuntimeStrResult(543148322) });
                }

                MFenwuInfo.fengwuWindowsItem mT4 = new MFenwuInfo.fengwuWindowsItem();
                mT4.description = aValue.Description4;
                mT4.image = aValue.Image4;
                mT4.title = aValue.Title4;
                mT4.url = aValue.Url4;
                mResult.Add(mT4);

                if (aValue.Description4 != aValue.Description4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Description4Bak, ColumnAfter = aValue.Description4, Column = GetRuntimeStrResult(543148350) });
                }
                if (aValue.Title4 != aValue.Title4Bak)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Title4Bak, ColumnAfter = aValue.Title4, Column = GetRuntimeStrResult(543148357) });
                }
                if (aValue.Url4Bak != aValue.Url4)
                {
                    aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url4Bak, ColumnAfter = aValue.Url4, Column = GetRuntimeStrResult(543149232) });
                }
                return mResult;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(GetRuntimeStrResult(543145685), e);
                return null;
            }
        }
        // The batch edits below (EditPause, EditDefault, EditDelete4, AddTrackPara) are written on another product's
        // framework and columns: SqlQuery/SqlMaker/Fission_SQLite builders, W_Program/ProgressBarHelper, MWindows.C_*
        // columns (C_Patentid, C_ParentUUID, C_Lstmdy, C_DefaultTag) that JW_Windows does not have: out of the build.
        // This product's workers of these jobs are BWindows.Other's TaskExecute1 (填充), TaskExecute2 (清空) and
        // TaskExecute3 (AddTrackPara's, which BWindows.TrackEntry's AddTrackPara runs with the values set up below).
#if WINDOWS_SQLMAKER
        #region 编辑专用
        /// <summary>
        /// 编辑 - 暂停推广维护数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean EditPause(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, EPause aData)
        {
            // The transaction is opened before the try block. The early cancel return below
            // therefore leaves it to ReleaseWriter in the finally block, which rolls it back.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }
            
                #region SQLBuilder
                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn(){ ColumnName = MWindows.C_UUID , TableName =  MWindows.TableName },
                    new SqlColumn(){ ColumnName = MWindows.C_Patentid , TableName = MWindows.TableName },
                    new SqlColumn(){ ColumnName = MWindows.C_ParentUUID , TableName = MWindows.TableName },
                };
                string[] _UpdateColumns = new string[]
                {
                    MWindows.C_Pause,
                    MWindows.C_ParentUUID,
                    MWindows.C_Lstmdy
                };
 
                #endregion
                DateTime _UpdateTime = DateTime.Now;
                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                // Each chunk of selected UUIDs is handled on its own parallel worker, but every
                // worker shares one connection and one transaction, so all chunks commit or roll
                // back together. _TaskResult ends up holding whichever worker wrote last.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), mListSelectedUuids =>
                {
                    _TaskResult = EditPause_(aComm, _DBHelper, _TreeStatus, mListSelectedUuids, aData,
                             ref _SelectColumns,
                             ref _UpdateColumns,
                             _UpdateTime,
                             _TaskTotalCount,
                             ref _TaskCurrentCount);
                });

                // A cancel seen after the loop still rolls back everything the workers already
                // wrote. The tree status is committed only after the database commit succeeds.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel taken
                // before any work is done.
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 编辑 - 暂停推广
        /// ,获取数据,检查,审计录入
        /// </summary>
        private static Boolean EditPause_(
            TaskCommand aComm,
            DBHelper _DBHelper,
            TreeEditStatusFactory _Tree,
            List<Int64> aSelectedUuid,
            EPause aData,
            ref SqlColumn[] _SelectColumns,
            ref string[] _UpdateColumns,
            DateTime _UpdateTime, Int32 _TaskTotalCount, ref Int32 _TaskCurrentCount)
        {

            #region 编辑 - UUID
            List<EditPause_Temp> records = new List<EditPause_Temp>();
            using (SqlQuery mqw = new SqlQuery(_DBHelper.Conn))
            {
                mqw.SqlBuilder = BWindows.SelectBack(aSelectedUuid, _SelectColumns);
                mqw.ExecuteQuery();
                while (mqw.Read())
                {
                    // Returning false on cancel only stops this chunk. The caller then rolls back
                    // the whole transaction.
                    if (aComm.IsCancel)
                    {
                        return false;
                    }
                    // _TaskCurrentCount is shared by reference across the parallel workers and is
                    // incremented without a lock. The count is only used to throttle progress
                    // reports. Read rows map to the 20–40 band of the progress bar, so with 100
                    // selected and 50 counted it shows 50/100*20+20 = 30.
                    if ((++_TaskCurrentCount) % W_Program.ProgressCount == 0 && _TaskTotalCount > 0)
                    {
                        ProgressBarHelper.RunningReflush(GetRuntimeStrResult(184573597), _TaskCurrentCount / (Double)_TaskTotalCount * 20 + 20);
                    }
                    EditPause_Temp temp = new EditPause_Temp();
                    // The 64-bit column values are narrowed to Int32 here. Values beyond the Int32
                    // range wrap around instead of throwing, unless the build enables checked
                    // arithmetic.
                    temp.UUID = (int)mqw.GetInt64(0);
                    temp.Patentid = (int)mqw.GetInt64(1);
                    temp.PUUID = (int)mqw.GetInt64(2);
                    records.Add(temp);
                }
            }
            #endregion

            #region 下边是更新这一块的代码
            using (SQLiteCommand UpdateDB_Command = _DBHelper.CreateCommand())
            {
                UpdateDB_Command.Transaction = _DBHelper.Transaction as SQLiteTransaction;
                UpdateDB_Command.CommandText = Fission_SQLite.SQlite.Windows.Update(_UpdateColumns);

                foreach (EditPause_Temp item in records)
                {
                    // The same counter keeps rising through the update pass and maps to the 40–80
                    // band. Because it was not reset after the read pass, it can already be past
                    // the total when this loop starts.
                    if ((++_TaskCurrentCount) % W_Program.ProgressCount == 0 && _TaskTotalCount > 0)
                    {
                        ProgressBarHelper.RunningReflush(GetRuntimeStrResult(184574434), _TaskCurrentCount / (Double)_TaskTotalCount * 40 + 40);
                    }
                    // One prepared command is reused for every row, so parameters from the
                    // previous row are cleared before the new ones are bound.
                    UpdateDB_Command.CleanParameters();
                    
                    // The parent UUID is written back with the value just read, so this column
                    // does not change. The pause value and the modification time are what actually
                    // change.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Pause, aData);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_ParentUUID, item.PUUID);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Lstmdy, _UpdateTime);
                    // The UUID is bound last, after the SET columns. It is the key the generated
                    // update matches on.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_UUID, item.UUID);
                    UpdateDB_Command.ExecuteNonQuery();
                }
                UpdateDB_Command.CleanParameters();
            }
            #endregion

            return true;
        }
        #endregion
        #region 编辑默认关键词/标题
        /// <summary>
        /// 设置默认词维护 - 赋值
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean EditDefault(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid, String aData, String aColumn)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _Tree = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region SQLBuilder
                List<String> _UpdateColumns = new List<string>()
                {
                    aColumn,
                    MWindows.C_ParentUUID,
                    MWindows.C_DefaultTag,
                    MWindows.C_Lstmdy
                };
                #endregion

                DateTime _UpdateTime = DateTime.Now;
                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), mListSelectedUuids =>
                {
                    // This flag is cleared while a chunk runs and set again when it finishes. With
                    // several chunks running in parallel, the flag can read true while other
                    // chunks are still writing.
                    aComm.IsCancel01ToRefurbishTree = false;
                    _TaskResult = EditDefault_(aComm, aKey, _DBHelper, _Tree,
                          mListSelectedUuids,
                          aData, aColumn,
                          ref _UpdateColumns,
                          _UpdateTime,
                          _TaskTotalCount,
                          ref _TaskCurrentCount);
                    aComm.IsCancel01ToRefurbishTree = true;
                });

                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _Tree.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 设置默认词维护行业
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean EditDefault_(
            TaskCommand aComm, DBKey aKey,
            DBHelper _DBHelper,
            TreeEditStatusFactory _Tree,
            List<Int64> aSelectedUuid,
            String aData,
            String aColumn,
            ref List<String> _UpdateColumns,
            DateTime _UpdateTime, Int32 _TaskTotalCount, ref Int32 _TaskCurrentCount)
        {
            #region 更新 - 数据
            using (SQLiteCommand UpdateDB_Command = _DBHelper.CreateCommand())
            {
                UpdateDB_Command.Transaction = _DBHelper.Transaction as SQLiteTransaction;
                UpdateDB_Command.CommandText = _UpdateColumns.GetUpdateSql(MWindows.TableName);

                foreach (Int64 item in aSelectedUuid)
                {
                    if ((++_TaskCurrentCount) % W_Program.ProgressCount == 0 && _TaskTotalCount > 0)
                    {
                        ProgressBarHelper.RunningReflush(GetRuntimeStrResult(184574434), _TaskCurrentCount / (Double)_TaskTotalCount * 40 + 40);
                    }
                    UpdateDB_Command.CleanParameters();
                    // aColumn is both the updated column and the parameter name. It must be a real
                    // column of the table, because it comes into the generated SQL text and is not
                    // bound as a value.
                    UpdateDB_Command.Parameters.AddWithValue(aColumn, aData);
                    // The selected UUID itself is written as the parent UUID. This assumes the
                    // caller passes the parent-level UUID for each row.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_ParentUUID, item);
                    // Marking the row's default tag as New flags it for the conflict re-check that
                    // UpdateDefaultTag runs after the updates.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_DefaultTag, ETag.New);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Lstmdy, _UpdateTime);

                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_UUID, item);
                    UpdateDB_Command.ExecuteNonQuery();
 
                }
                UpdateDB_Command.CleanParameters();
            }
            #endregion
            #region 更新 - 标签

            // Conflict flags are recomputed on the same connection after this chunk's writes, so
            // the check sees the uncommitted values. UpdateDefaultTag splits the list again and
            // runs further parallel workers.
            UpdateDefaultTag(_DBHelper.Conn, aSelectedUuid);
            #endregion

            return true;
        }

        #endregion
        #region 编辑清除删除数据
        /// <summary>
        /// 编辑 - 清除标签 - 取消数据的删除
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean EditDelete4(TaskCommand aComm, DBKey aKey, List<Int64> aSelectedUuid)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _Tree = new TreeEditStatusFactory(aKey);
            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                #region SQLBuilder


                List<String> _UpdateColumns = new List<string>()
                {
                    MWindows.C_UrlConflict,
                    MWindows.C_ConflictErrorTypeDesc,
                    MWindows.C_Tag,
                    MWindows.C_Url4,//赋值成默认配置的值
                    MWindows.C_ParentUUID,
                    MWindows.C_DefaultTag,
                    MWindows.C_Lstmdy
                };

                #endregion

                DateTime _UpdateTime = DateTime.Now;

                Int32 _TaskTotalCount = aSelectedUuid.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), mListSelectedUuids =>
                {
                    _TaskResult = EditDelete4_(aComm, aKey, _DBHelper, _Tree, mListSelectedUuids,
                        ref _UpdateColumns,
                        _UpdateTime,
                        _TaskTotalCount,
                        ref _TaskCurrentCount);
                   
                });
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }


                _DBHelper.Commit();
                _Tree.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 编辑 - 清除标签 - 取消数据的删除
        /// ,获取数据,检查,审计录入
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean EditDelete4_(
            TaskCommand aComm,
            DBKey aKey ,
            DBHelper _DBHelper,
            TreeEditStatusFactory _Tree,
            List<Int64> aSelectedUuid,
            ref List<String> _UpdateColumns,
            DateTime _UpdateTime, Int32 _TaskTotalCount, ref Int32 _TaskCurrentCount)
        {   

            #region 更新 - UUID
            using (SQLiteCommand UpdateDB_Command = _DBHelper.CreateCommand())
            {
                UpdateDB_Command.Transaction = _DBHelper.Transaction as SQLiteTransaction;
                UpdateDB_Command.CommandText = _UpdateColumns.GetUpdateSql(MWindows.TableName);


                // The default value is looked up once per chunk, not once per row. It comes from
                // the dictionary version stored on the key, and it is written into the Url4
                // column.
                String _DefaultTitle =
                      DictionariesFactory.GetValueObject(aKey, DicItemConfig.DefaultWindowsTitle, aKey.DicVersion).Value;

                foreach (Int64 item in aSelectedUuid)
                {
                    if ((++_TaskCurrentCount) % W_Program.ProgressCount == 0 && _TaskTotalCount > 0)
                    {
                        ProgressBarHelper.RunningReflush(GetRuntimeStrResult(184574434), _TaskCurrentCount / (Double)_TaskTotalCount * 40 + 40);
                    }
                    UpdateDB_Command.CleanParameters();
                    // Undoing a delete clears the Tag column along with the URL conflict and the
                    // conflict description, so the row is no longer treated as deleted. ToValid
                    // skips only rows whose Tag is Delete.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_UrlConflict, String.Empty);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_ConflictErrorTypeDesc, String.Empty);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Tag, String.Empty);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Url4, _DefaultTitle);

                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_ParentUUID, item);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_DefaultTag, ETag.New);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Lstmdy, _UpdateTime);

                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_UUID, item);
                    UpdateDB_Command.ExecuteNonQuery();

                }
                UpdateDB_Command.CleanParameters();
            }
            #endregion
            #region 更新 - 标签

            UpdateDefaultTag(_DBHelper.Conn, aSelectedUuid);
            #endregion

            return true;
        }
        #endregion
        #region 编辑追踪
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean AddTrackPara(TaskCommand aCommand, DBKey aKey, List<Int64> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }

                string[] _UpdateColumn = new string[]
                {
                     MWindows.C_Url1,MWindows.C_Url2,MWindows.C_Url3,MWindows.C_Url4,
                     MWindows.C_ParentUUID, MWindows.C_DefaultTag, MWindows.C_Lstmdy
                };
                List<string> _ValidColumns = new List<string>()
                {
                    MWindows.C_Url1,MWindows.C_Url2,MWindows.C_Url3,MWindows.C_Url4
                };
                // Only the first allowed domain is taken. An empty domain list throws here, and
                // the outer catch then rolls back and returns false.
                String _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                String _MobileDefaultUrl = AllowDomainFactory.GetMobileAllowDomain(aKey)[0];
                // Both tracking parameter strings are formatted once from the key and the device
                // type and passed to every worker.
                String _PCPara = String.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, User_P.IndustryType.PC);
                String _MPara = String.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, User_P.IndustryType.Mobile);
                DateTime _UpdateTime = DateTime.Now;

                Int32 _TaskTotalCount = aUUIDs.Count;
                Int32 _TaskCurrentCount = 0;
                Boolean _TaskResult = true;
                // Unlike the other bulk edits, this one caps parallelism at 8 chunk workers at a
                // time.
                Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() {MaxDegreeOfParallelism = 8 }, mListUUIDs =>
                  {
                      _TaskResult = AddTrackPara_(aCommand, _TreeStatus, _DBHelper,
                         mListUUIDs,
                         ref _UpdateColumn,
                         ref _ValidColumns,
                         _DefaultUrl,
                         _MobileDefaultUrl,
                         _PCPara,
                         _MPara,
                         _UpdateTime,
                         _TaskTotalCount,
                         ref _TaskCurrentCount);        
                  });

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(GetRuntimeStrResult(184582948), e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean AddTrackPara_(TaskCommand aCommand,
            TreeEditStatusFactory _TreeStatus,
            DBHelper _DBHelper,
            List<Int64> aSelectedUuid,
            ref string[] _UpdateColumn,
            ref List<String> _ValidColumns,
            String _DefaultUrl,
            String _MobileDefaultUrl,
            String _PCPara,
            String _MPara,
            DateTime _UpdateTime,
            Int32 _TaskTotalCount, ref Int32 _TaskCurrentCount)
        {
            


            #region 更新 - UUID
            using (SQLiteCommand UpdateDB_Command = _DBHelper.CreateCommand())
            {
                UpdateDB_Command.Transaction = _DBHelper.Transaction as SQLiteTransaction;
                UpdateDB_Command.CommandText = _UpdateColumn.GetUpdateSql(MWindows.TableName);
                foreach (Int64 item in aSelectedUuid)
                {
                    if ((++_TaskCurrentCount) % W_Program.ProgressCount == 0 && _TaskTotalCount > 0)
                    {
                        ProgressBarHelper.RunningReflush(GetRuntimeStrResult(184583562), _TaskCurrentCount / (Double)_TaskTotalCount * 40 + 40);
                    }
                    UpdateDB_Command.CleanParameters();

                    // All four link URLs are set to empty strings for every selected row. The
                    // parameters prepared above for domains and tracking are passed in but not
                    // used in this update.
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Url1, "");
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Url2, "");
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Url3, "");
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Url4, "");

                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_ParentUUID, item);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_DefaultTag, ETag.New);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_Lstmdy, _UpdateTime);
                    UpdateDB_Command.Parameters.AddWithValue(MWindows.C_UUID, item);
                    UpdateDB_Command.ExecuteNonQuery();

                }
                UpdateDB_Command.CleanParameters();
            }
            #endregion

            #region 更新 - 标签
           
            UpdateDefaultTag(_DBHelper.Conn, aSelectedUuid);
            #endregion
            return true;
        }
        #endregion 编辑追踪
#endif
    }

#if WINDOWS_SQLMAKER
    /// <summary>
    /// This row holds narrowed Int32 copies of the three id columns read in the pause select.
    /// Patentid is read but is not used in the update.
    /// </summary>
    class EditPause_Temp
    {
        public Int32 UUID { set; get; }
        public Int32 Patentid { set; get; }
        public Int32 PUUID { set; get; }
    }
#endif
}
