/*
 * Runs batch edits over JW_SeniorNavigationSupremacy rows: promoting tags, setting the pause
 * state, changing one field, validating, filling a default show URL and rewriting TargetUrl1. Each
 * public method reads the task's add and remove key lists from the TreeEditStatusFactory and stops
 * early when there is nothing to add. It then hands a column set and a per-task callback to one of
 * the Base_* runners. Every callback follows the same path: select the rows whose UUID matches
 * taskUuid, turn each row into an MSeniorNavigationSupremacy, change it, and write it back through
 * a reused update command. After each write it may run the default-tag command, records the row's
 * GroupUUID in the tree status and advances the progress counter. Exceptions are logged and end
 * the callback, and cancellation is checked before the query and before each row.
 */
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Editor.DalSQLite.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using iBoxDB.LocalServer.Replication;
using Editor.DalInterface.Basic;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using static Privonex.MainSDK.V2.XhTool.JwRelevant;
using Privonex.MainSDK.V2.XhTool;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词 索引 - JW_SeniorNavigationSupremacy
    /// </summary>
    public partial class BSeniorNavigationSupremacy
    {
        #region 相关链接基础方法重构 - Tag:SETag

        #region 添加标签任务 - AddTagTask
        /// <summary>
        /// 添加标签任务 - AddTagTask
        /// </summary>
        /// <param name="aDbKey">DBKey</param>
        /// <param name="aComm">Command</param>
        /// <param name="fTreeEditStatus">TreeEditStatusFactory</param>
        public static void AddTagTask( DBKey aDbKey, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // Both lists come out of the factory in one call. Only aAddKey decides whether any
            // work runs, and aRemoveKey is passed on to the runner unchecked.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            // A null or empty add list means there are no tasks to run, so Base_AddTagTask is
            // never called and no progress is reported.
            if (aAddKey == null || aAddKey.Count == 0) return;

            // The column array names what the runner prepares for the update: here Tag and
            // LastUpdateTime. The runner calls the lambda with a connection helper, the tree
            // status, the select and update column sets, the shared time stamp, the progress
            // counters and the UUID of the task being processed.
            Base_AddTagTask(fTreeEditStatus, aDbKey, 0, new string[] { nameof(JW_SeniorNavigationSupremacy.Tag), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime) }
                            , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                            {
                                // Everything in the callback sits inside this try, so a failing
                                // query, a failed model mapping or a failed update is logged below
                                // instead of reaching Base_AddTagTask.
                                try
                                {
                                    // If an earlier step has already failed or the user has
                                    // cancelled, the callback returns before it opens any command.
                                    if (!vTaskResult) return;
                                    if (_comm.IsCancel) return;

                                    // The filter list holds at most one condition, a UUID match
                                    // against taskUuid. If GetWhereContain returns null, the list
                                    // stays empty and the select is built without that condition.
                                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                                    SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                    if (_Where2 != null) _Wheres.Add(_Where2);

                                    // The select, update and default-tag commands are built once
                                    // per callback and reused for every row; only their parameters
                                    // change inside the loop. The using blocks dispose the reader
                                    // first and the select command last.
                                    using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                    using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                    using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                    using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader ends the callback without an error and
                                        // without any progress report for this task.
                                        if (_Reader == null) return;

                                        while (_Reader.Read())
                                        {
                                            // These checks run again for every row, so a cancel
                                            // stops between two rows. Rows already written stay
                                            // written, and the rest are left unchanged.
                                            if (!vTaskResult) return;
                                            if (_comm.IsCancel) return;

                                            // A new model is used for each row, so no value
                                            // carries over from the previous row. ReaderToModel
                                            // fills only the properties named in vSelectColumns.
                                            MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                            ReaderToModel(_Reader, aModel, vSelectColumns);

                                            // Only Grey is promoted to Orange; a row that already
                                            // has any other tag keeps it.
                                            if (aModel.Tag == ETagType.Grey)
                                                aModel.Tag = ETagType.Orange;

                                            // Every row touched in one run gets the same
                                            // vUpdateTime supplied by the runner, not the time of
                                            // its own write.
                                            aModel.LastUpdateTime = vUpdateTime;

                                            // The UUID is bound first as the row key, then the
                                            // update columns are bound from the model, and the
                                            // command runs once for this single row.
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                            _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs for the same UUID,
                                            // after the row update, only when
                                            // EditorConfig.IgnoreTagCheck is 0. Any other value
                                            // skips it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                            }

                                            // The row's GroupUUID is recorded under the
                                            // SeniorNavigationSupremacy data type in the tree
                                            // status shared through the runner.
                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);


                                            // Progress advances by one per written row, and the
                                            // new count is reported against vTaskTotalCount.
                                            MyTools.CountIncrement(ref vTaskCurrentCount);
                                            _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The exception is printed through the JwRelevant service and
                                    // the callback's vTaskResult is set to false. The remaining
                                    // rows of this task are not processed.
                                    DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                    vTaskResult = false;
                                }
                            }
                           , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);

        }
        #endregion


        #region 添加标签任务 - AddTagTask
        /// <summary>
        /// 添加标签任务
        /// 1.标签-橙色 - Tag = 2
        /// </summary>
        /// <returns></returns>
        public static void AddTagTask(DBKey aDbKey, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // This overload takes no TimeFilter or KeywordFilter. Apart from that it runs the same
            // Grey-to-Orange promotion as the overload above.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            // Without any add keys there is nothing to tag, so the method returns before any
            // database work.
            if (aAddKey == null || aAddKey.Count == 0)
                return;

            // The same two columns, Tag and LastUpdateTime, are handed to Base_AddTagTask. The
            // trailing arguments at the end of the call stop after aRemoveKey.
            Base_AddTagTask(fTreeEditStatus, aDbKey, 0, new string[] { nameof(JW_SeniorNavigationSupremacy.Tag), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime) }
                            , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                            {
                                // Any exception in the query or the row loop is caught below,
                                // logged and turned into vTaskResult = false.
                                try
                                {
                                    // This check stops the callback before any command is prepared
                                    // when the task has already failed or been cancelled.
                                    if (!vTaskResult) return;
                                    if (_comm.IsCancel) return;

                                    // The rows are selected by a UUID condition built from
                                    // taskUuid. A null condition leaves the where list empty.
                                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                                    SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                    if (_Where2 != null) _Wheres.Add(_Where2);

                                    // The three commands are prepared once and reused for every
                                    // row read below; each row only rebinds parameters.
                                    using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                    using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                    using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                    using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader ends this task silently and reports no
                                        // progress.
                                        if (_Reader == null) return;

                                        while (_Reader.Read())
                                        {
                                            // Failure and cancel are re-checked for every row, so
                                            // stopping leaves the rows already written in place.
                                            if (!vTaskResult) return;
                                            if (_comm.IsCancel) return;

                                            // ReaderToModel copies only the columns named in
                                            // vSelectColumns into the new model.
                                            MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                            ReaderToModel(_Reader, aModel, vSelectColumns);

                                            // A Grey tag becomes Orange. Every other tag value is
                                            // written back as it was read.
                                            if (aModel.Tag == ETagType.Grey)
                                                aModel.Tag = ETagType.Orange;

                                            // All rows of the run share vUpdateTime as their last
                                            // update time.
                                            aModel.LastUpdateTime = vUpdateTime;

                                            // The key is bound before the column values, and then
                                            // the single-row update runs.
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                            _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs after the update, and
                                            // only while EditorConfig.IgnoreTagCheck equals 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                            }

                                            // Adding the GroupUUID tells the shared tree status
                                            // which group was touched by this row.
                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                            // Each written row advances the counter by one, and
                                            // the progress report follows right after.
                                            MyTools.CountIncrement(ref vTaskCurrentCount);
                                            _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The error is logged through the JwRelevant service, and the
                                    // task result flag is cleared.
                                    DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                    vTaskResult = false;
                                }
                            }
                           , aComm, aAddKey, aRemoveKey);

        }
        #endregion
        #endregion


        #region 暂停状态 - SetPause
        /// <summary>
        /// 设置暂停状态
        /// 1.标签-橙色 - Tag = 2
        /// </summary>
        /// <param name="aDbKey">DBKey</param>
        /// <param name="aData">暂停状态</param>
        /// <param name="aComm">Command</param>
        /// <param name="fTreeEditStatus">TreeEditStatusFactory</param>
        public static void SetPause(DBKey aDbKey, EPause aData, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // Pausing needs at least one add key; with a null or empty add list the method returns
            // at once.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            if (aAddKey == null || aAddKey.Count == 0) return;

            // Tag, Pause and LastUpdateTime are the columns given to Base_PartialModification, so
            // a pause change can also promote the tag in the same write.
            Base_PartialModification(fTreeEditStatus, aDbKey, 0, new string[] { nameof(JW_SeniorNavigationSupremacy.Tag), nameof(JW_SeniorNavigationSupremacy.Pause), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime) }
                                     , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                                     {
                                         // Exceptions from the query, the mapping or the update
                                         // are caught below and logged.
                                         try
                                         {
                                             // This early exit stops the callback before any
                                             // command is prepared when the task has failed or
                                             // been cancelled.
                                             if (!vTaskResult) return;
                                             if (_comm.IsCancel) return;

                                             // The where list holds the UUID condition for
                                             // taskUuid when GetWhereContain returns one.
                                             List<SqlWhere> _Wheres = new List<SqlWhere>();
                                             SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                             if (_Where2 != null) _Wheres.Add(_Where2);

                                             // The commands are built once per callback and reused
                                             // for every row read from the reader.
                                             using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                             using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                             using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                             using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                             {
                                                 // A null reader returns without writing anything and
                                                 // without any progress report.
                                                 if (_Reader == null) return;

                                                 while (_Reader.Read())
                                                 {
                                                     // Checked again per row, so a cancel takes effect
                                                     // between rows.
                                                     if (!vTaskResult) return;
                                                     if (_comm.IsCancel) return;

                                                     // Each row gets a fresh model filled from
                                                     // vSelectColumns.
                                                     MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                                     ReaderToModel(_Reader, aModel, vSelectColumns);

                                                     // As in the tag tasks, a Grey tag becomes Orange so
                                                     // the paused row is marked as changed.
                                                     if (aModel.Tag == ETagType.Grey)
                                                         aModel.Tag = ETagType.Orange;

                                                     // The same aData value is applied to every selected
                                                     // row, whatever Pause value the row held before.
                                                     aModel.Pause = aData;
                                                     aModel.LastUpdateTime = vUpdateTime;

                                                     // The UUID is bound as the key, the listed columns
                                                     // are bound from the model, and then the update
                                                     // runs.
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                                     _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                                     // The default-tag command runs for this UUID unless
                                                     // EditorConfig.IgnoreTagCheck is non-zero.
                                                     if (EditorConfig.IgnoreTagCheck == 0)
                                                     {
                                                         _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                         _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                                     }

                                                     // The group of the changed row is recorded in the
                                                     // shared tree status.
                                                     _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                                     // Progress counts one per written row.
                                                     MyTools.CountIncrement(ref vTaskCurrentCount);
                                                     _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                 }
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             // The failure is logged, and vTaskResult is set to
                                             // false for this callback.
                                             DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                             vTaskResult = false;
                                         }
                                     }
                         , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);
        }
        #endregion


        #region 局部修改
        /// <summary>
        /// 局部修改
        /// </summary>
        /// <param name="aDbKey">DBKey</param>
        /// <param name="aColumn">col</param>
        /// <param name="aData">data</param>
        /// <param name="aComm">Command</param>
        /// <param name="fTreeEditStatus">TreeEditStatusFactory</param>
        public static void PartialModification(DBKey aDbKey, String aColumn, String aData, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // A null or empty add list ends the method before the runner is called.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            if (aAddKey == null || aAddKey.Count == 0) return;

            // The update covers only the named column and LastUpdateTime. aColumn is first mapped
            // onto this table's own column name.
            Base_PartialModification(fTreeEditStatus, aDbKey, 0, new string[] { MapPartialModificationColumn(aColumn), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime) }
                                     , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                                     {
                                         // Errors in the query or the row loop are caught below
                                         // and logged.
                                         try
                                         {
                                             // The callback returns at once if the task has failed
                                             // or been cancelled.
                                             if (!vTaskResult) return;
                                             if (_comm.IsCancel) return;

                                             // The rows are selected by their UUID match against
                                             // taskUuid.
                                             List<SqlWhere> _Wheres = new List<SqlWhere>();
                                             SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                             if (_Where2 != null) _Wheres.Add(_Where2);

                                             // The update command is prepared from vUpdateColumns,
                                             // so it writes only the mapped column and
                                             // LastUpdateTime that were passed to the runner.
                                             using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                             using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                             using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                             using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                             {
                                                 // A null reader returns quietly and reports no
                                                 // progress.
                                                 if (_Reader == null) return;

                                                 while (_Reader.Read())
                                                 {
                                                     // Cancel and failure are checked per row.
                                                     if (!vTaskResult) return;
                                                     if (_comm.IsCancel) return;

                                                     // The model starts empty, so only the selected
                                                     // columns and the value assigned below reach the
                                                     // update.
                                                     MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                                     ReaderToModel(_Reader, aModel, vSelectColumns);

                                                     // The switch uses the JW_KeywordsIndex names, so it
                                                     // matches the same inputs as
                                                     // MapPartialModificationColumn. For example, aColumn
                                                     // "FirstTitle1" sets H11 here, while the mapper has
                                                     // already put H11 into the update columns. If
                                                     // aColumn matches no case, the model keeps the value
                                                     // it read.
                                                     switch (aColumn)
                                                     {
                                                         // Keywords on the index side is stored as Title on
                                                         // this model.
                                                         case nameof(JW_KeywordsIndex.Keywords):
                                                             aModel.Title = aData;
                                                             break;
                                                         // DescText, TargetUrl and ShowUrl have the same name
                                                         // on both sides, so the mapper returns them
                                                         // unchanged through its default branch.
                                                         case nameof(JW_KeywordsIndex.DescText):
                                                             aModel.DescText = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.TargetUrl):
                                                             aModel.TargetUrl = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.ShowUrl):
                                                             aModel.ShowUrl = aData;
                                                             break;
                                                         // The three picture text fields are stored in the
                                                         // PicImgNTitle properties.
                                                         case nameof(JW_KeywordsIndex.PicImg1Text):
                                                             aModel.PicImg1Title = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.PicImg2Text):
                                                             aModel.PicImg2Title = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.PicImg3Text):
                                                             aModel.PicImg3Title = aData;
                                                             break;
                                                         // The first-level titles FirstTitle1 to FirstTitle4
                                                         // are stored in H11 to H14.
                                                         case nameof(JW_KeywordsIndex.FirstTitle1):
                                                             aModel.H11 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.FirstTitle2):
                                                             aModel.H12 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.FirstTitle3):
                                                             aModel.H13 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.FirstTitle4):
                                                             aModel.H14 = aData;
                                                             break;
                                                         // FirstKeywords1 is stored in TargetUrl1.
                                                         case nameof(JW_KeywordsIndex.FirstKeywords1):
                                                             aModel.TargetUrl1 = aData;
                                                             break;
                                                         // The second-level titles SecondTitle1 to
                                                         // SecondTitle4 are stored in H21 to H24, and
                                                         // SecondKeywords1 is stored in TargetUrl2.
                                                         case nameof(JW_KeywordsIndex.SecondTitle1):
                                                             aModel.H21 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.SecondTitle2):
                                                             aModel.H22 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.SecondTitle3):
                                                             aModel.H23 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.SecondTitle4):
                                                             aModel.H24 = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.SecondKeywords1):
                                                             aModel.TargetUrl2 = aData;
                                                             break;
                                                         // ThirdTitle1 is stored in More.
                                                         case nameof(JW_KeywordsIndex.ThirdTitle1):
                                                             aModel.More = aData;
                                                             break;
                                                         // The picture columns PicImg1 to PicImg4 are stored
                                                         // in Pic1Img to Pic4Img.
                                                         case nameof(JW_KeywordsIndex.PicImg1):
                                                             aModel.Pic1Img = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.PicImg2):
                                                             aModel.Pic2Img = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.PicImg3):
                                                             aModel.Pic3Img = aData;
                                                             break;
                                                         case nameof(JW_KeywordsIndex.PicImg4):
                                                             aModel.Pic4Img = aData;
                                                             break;
                                                     }

                                                     // This method does not change the tag. Only the
                                                     // mapped field and the time stamp are set before the
                                                     // write.
                                                     aModel.LastUpdateTime = vUpdateTime;

                                                     // The UUID is bound as the key, then the update
                                                     // column values are bound from the model, and the
                                                     // update runs.
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                                     _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                                     // The default-tag command runs for the same UUID
                                                     // only when EditorConfig.IgnoreTagCheck is 0.
                                                     if (EditorConfig.IgnoreTagCheck == 0)
                                                     {
                                                         _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                         _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                                     }

                                                     // The touched group is recorded in the tree status.
                                                     _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                                     // Progress advances by one for each row written.
                                                     MyTools.CountIncrement(ref vTaskCurrentCount);
                                                     _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                 }
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             // The exception is logged and the callback's result
                                             // flag is cleared.
                                             DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                             vTaskResult = false;
                                         }
                                     }
                         , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);
        }

        /// <summary>
        /// Maps a JW_KeywordsIndex column name to the MSeniorNavigationSupremacy property that
        /// holds the same data, for example "PicImg2" becomes "Pic2Img". Any name not listed,
        /// including DescText, TargetUrl and ShowUrl, is returned unchanged. The case list here and
        /// the switch in PartialModification must stay in step, or the value written and the column
        /// updated will not match.
        /// </summary>
        private static string MapPartialModificationColumn(string aColumn)
        {
            // A null aColumn matches no case and falls through to the default branch, so null is
            // returned as it came in.
            switch (aColumn)
            {
                case nameof(JW_KeywordsIndex.Keywords): return nameof(MSeniorNavigationSupremacy.Title);
                case nameof(JW_KeywordsIndex.PicImg1Text): return nameof(MSeniorNavigationSupremacy.PicImg1Title);
                case nameof(JW_KeywordsIndex.PicImg2Text): return nameof(MSeniorNavigationSupremacy.PicImg2Title);
                case nameof(JW_KeywordsIndex.PicImg3Text): return nameof(MSeniorNavigationSupremacy.PicImg3Title);
                case nameof(JW_KeywordsIndex.FirstTitle1): return nameof(MSeniorNavigationSupremacy.H11);
                case nameof(JW_KeywordsIndex.FirstTitle2): return nameof(MSeniorNavigationSupremacy.H12);
                case nameof(JW_KeywordsIndex.FirstTitle3): return nameof(MSeniorNavigationSupremacy.H13);
                case nameof(JW_KeywordsIndex.FirstTitle4): return nameof(MSeniorNavigationSupremacy.H14);
                case nameof(JW_KeywordsIndex.FirstKeywords1): return nameof(MSeniorNavigationSupremacy.TargetUrl1);
                case nameof(JW_KeywordsIndex.SecondTitle1): return nameof(MSeniorNavigationSupremacy.H21);
                case nameof(JW_KeywordsIndex.SecondTitle2): return nameof(MSeniorNavigationSupremacy.H22);
                case nameof(JW_KeywordsIndex.SecondTitle3): return nameof(MSeniorNavigationSupremacy.H23);
                case nameof(JW_KeywordsIndex.SecondTitle4): return nameof(MSeniorNavigationSupremacy.H24);
                case nameof(JW_KeywordsIndex.SecondKeywords1): return nameof(MSeniorNavigationSupremacy.TargetUrl2);
                case nameof(JW_KeywordsIndex.ThirdTitle1): return nameof(MSeniorNavigationSupremacy.More);
                case nameof(JW_KeywordsIndex.PicImg1): return nameof(MSeniorNavigationSupremacy.Pic1Img);
                case nameof(JW_KeywordsIndex.PicImg2): return nameof(MSeniorNavigationSupremacy.Pic2Img);
                case nameof(JW_KeywordsIndex.PicImg3): return nameof(MSeniorNavigationSupremacy.Pic3Img);
                case nameof(JW_KeywordsIndex.PicImg4): return nameof(MSeniorNavigationSupremacy.Pic4Img);
                // An unmatched name passes through as it is, so the caller gets back exactly what
                // it gave.
                default: return aColumn;
            }
        }

        #endregion

        #region 合法性

        #region 检验合法性
        /// <summary>
        /// 检验合法性
        /// </summary>
        /// <returns></returns>
        public static void ValidTagTask(DBKey aDbKey, List<string> aValidColumn, ErrorFilter errorFilter, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // The update writes LastUpdateTime, LocalStatus and Tag. Other values set on the model
            // below reach the database only through what Base_ValidTagTask puts into its own column set.
            List<string> _ValidColumns = new List<string>();
            // The same list is used both to build the update command and to bind its values,
            // instead of the runner's vUpdateColumns.
            _ValidColumns.Add(nameof(JW_SeniorNavigationSupremacy.LastUpdateTime));
            _ValidColumns.Add(nameof(JW_SeniorNavigationSupremacy.LocalStatus));
            _ValidColumns.Add(nameof(JW_SeniorNavigationSupremacy.Tag));

            // Validation runs only when the factory supplies at least one add key.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            if (aAddKey == null || aAddKey.Count == 0) return;

            // Base_ValidTagTask receives the three columns as an array. Its callback has an extra
            // groups argument, placed before the progress counters.
            Base_ValidTagTask(fTreeEditStatus, aDbKey, _ValidColumns.ToArray()
                              , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, groups, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                              {
                                  // Any exception during the query, the JSON handling or the
                                  // update is caught below.
                                  try
                                  {
                                      // The callback returns at once if the task has failed or
                                      // been cancelled.
                                      if (!vTaskResult) return;
                                      if (_comm.IsCancel) return;

                                      // The rows are selected by their UUID match against
                                      // taskUuid.
                                      List<SqlWhere> _Wheres = new List<SqlWhere>();
                                      SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                      if (_Where2 != null) _Wheres.Add(_Where2);

                                      // The update command is built from _ValidColumns, so it
                                      // always covers LastUpdateTime, LocalStatus and Tag,
                                      // whatever the runner passes as vUpdateColumns.
                                      using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                      using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, _ValidColumns.ToArray()))
                                      using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                      using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                      {
                                          // A null reader ends the callback without any progress
                                          // report.
                                          if (_Reader == null) return;

                                          while (_Reader.Read())
                                          {
                                              // Failure and cancel are checked again for each row.
                                              if (!vTaskResult) return;
                                              if (_comm.IsCancel) return;

                                              MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                              ReaderToModel(_Reader, aModel, vSelectColumns);
                                              // The stored LocalStatus JSON is parsed here only to
                                              // apply the error filter; the list is replaced by
                                              // the validation result further down.
                                              List<LocalStatusModel> _LocalStatus = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(aModel.LocalStatus);

                                              //valid

                                              switch (errorFilter)
                                              {
                                                  // onlyError skips rows whose stored status list is
                                                  // null or empty, so only rows that already carry
                                                  // entries are validated again. A skipped row still
                                                  // counts toward progress, which keeps the count in
                                                  // line with the total.
                                                  case ErrorFilter.onlyError:
                                                      if ((_LocalStatus == null || _LocalStatus.Count == 0))
                                                      {
                                                          MyTools.CountIncrement(ref vTaskCurrentCount);
                                                          _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                          continue;
                                                      }
                                                      break;
                                                  // onlyTrue does the opposite: it skips rows that
                                                  // already carry status entries and validates only
                                                  // rows with none.
                                                  case ErrorFilter.onlyTrue:
                                                      if ((_LocalStatus != null && _LocalStatus.Count != 0))
                                                      {
                                                          MyTools.CountIncrement(ref vTaskCurrentCount);
                                                          _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                          continue;
                                                      }
                                                      break;
                                                  // noFilter validates every selected row.
                                                  case ErrorFilter.noFilter:
                                                      break;
                                              }

                                              // The validator writes a new list into _LocalStatus,
                                              // replacing the one parsed from the database. It
                                              // also receives the tree status.
                                              EnumeratorOperation.LocalStatus__Keywords_Valid(_TreeStatus, aModel
                                                  , out _LocalStatus);

                                              // Validation may be slow, so failure and cancel are
                                              // checked again before this row is written.
                                              if (!vTaskResult) return;
                                              if (_comm.IsCancel) return;

                                              // A non-empty result is stored as JSON, and an empty
                                              // or null result clears LocalStatus to an empty
                                              // string. In both branches a Grey tag becomes
                                              // Orange, so validation marks the row whether or not
                                              // it found anything.
                                              if (_LocalStatus != null && _LocalStatus.Count > 0)
                                              {
                                                  aModel.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                                  if (aModel.Tag == ETagType.Grey)
                                                      aModel.Tag = ETagType.Orange;
                                              }
                                              else
                                              {
                                                  aModel.LocalStatus = String.Empty;
                                                  if (aModel.Tag == ETagType.Grey)
                                                      aModel.Tag = ETagType.Orange;
                                              }

                                              // All rows of one run share the same vUpdateTime.
                                              aModel.LastUpdateTime = vUpdateTime;

                                              // The values are bound from the model using
                                              // _ValidColumns, which is the same set the update
                                              // command was built with.
                                              _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                              _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, _ValidColumns.ToArray());
                                              _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                              // The default-tag command follows the update for
                                              // this UUID unless EditorConfig.IgnoreTagCheck is
                                              // non-zero.
                                              if (EditorConfig.IgnoreTagCheck == 0)
                                              {
                                                  _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                  _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                              }

                                              // The group of the validated row is recorded in the
                                              // tree status.
                                              _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                              // Progress advances by one for each validated row,
                                              // just as it does for rows the filter skipped.
                                              MyTools.CountIncrement(ref vTaskCurrentCount);
                                              _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                          }
                                      }
                                  }
                                  catch (Exception ex)
                                  {
                                      // The exception is logged, and the callback's result flag is
                                      // set to false.
                                      DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                      vTaskResult = false;
                                  }
                              }
                              , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);

        }
        #endregion


        #endregion

        #region 局部修改 - 批量使用默认值
        /// <summary>
        /// 局部修改 - 批量使用默认值
        /// </summary>
        /// <param name="aDbKey">DBKey</param>
        /// <param name="aDefaultUrls">默认网址</param>
        /// <param name="aComm">Command</param>
        /// <param name="fTreeEditStatus">TreeEditStatusFactory</param>
        public static void PartialModificationByDefault(DBKey aDbKey, string[] aDefaultUrls, string aPara, ErrorFilter aErrorFilter, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // Without add keys the method returns, and no default URL is assigned.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            if (aAddKey == null || aAddKey.Count == 0) return;

            // ShowUrl, LastUpdateTime and LocalStatus are handed to the runner. The callback
            // itself changes only ShowUrl, so the other columns are written back with the values
            // read for the row.
            Base_PartialModification(fTreeEditStatus, aDbKey, 0, new string[] { nameof(JW_SeniorNavigationSupremacy.ShowUrl), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime), nameof(JW_SeniorNavigationSupremacy.LocalStatus) }
                                     , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                                     {
                                         // Exceptions from the query, the URL pick or the update
                                         // are caught below and logged.
                                         try
                                         {
                                             // The callback returns at once if the task has failed
                                             // or been cancelled.
                                             if (!vTaskResult) return;
                                             if (_comm.IsCancel) return;

                                             // The rows are selected by their UUID match against
                                             // taskUuid.
                                             List<SqlWhere> _Wheres = new List<SqlWhere>();
                                             SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                             if (_Where2 != null) _Wheres.Add(_Where2);

                                             // The commands are built once per callback and reused
                                             // for every row.
                                             using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                             using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                             using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                             using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                             {
                                                 // A null reader returns without any change and
                                                 // without any progress report.
                                                 if (_Reader == null) return;

                                                 // One Random instance serves all rows of this
                                                 // callback, so every row draws from the same
                                                 // sequence.
                                                 Random _Random = new Random();
                                                 while (_Reader.Read())
                                                 {
                                                     // Cancel and failure are checked for each row.
                                                     if (!vTaskResult) return;
                                                     if (_comm.IsCancel) return;

                                                     // Each row is read into a fresh model.
                                                     MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                                     ReaderToModel(_Reader, aModel, vSelectColumns);

                                                     // The filter tests ShowUrl. onlyError skips rows
                                                     // whose ShowUrl is null or empty, and onlyTrue skips
                                                     // rows that already have one. A skipped row still
                                                     // advances progress.
                                                     switch (aErrorFilter)
                                                     {
                                                         case ErrorFilter.onlyError:
                                                             if (string.IsNullOrEmpty(aModel.ShowUrl))
                                                             {
                                                                 MyTools.CountIncrement(ref vTaskCurrentCount);
                                                                 _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                                 continue;
                                                             }
                                                             break;
                                                         case ErrorFilter.onlyTrue:
                                                             if (!string.IsNullOrEmpty(aModel.ShowUrl))
                                                             {
                                                                 MyTools.CountIncrement(ref vTaskCurrentCount);
                                                                 _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                                 continue;
                                                             }
                                                             break;
                                                         case ErrorFilter.noFilter:
                                                             break;
                                                     }

                                                     // Random.Next(0, n) returns a value from 0 to n-1,
                                                     // so each element of aDefaultUrls can be picked.
                                                     // With three URLs the index is 0, 1 or 2. An empty
                                                     // array makes the index access throw, which the
                                                     // catch below logs.
                                                     string aDefaultUrl = aDefaultUrls[_Random.Next(0, aDefaultUrls.Length)];

                                                     // The picked URL replaces ShowUrl. Neither the tag
                                                     // nor LastUpdateTime is set on the model here.
                                                     aModel.ShowUrl = aDefaultUrl;
                                                     // The UUID is bound as the key, then the listed
                                                     // columns, and then the single-row update runs.
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                                     _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                                     // The default-tag command runs for this UUID only
                                                     // when EditorConfig.IgnoreTagCheck is 0.
                                                     if (EditorConfig.IgnoreTagCheck == 0)
                                                     {
                                                         _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                         _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                                     }

                                                     // The changed row's group is recorded in the tree
                                                     // status.
                                                     _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                                     // Progress advances by one for each written row.
                                                     MyTools.CountIncrement(ref vTaskCurrentCount);
                                                     _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                 }
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             // The error is logged, and the task result flag is
                                             // cleared.
                                             DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                             vTaskResult = false;
                                         }
                                     }
              , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);
        }
        #endregion

        #region 局部修改 - 批量添加前缀
        /// <summary>
        /// 局部修改
        /// </summary>
        /// <param name="aDbKey">DBKey</param>
        /// <param name="aData">data</param>
        /// <param name="aComm">Command</param>
        /// <param name="fTreeEditStatus">TreeEditStatusFactory</param>
        public static void PartialModificationAddPrefix_Common(DBKey aDbKey, String aData, ErrorFilter aErrorFilter, TimeFilter aTimeFilter, KeywordFilter aKeywordFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // A null or empty add list ends the method without touching any row.
            fTreeEditStatus.GetAddAndRemoveByTaskKeyTagList(out List<string> aAddKey, out List<string> aRemoveKey);
            if (aAddKey == null || aAddKey.Count == 0) return;

            // Four columns are handed to the runner, but the callback changes only TargetUrl1.
            // ShowUrl, LastUpdateTime and LocalStatus go back with the values read for the row.
            Base_PartialModification(fTreeEditStatus, aDbKey, 0, new string[] { nameof(JW_SeniorNavigationSupremacy.ShowUrl), nameof(JW_SeniorNavigationSupremacy.LastUpdateTime), nameof(JW_SeniorNavigationSupremacy.LocalStatus), nameof(JW_SeniorNavigationSupremacy.TargetUrl1) }
                                     , (_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                                     {
                                         // Errors in the query or the row loop are caught below.
                                         try
                                         {
                                             // The callback returns at once if the task has failed
                                             // or been cancelled.
                                             if (!vTaskResult) return;
                                             if (_comm.IsCancel) return;

                                             // The rows are selected by their UUID match against
                                             // taskUuid.
                                             List<SqlWhere> _Wheres = new List<SqlWhere>();
                                             SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                             if (_Where2 != null) _Wheres.Add(_Where2);

                                             // The commands are prepared once per callback and
                                             // rebound for each row.
                                             using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                             using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                             using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                             using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                             {
                                                 // A null reader ends the callback without any
                                                 // progress report.
                                                 if (_Reader == null) return;

                                                 while (_Reader.Read())
                                                 {
                                                     // The per-row cancel check lets the batch stop
                                                     // partway.
                                                     if (!vTaskResult) return;
                                                     if (_comm.IsCancel) return;

                                                     // A fresh model receives the selected columns for
                                                     // each row.
                                                     MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                                     ReaderToModel(_Reader, aModel, vSelectColumns);

                                                     // The filter tests ShowUrl, not TargetUrl1.
                                                     // onlyError skips rows with an empty ShowUrl, and
                                                     // onlyTrue skips rows that have one. Skipped rows
                                                     // still advance progress.
                                                     switch (aErrorFilter)
                                                     {
                                                         case ErrorFilter.onlyError:
                                                             if (string.IsNullOrEmpty(aModel.ShowUrl))
                                                             {
                                                                 MyTools.CountIncrement(ref vTaskCurrentCount);
                                                                 _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                                 continue;
                                                             }
                                                             break;
                                                         case ErrorFilter.onlyTrue:
                                                             if (!string.IsNullOrEmpty(aModel.ShowUrl))
                                                             {
                                                                 MyTools.CountIncrement(ref vTaskCurrentCount);
                                                                 _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                                 continue;
                                                             }
                                                             break;
                                                         case ErrorFilter.noFilter:
                                                             break;
                                                     }

                                                     aModel.TargetUrl1 = $"{aData}{aModel.TargetUrl1}";

                                                     // The UUID is bound as the key, then the column
                                                     // values, and then the update runs.
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                     _TreeEditBusiness.SetParameter(_UpdateCommand, aModel, vUpdateColumns);
                                                     _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                                     // The default-tag command follows the update unless
                                                     // EditorConfig.IgnoreTagCheck is non-zero.
                                                     if (EditorConfig.IgnoreTagCheck == 0)
                                                     {
                                                         _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), aModel.UUID);
                                                         _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                                     }

                                                     // The touched group is recorded in the tree status.
                                                     _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, aModel.GroupUUID);

                                                     // Progress advances by one for each written row.
                                                     MyTools.CountIncrement(ref vTaskCurrentCount);
                                                     _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                 }
                                             }
                                         }
                                         catch (Exception ex)
                                         {
                                             // The exception is logged, and the callback's result
                                             // flag is set to false.
                                             DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                             vTaskResult = false;
                                         }
                                     }
              , aComm, aAddKey, aRemoveKey, aTimeFilter, aKeywordFilter);
        }
        #endregion

        #region 获取网站的根 - 批量添加前缀
        /// <summary>
        /// 获取网站的根 - 批量添加前缀
        /// </summary>
        /// <param name="aDbKey">获取网站的根条件</param>
        /// <param name="aErrorFilter">错误过滤</param>
        /// <param name="aComm">命令</param>
        public static void AddPrefix_Root(DBKey aDbKey, ErrorFilter aErrorFilter, TaskCommand aComm, TreeEditStatusFactory fTreeEditStatus)
        {
            // Unlike the other methods, this one chooses its own select list, which covers the URL
            // fields, the key and group fields, the status fields, Field01 to Field10 and Remark.
            // Only these properties are filled on each model.
            string[] selectColumns = new string[]{
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TargetUrl1),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.ShowUrl),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.UUID),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.LastUpdateTime),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.DbKey),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.GroupUUID),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.LocalStatus),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Tag),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field01),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field02),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field03),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field04),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field05),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field06),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field07),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field08),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field09),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Field10),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Remark)
            };
            // The write covers TargetUrl1 and ShowUrl together with the time stamp, the tag and
            // the status. ShowUrl is not changed by the callback, so it goes back as it was read.
            string[] updateColumns = new string[]{
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TargetUrl1),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.ShowUrl),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.LastUpdateTime),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.Tag),
                nameof(Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.LocalStatus)
            };

            // Base_ModifyTask receives both column sets directly. This method reads no add or
            // remove keys and has no time or keyword filter, so it does not return early the way
            // the others do.
            Base_ModifyTask(fTreeEditStatus, aDbKey, 0, selectColumns, updateColumns
                            , ((_comm, vDbHelper, _TreeStatus, vSelectColumns, vUpdateColumns, vTaskResult, vTagDescMd5Null, vUpdateTime, vTaskCurrentCount, vTaskTotalCount, taskUuid) =>
                            {
                                // Any exception from the URL parsing, the JSON handling or the
                                // database calls is caught below.
                                try
                                {
                                    // 1、获取网站的根：只要通过解析后的URL有'\',那么显示网址的时候，不管是从解析前还是解析后，都只显示站点名称
                                    // 2、错误状态码：#TY-01
                                    if (!vTaskResult) return;
                                    // This check stops the callback before the local function is
                                    // defined or any command is built, if the task has failed or
                                    // been cancelled.
                                    if (_comm.IsCancel) return;

                                    // Takes one row and returns it ready to write, or returns null
                                    // when the error filter skips it. It captures
                                    // vTaskCurrentCount, so a skipped row's progress step is taken
                                    // here, and the loop must not count that row again.
                                    MSeniorNavigationSupremacy HandleRootAddPrefix_Common_Local(MSeniorNavigationSupremacy _model)
                                    {
                                        // Both filters look at LocalStatus and ShowUrl together.
                                        // onlyError skips a row only when both are empty, and
                                        // onlyTrue skips it only when both are filled; a row with
                                        // just one of them set is always processed.
                                        switch (aErrorFilter)
                                        {
                                            case ErrorFilter.onlyError:
                                                if ((string.IsNullOrEmpty(_model.LocalStatus)) && (string.IsNullOrEmpty(_model.ShowUrl)))
                                                {
                                                    MyTools.CountIncrement(ref vTaskCurrentCount);
                                                    _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                    return null;
                                                }
                                                break;
                                            case ErrorFilter.onlyTrue:
                                                if ((!string.IsNullOrEmpty(_model.LocalStatus)) && (!string.IsNullOrEmpty(_model.ShowUrl)))
                                                {
                                                    MyTools.CountIncrement(ref vTaskCurrentCount);
                                                    _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                                    return null;
                                                }
                                                break;
                                            case ErrorFilter.noFilter:
                                                break;
                                        }

                                        if (string.IsNullOrEmpty(_model.TargetUrl1))
                                        {
                                            _model.TargetUrl1 = $"{HuHelper.GetProtocol_intellectual(_model.ShowUrl)}://{HuHelper.GetDomainName(_model.ShowUrl)}";
                                        }
                                        else
                                        {
                                            _model.TargetUrl1 = $"{HuHelper.GetProtocol_intellectual(_model.TargetUrl1)}://{HuHelper.GetDomainName(_model.TargetUrl1)}";
                                        }

                                        // The stored status JSON is parsed so the new entry can be
                                        // added to any entries already there.
                                        List<LocalStatusModel> _LocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_model.LocalStatus);
                                        // A null parse result is replaced with an empty list so
                                        // that the Add below has a list to work on.
                                        if (_LocalStatus == null) _LocalStatus = new List<LocalStatusModel>();
                                        // A PrefweltaVikot marker is added on every run, so
                                        // repeated runs pile up duplicate markers in LocalStatus.
                                        LocalStatusModel _Item = new LocalStatusModel()
                                        {
                                            ColumnName = nameof(JW_SeniorNavigationSupremacy.TargetUrl1),
                                            LocalType = ELocalType.PrefweltaVikot,
                                            RecommendSubmit = true
                                        };
                                        // The new entry names TargetUrl1, uses the PrefweltaVikot
                                        // type and is flagged RecommendSubmit.
                                        _LocalStatus.Add(_Item);

                                        // An entry was just added, so the list is written back as
                                        // JSON, and a Grey tag is promoted to Orange.
                                        if (_LocalStatus != null && _LocalStatus.Count > 0)
                                        {
                                            _model.LocalStatus = JsonHelper.SerializeObject(_LocalStatus);
                                            if (_model.Tag == ETagType.Grey)
                                                _model.Tag = ETagType.Orange;
                                        }
                                        else
                                        {
                                            _model.LocalStatus = String.Empty;
                                            if (_model.Tag == ETagType.Grey)
                                                _model.Tag = ETagType.Orange;
                                        }

                                        // The shared vUpdateTime is set only on rows that pass the
                                        // filter.
                                        _model.LastUpdateTime = vUpdateTime;

                                        // The same instance that came in is returned, now changed,
                                        // for the caller to bind.
                                        return _model;
                                    }

                                    // The rows are selected by their UUID match against taskUuid.
                                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                                    SqlWhere _Where2 = BHelper_USQL.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorNavigationSupremacy.UUID), taskUuid);
                                    if (_Where2 != null) _Wheres.Add(_Where2);

                                    // The commands are built once and reused across the rows of
                                    // this task.
                                    using (DbCommand _SelectCommand = BHelper_USQL.GetSelectCommand(vDbHelper.Conn, _Wheres, null, null, vSelectColumns))
                                    using (DbCommand _UpdateCommand = BHelper_USQL.GetUpdateCommand(vDbHelper.Conn, 0, vUpdateColumns))
                                    using (DbCommand _UpdateHashCommand = BHelper_USQL.GetDefaultTagCommand(vDbHelper.Conn, 0))
                                    using (DbDataReader _Reader = _TreeEditBusiness.ExecuteReader(_SelectCommand))
                                    {
                                        // A null reader returns without writing anything and
                                        // without any progress report.
                                        if (_Reader == null) return;

                                        // Each pass reads one row, prepares it through the local
                                        // function and writes it back.
                                        while (_Reader.Read())
                                        {
                                            // Failure and cancel are checked for each row.
                                            if (!vTaskResult) return;
                                            if (_comm.IsCancel) return;

                                            // Only the properties listed in selectColumns are
                                            // filled on the fresh model.
                                            MSeniorNavigationSupremacy aModel = new MSeniorNavigationSupremacy();
                                            ReaderToModel(_Reader, aModel, vSelectColumns);
                                            // A null result means the filter skipped the row and
                                            // has already counted it, so the loop moves on without
                                            // a second increment.
                                            var model = HandleRootAddPrefix_Common_Local(aModel);
                                            if (model == null) continue;

                                            // The UUID is bound as the key, then the update
                                            // columns from the prepared model, and the update
                                            // runs.
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, nameof(JW_SeniorNavigationSupremacy.UUID), model.UUID);
                                            _TreeEditBusiness.SetParameter(_UpdateCommand, model, vUpdateColumns);
                                            _TreeEditBusiness.ExecuteNonQuery(_UpdateCommand);

                                            // The default-tag command runs for this UUID only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _TreeEditBusiness.SetParameter(_UpdateHashCommand, nameof(JW_SeniorNavigationSupremacy.UUID), model.UUID);
                                                _TreeEditBusiness.ExecuteNonQuery(_UpdateHashCommand);
                                            }

                                            // The group of the rewritten row is recorded in the
                                            // tree status.
                                            _TreeStatus.Add(EDataType.SeniorNavigationSupremacy, model.GroupUUID);


                                            // Only rows that were written are counted here; rows
                                            // the filter skipped were counted inside the local
                                            // function.
                                            MyTools.CountIncrement(ref vTaskCurrentCount);
                                            _comm.ReportValue(vTaskCurrentCount, vTaskTotalCount, null);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The error is logged, and the callback's result flag is
                                    // cleared.
                                    DIServiceLocator.GetJwRelevant().Print.Error(ex);
                                    vTaskResult = false;
                                }
                            })
            , aComm);
        }
        #endregion
    }
}
