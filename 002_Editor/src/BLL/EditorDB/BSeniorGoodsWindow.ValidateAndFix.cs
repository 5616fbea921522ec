using Editor.BLL.Factory;
using Editor.Bll.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Data.Common;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Editor.Domain.SQL.Enum;
using SeniorGoodsWindow = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
        /// <summary>
        /// 验证数据是否存在错误
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <param name="aValidAll"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<ValidResult> Validate(DBKey aKey, MSeniorGoodsWindow aItem, bool aValidAll, string[] aColumns)
        {
            // Errors are added from several parallel workers, so every write to this list goes
            // through a lock on the list itself.
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            // Set when a single-column check finds its first error, so the other workers can stop
            // early. Workers that are already running may still add their own errors.
            bool needBreak = false;
            // With aValidAll set, the caller's aColumns is ignored and every column of the grid is
            // checked instead.
            if (aValidAll)
            {
                aColumns = ValidColumns.ToArray();
            }
            else
            {
                // A partial check with no column names cannot check anything, so it returns one
                // error naming the record rather than an empty list that would read as "valid".
                if (aColumns == null || aColumns.Length <= 0)
                {
                    ValidationResultList.Add(new ValidResult { Tag = (int)EDataType.SeniorGoodsWindow, UUID = aItem.UUID, Message = $"{EDataType.SeniorGoodsWindow}.UUID:{aItem.UUID} 空参数。" });
                    return ValidationResultList;
                }
            }
            // Each column is checked on its own worker. The order of entries in the result
            // therefore does not follow the order of aColumns.
            System.Threading.Tasks.ParallelLoopResult loopResult = System.Threading.Tasks.Parallel.ForEach(aColumns, column =>
            {
                try
                {
                    // Skip work already made useless by an error found on another worker.
                    if (needBreak)
                        return;

                    ValidResult ValidationResult = null;

                    // Column names with no case here leave ValidationResult null and add nothing.
                    // A new field must be added here to be checked at all.
                    switch (column)
                    {
                        case SeniorGoodsWindow.Title:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Title, column);
                                break;
                            }
                        case SeniorGoodsWindow.ShowUrl:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.ShowUrl, column);
                                break;
                            }
                        case SeniorGoodsWindow.TargetUrl:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.TargetUrl, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods1Title:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods1Title, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods1Text:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods1Text, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods1Pic:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods1Pic, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods1Url:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods1Url, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods2Title:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods2Title, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods2Text:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods2Text, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods2Pic:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods2Pic, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods2Url:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods2Url, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods3Title:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods3Title, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods3Text:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods3Text, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods3Pic:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods3Pic, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods3Url:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods3Url, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods4Title:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods4Title, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods4Text:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods4Text, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods4Pic:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods4Pic, column);
                                break;
                            }
                        case SeniorGoodsWindow.Goods4Url:
                            {
                                ValidationResult = SeniorGoodsWindowValidate.Validate(aKey, aItem.Goods4Url, column);
                                break;
                            }
                        default:
                            break;
                    }

                    // Checked again after the validation call, because another worker may have
                    // found an error while this one was running.
                    if (needBreak)
                        return;

                    // Only failing results are kept. A valid column contributes nothing, so an
                    // empty list means no errors were found.
                    if (ValidationResult != null && ValidationResult.IsError)
                    {
                        // The record and column are stamped here, so the caller can tell which
                        // field of which record failed.
                        ValidationResult.UUID = aItem.UUID;
                        ValidationResult.ColumnName = column.ToString();
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(ValidationResult);
                        }
                        // In all-columns mode every error is collected. Otherwise the first error
                        // is enough and the rest are skipped.
                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure in one column is logged and dropped. It neither stops the other
                    // columns nor shows up in the returned list.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            });
            return ValidationResultList;
        }
        /// <summary>
        /// 查找冲突的数据并更新该数据是否验证错误标记 ConflictValid
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="ParentUuid"></param>
#if GOODSWINDOW_CONFLICT_RULE // a conflict-check command over the window's rows: ISeniorGoodsWindow holds none (no part writes a conflict rule for the window; the first commit's ConflictValid in .ValidPauseDefault checks nothing) and the window has no ParentUuid column (GroupUUID)
        public static void ReorganizeConflictValid(DbConnection aConn, long ParentUuid)
        {
            // Errors are logged and swallowed, so the caller gets no signal that the conflict
            // flags were not refreshed.
            try
            {
                using (DbCommand tComm = iDal.GetConflictValidCommand(aConn, 0))
                {
                    // Limits the conflict check to the children of one parent record.
                    iDal.SetParameter(tComm, SeniorGoodsWindow.ParentUuid, ParentUuid);
                    iDal.ExecuteNonQuery(tComm);
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif
        /// <summary>
        /// 提供冲突数据标识内部方法
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        internal static void DealWithConflictUuid(DbConnection aConn, List<long> aIndexs)
        {
            // Marks the given records through the default-tag command. Failures are only logged.
            try
            {
                using (DbCommand tComm = iDal.GetDefaultTagCommand(aConn, aIndexs))
                {
                    iDal.ExecuteNonQuery(tComm);
                }
            }
            catch (System.Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        #region AllDataFix
#if GOODSWINDOW_FIX_COLUMNS // CProgram_Fix tags rows ETagType.Conflict and Cloumn_Fix writes the SectionUuid/Timestarnp columns and reads LocalStatusModel.Reader/ColumnArray: no part holds that tag, those columns or members; both also run over TreeEditStatusFactory.GetThreadIntence, ConcurrentTaskWork and class-wide task state (_SelectColumns, _UpdateColumns, _UpdateTime, _TaskTotalCount) that nothing sets


        /// <summary>
        /// 数据重新填充
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="pUuids"></param>
        /// <param name="aData"></param>
        public static void CProgram_Fix(TaskCommand aComm, DBHelper _DBHelper, List<long> pUuids, EPause aData)
        {
            // Each tree group touched below is registered here, so the tree can show it as edited.
            TreeEditStatusFactory tTreeStatus = TreeEditStatusFactory.GetThreadIntence();
            // Runs once per batch of UUIDs, possibly on several threads at once. Everything shared
            // below (_TaskResult and the counters) is static state.
            Action<List<long>> aTaskWork = taskUuid =>
            {
                try
                {
                    // A failure in any batch clears _TaskResult, and every other batch then stops
                    // at its next check.
                    if (!_TaskResult)
                        return;

                    if (aComm.IsCancel)
                        return;

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // Selects only the records whose UUID is in this batch.
                    SqlWhere tWhere = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, taskUuid);
                    whereList.Add(tWhere);

                    // The three commands are prepared once per batch and reused for every row,
                    // with only the parameters changing.
                    using (DbCommand tSelectComm = iDal.GetSelectCommand(_DBHelper.Conn, whereList, null, null, _SelectColumns))
                    using (DbCommand tUpdateComm = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand tTagComm = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader tReader = iDal.ExecuteReader(tSelectComm))
                    {
                        if (tReader != null)
                        {
                            while (tReader.Read())
                            {
                                // Checked per row, so a cancel or a failure elsewhere stops a long
                                // batch partway through. Rows already written stay written.
                                if (!_TaskResult)
                                    return;

                                if (aComm.IsCancel)
                                    return;

                                MSeniorGoodsWindow tModel = new MSeniorGoodsWindow();
                                ReaderToModel(tReader, tModel, _SelectColumns);
                                // An untagged record is marked Conflict after this bulk change. A
                                // record that already has a tag keeps it.
                                if (tModel.Tag == ETagType.Default)
                                {
                                    tModel.Tag = ETagType.Conflict;
                                }
                                tModel.Pause = aData;
                                // Every record in the run gets the same _UpdateTime, not the time
                                // of its own write.
                                tModel.LastUpdateTime = _UpdateTime;

                                // The UUID parameter selects the row. The column values are bound
                                // next from the model.
                                iDal.SetParameter(tUpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, tModel.UUID);
                                iDal.SetParameter(tUpdateComm, tModel, _UpdateColumns);
                                iDal.ExecuteNonQuery(tUpdateComm);

                                // The tag command runs only while IgnoreTagCheck is 0. With any
                                // other value, rows are updated without it.
                                if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                {
                                    iDal.SetParameter(tTagComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, tModel.UUID);
                                    iDal.ExecuteNonQuery(tTagComm);
                                }

                                tTreeStatus.Add(EDataType.SeniorGoodsWindow, tModel.GroupUUID);

                                // The shared counter is bumped through MyTools.CountIncrement,
                                // which takes it by reference, so parallel batches do not lose
                                // counts. Progress reports the running total across all batches.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Marks the whole run as failed, which stops the other batches.
                    _TaskResult = false;
                }
            };
            // Splits pUuids into batches and hands each one to aTaskWork.
            ConcurrentTaskWork(aTaskWork, pUuids);
        }
        /// <summary>
        /// 数据重新填充
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="_DBHelper"></param>
        /// <param name="aColumn"></param>
        /// <param name="aData"></param>
        public static void Cloumn_Fix(TaskCommand aComm, DBHelper _DBHelper, string aColumn, string aData)
        {
            // A copy of aColumn.
            string ValidColumn = aColumn;
            TreeEditStatusFactory tTreeStatus = TreeEditStatusFactory.GetThreadIntence();
            // Works on a copy, so the shared _UpdateColumns array is left as it is.
            List<string> tUpdateColumns = _UpdateColumns.ToList();
            // LastUpdateTime is added first and then removed again below unless it is the edited
            // column. The net result depends only on aColumn.
            tUpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime);
            // Pause is written along with the edited field because every record is reset to
            // EPause.enable below. When Pause itself is the edited column, it is not added a
            // second time.
            if (aColumn != Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Pause)
            {
                tUpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Pause);
            }
            // Worked example: aColumn = Title gives _UpdateColumns + Pause. aColumn = Pause gives
            // _UpdateColumns alone. aColumn = LastUpdateTime gives _UpdateColumns + LastUpdateTime
            // + Pause.
            if (aColumn != Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime)
            {
                tUpdateColumns.Remove(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.LastUpdateTime);
            }
            string[] tUpdateColumnArray = tUpdateColumns.ToArray();
            // Shared by the closure below and reassigned by the loop at the end. The closure
            // always sees the entry the loop set last, not a copy.
            LocalStatusModel _ErrorModel = new LocalStatusModel();
            // Handles one stored entry: applies the new value, validates the record, and then
            // either records the error or saves the record. The return value is always false.
            Func<LocalStatusModel, bool> aTaskWork = pModel =>
            {
                try
                {
                    if (aComm.IsCancel)
                        return false;

                    MSeniorGoodsWindow tModel = new MSeniorGoodsWindow();
                    // Rebuilds the record from the entry's own reader, using the column list held
                    // by _ErrorModel.
                    ReaderToModel(pModel.Reader, tModel, _ErrorModel.ColumnArray);
                    // Only the edited column takes aData. Every other field keeps the value read
                    // from the entry.
                    switch (aColumn)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag:
                            {
                                // aData arrives as text for every column. Numeric columns are
                                // converted here, and Tag is cast to the enum from its integer
                                // value.
                                tModel.Tag = (ETagType)aData.ObjToInt();
                                break;
                            }
                        case SeniorGoodsWindow.SectionUuid:
                            {
                                tModel.SectionUuid = aData.ObjToLong();
                                break;
                            }
                        case SeniorGoodsWindow.Timestarnp:
                            {
                                tModel.Timestarnp = aData.ObjToLong();
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Title:
                            {
                                tModel.Title = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrl:
                            {
                                tModel.ShowUrl = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
                            {
                                tModel.TargetUrl = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Title:
                            {
                                tModel.Goods1Title = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Text:
                            {
                                tModel.Goods1Text = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic:
                            {
                                tModel.Goods1Pic = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
                            {
                                tModel.Goods1Url = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Title:
                            {
                                tModel.Goods2Title = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Text:
                            {
                                tModel.Goods2Text = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic:
                            {
                                tModel.Goods2Pic = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
                            {
                                tModel.Goods2Url = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Title:
                            {
                                tModel.Goods3Title = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Text:
                            {
                                tModel.Goods3Text = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic:
                            {
                                tModel.Goods3Pic = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
                            {
                                tModel.Goods3Url = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Title:
                            {
                                tModel.Goods4Title = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Text:
                            {
                                tModel.Goods4Text = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic:
                            {
                                tModel.Goods4Pic = aData;
                                break;
                            }
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
                            {
                                tModel.Goods4Url = aData;
                                break;
                            }
                        default:
                            break;
                    }

                    // Every saved record gets the shared update time and is reset to the default
                    // paused state, whatever column was edited.
                    tModel.LastUpdateTime = _UpdateTime;
                    tModel.Pause = EPause.enable;


                    // The checks run in a fixed order and stop at the first failure. Only that
                    // first failing result is kept in _ErrorModel.Result, so a record with several
                    // bad fields reports just one of them.
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.SectionUuid, SeniorGoodsWindow.SectionUuid);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Timestarnp, SeniorGoodsWindow.Timestarnp);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Title, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Title);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.ShowUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrl);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods1Title, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Title);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods1Text, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Text);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods1Pic, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods1Url, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods2Title, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Title);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods2Text, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Text);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods2Pic, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods2Url, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods3Title, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Title);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods3Text, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Text);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods3Pic, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods3Url, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods4Title, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Title);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods4Text, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Text);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods4Pic, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    if (!_ErrorModel.IsError)
                    {
                        ValidResult tResult;
                        tResult = SeniorGoodsWindowValidate.Validate(_DBHelper.Key, tModel.Goods4Url, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url);
                        if (tResult.IsError)
                        {
                            _ErrorModel.IsError = true;
                            _ErrorModel.Result = tResult;
                        }
                    }
                    // A record that fails validation is never written. It is kept in
                    // _LocalStatusModels instead, once: an entry already there is not added again.
                    if (_ErrorModel.IsError)
                    {
                        lock (_LocalStatusModels)
                        {
                            if (!_LocalStatusModels.Contains(_ErrorModel))
                                _LocalStatusModels.Add(_ErrorModel);
                        }
                    }
                    else
                    {
                        // All three commands are prepared up front. Which one runs depends on
                        // whether the UUID is already stored.
                        using (DbCommand tSelectComm = iDal.GetSelectCommand(_DBHelper.Key, tModel.UUID, _SelectColumns, false))
                        using (DbCommand tUpdateComm = iDal.GetUpdateCommand(_DBHelper.Key, tModel.UUID, tUpdateColumnArray))
                        using (DbCommand tInsertComm = iDal.GetInsertCommand(_DBHelper.Key, tModel))
                        {
                            using (DbDataReader tReader = iDal.ExecuteReader(tSelectComm))
                            {
                                // No reader means the row is not stored yet, so the full model is
                                // inserted instead of updated.
                                if (tReader == null)
                                {
                                    iDal.ExecuteNonQuery(tInsertComm);
                                }
                                else
                                {
                                    // An existing row is updated only if CheckUpdateTime accepts
                                    // the new time against the stored one. Otherwise the row is
                                    // left unchanged and the tree is not marked.
                                    DateTime tOldTime = GetTimeFromReader(tReader);
                                    if (tOldTime.CheckUpdateTime(tModel.LastUpdateTime))
                                    {
                                        iDal.SetParameter(tUpdateComm, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, tModel.UUID);
                                        iDal.SetParameter(tUpdateComm, tModel, tUpdateColumnArray);
                                        iDal.ExecuteNonQuery(tUpdateComm);

                                        // Marks the group as modified only when a row was actually
                                        // updated. Inserts do not mark it.
                                        tTreeStatus.Modify(EDataType.SeniorGoodsWindow, tModel.GroupUUID);
                                    }
                                }
                            }
                        }
                    }

                    // Counts every processed entry, including those that failed validation and
                    // those skipped by the time check.
                    MyTools.CountIncrement(ref _TaskCurrentCount);
                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                }
                catch (System.Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    // Marks the run as failed. This method does not check _TaskResult itself.
                    _TaskResult = false;
                }
                return false;
            };
            // Entries are processed one after another on the calling thread, unlike CProgram_Fix,
            // over a copy of the list, as a failing entry may be added to it.
            foreach (var item in _LocalStatusModels.ToList())
            {
                // When the Tag column is edited, every entry is processed, and _ErrorModel is not
                // pointed at the entry.
                if (aColumn == Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag)
                {
                    aTaskWork.Invoke(item);
                    continue;
                }
                _ErrorModel = item;
                // Entries already flagged as errors are always processed again, with _ErrorModel
                // set to them so their flag and result carry over.
                if (item.IsError == true)
                {
                    aTaskWork.Invoke(_ErrorModel);
                    continue;
                }
                // Matches another entry for the same UUID whose column is not one of the listed
                // fields. Entries for listed fields never match.
                Predicate<LocalStatusModel> aFind = pModel =>
                {
                    if (pModel.UUID != item.UUID)
                        return false;
                    switch (pModel.ColumnName)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag:
                            return false;
                        case SeniorGoodsWindow.SectionUuid:
                            return false;
                        case SeniorGoodsWindow.Timestarnp:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Title:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.ShowUrl:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.TargetUrl:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Title:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Text:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Pic:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods1Url:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Title:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Text:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Pic:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods2Url:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Title:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Text:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Pic:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods3Url:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Title:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Text:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Pic:
                            return false;
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Goods4Url:
                            return false;
                        default:
                            break;
                    }
                    return true;
                };
                // The entry is processed only when no such match exists. An entry whose own column
                // name is unlisted matches itself and is skipped.
                LocalStatusModel tFoundModel = _LocalStatusModels.Find(aFind);
                if (tFoundModel == null)
                {
                    aTaskWork.Invoke(item);
                }
            }
        }
#endif
        #endregion
    }
}
