/*
 * Restores a MSeniorIosMulti model from its backup fields and defines small helper classes that
 * carry shared state for column validation, tag resets and bulk pause resets. The static
 * constructor binds the shared _idal data-access object, which the helper methods use to build and
 * run their database commands. ColumnValidator and PauseResetter keep flags in their fields,
 * needBreak and _TaskResult, that later calls on the same instance check, so a caller can run them
 * repeatedly over columns or UUID batches and stop early. IndexComparer orders two records by
 * positions looked up from a UUID dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.BLL.Factory;
using Editor.Bll.Validate.Template;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 描述：详情模板4 业务
    /// 创建时间：2023/11/9
    /// </summary> 
    public partial class BSeniorIosMulti
    {
        #region 还原备份模型
        /// <summary>
        /// 还原备份模型
        /// </summary>
        /// <param name="aSource">要还原的原始模型</param>
        public static void RestoreBak(MSeniorIosMulti aSource)
        {
            // Any exception is logged and swallowed, so fields assigned before the failure keep
            // their restored values and the caller gets no error.
            try
            {
                // A null source is a no-op rather than an error.
                if (aSource != null)
                {
					// Each current value is overwritten with its Bak counterpart, ending with the
					// three relation collections; the assignments are independent, so their order
					// does not matter.
					aSource.Tag = aSource.TagBak;
					aSource.Title = aSource.TitleBak;
					aSource.ShowUrl = aSource.ShowUrlBak;
					aSource.TargetUrl = aSource.TargetUrlBak;
					aSource.Appname1H1 = aSource.Appname1H1Bak;
					aSource.Pic1Img = aSource.Pic1ImgBak;
					aSource.IosdownloadUrl1 = aSource.IosdownloadUrl1Bak;
					aSource.Appname2H1 = aSource.Appname2H1Bak;
					aSource.Pic2Img = aSource.Pic2ImgBak;
					aSource.IosdownloadUrl2 = aSource.IosdownloadUrl2Bak;
					aSource.Appname3H1 = aSource.Appname3H1Bak;
					aSource.Pic3Img = aSource.Pic3ImgBak;
					aSource.IosdownloadUrl3 = aSource.IosdownloadUrl3Bak;
					aSource.Pause = aSource.PauseBak;
					aSource.Repeat = aSource.RepeatBak;
					aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
					aSource.AppLibRelations = aSource.AppLibRelationsBak;
					aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 静态构造函数，初始化所使用的Dal
        /// </summary>
        static BSeniorIosMulti()
        {
            // The static constructor runs before the class is first used, so _idal is set before
            // any helper method below calls it.
            _idal = DalFactory.EditorDB.SeniorIosMulti;
        }
        #endregion

        #region 私有类
        /// <summary>
        /// 按位置比较
        /// </summary>
        private sealed class IndexComparer
        {
            /// <summary>
            /// Maps record UUID to position; it must be assigned before MatchIndex is called.
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;

            /// <summary>
            /// 按位置比较两条记录
            /// </summary>
            internal int MatchIndex(MSeniorIosMulti xm, MSeniorIosMulti ym)
            {
                // A UUID missing from the map keeps position -1, so it sorts before every mapped
                // record: x at 3 and y missing gives xindex 3 > yindex -1 and a result of 1.
                int index = -1;
                int xindex = index;
                int yindex = index;
                if (dicpost.TryGetValue(xm.UUID, out index)) { xindex = index; }
                if (dicpost.TryGetValue(ym.UUID, out index)) { yindex = index; }
                // Returns 1, -1 or 0 like a standard comparer, so equal or both-missing positions
                // compare as equal.
                if (xindex > yindex) return 1;
                else if (xindex < yindex) return -1;
                else return 0;
            }
        }

        /// <summary>
        /// 列验证
        /// </summary>
        private sealed class ColumnValidator
        {
            /// <summary>
            /// aKey is passed unchanged to every SeniorIosMultiValidate.Validate call.
            /// </summary>
            public DBKey aKey;
            public MSeniorIosMulti aItem;
            public List<ValidResult> ValidationResultList;
            /// <summary>
            /// When false, validation stops after the first error is recorded; when true, every
            /// error is collected.
            /// </summary>
            public bool aValidAll;
            /// <summary>
            /// Persists across ValidColumn calls on the same instance, so one error can stop all
            /// later columns.
            /// </summary>
            public bool needBreak;

            /// <summary>
            /// 验证需验证列
            /// </summary>
            /// <param name="column"></param>
            internal void ValidColumn(string column)
            {
                try
                {
                    // Skips the column when an earlier call already found an error and only the
                    // first error is wanted.
                    if (needBreak) return;

                    ValidResult vr = null;
                    // A column name not listed below leaves vr null, so nothing is recorded for
                    // it.
                    switch (column)
                    {
                        case nameof(JW_SeniorIosMulti.Title):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Title, column);
                            break;
                        case nameof(JW_SeniorIosMulti.ShowUrl):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.ShowUrl, column);
                            break;
                        case nameof(JW_SeniorIosMulti.TargetUrl):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.TargetUrl, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Appname1H1):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Appname1H1, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Pic1Img):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Pic1Img, column);
                            break;
                        case nameof(JW_SeniorIosMulti.IosdownloadUrl1):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.IosdownloadUrl1, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Appname2H1):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Appname2H1, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Pic2Img):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Pic2Img, column);
                            break;
                        case nameof(JW_SeniorIosMulti.IosdownloadUrl2):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.IosdownloadUrl2, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Appname3H1):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Appname3H1, column);
                            break;
                        case nameof(JW_SeniorIosMulti.Pic3Img):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.Pic3Img, column);
                            break;
                        case nameof(JW_SeniorIosMulti.IosdownloadUrl3):
                            vr = SeniorIosMultiValidate.Validate(aKey, aItem.IosdownloadUrl3, column);
                            break;
                    }
                    // Checked again after validating, so a result is dropped if needBreak was set
                    // while this column was being validated.
                    if (needBreak) return;

                    // Only failing results are kept; they are stamped with the item UUID and
                    // column name so the caller can locate the error.
                    if (vr != null && vr.IsError)
                    {
                        vr.UUID = aItem.UUID;
                        vr.ColumnName = column.ToString();
                        // The list is shared and locked before adding, so concurrent ValidColumn
                        // calls do not corrupt it.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(vr);
                        }
                        if (!aValidAll)
                        {
                            // Stops further columns after the first error when aValidAll is false.
                            needBreak = true;
                        }
                    }
                }
                catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            }
        }

        /// <summary>
        /// 按父级重置冲突标记
        /// </summary>
        private sealed class ConflictTagResetter
        {
            public DbConnection aConn;

            /// <summary>
            /// 重置默认标记
            /// </summary>
            internal void ResetDefaultTag(long ParentUuid)
            {
                try
                {
                    // Builds the command from _idal with the open connection, binds GroupUUID to
                    // the given parent and runs it once; failures are only logged.
                    using (DbCommand aComm = _idal.GetConflictValidCommand(aConn, 0))
                    {
                        _idal.SetParameter(aComm, nameof(JW_SeniorIosMulti.GroupUUID), ParentUuid);
                        _idal.ExecuteNonQuery(aComm);
                    }
                }
                catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            }
        }

        /// <summary>
        /// 按索引重置默认标记
        /// </summary>
        private sealed class DefaultTagResetter
        {
            public DbConnection aConn;
            public List<long> aIndexs;

            /// <summary>
            /// 重置默认标记
            /// </summary>
            internal void ResetDefaultTag(List<long> taskUuid)
            {
                try
                {
                    // 标记为默认
                    using (DbCommand aComm = _idal.GetDefaultTagCommand(aConn, aIndexs))
                    {
                        // The command is built from the aIndexs field and run once; failures are
                        // only logged.
                        _idal.ExecuteNonQuery(aComm);
                    }
                }
                catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); }
            }
        }

        /// <summary>
        /// 重置暂停列
        /// </summary>
        private sealed class PauseResetter
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public EPause aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            /// <summary>
            /// 重置暂停列
            /// </summary>
            internal void ResetPauseColumn(List<long> taskUuid)
            {
                try
                {
                    // Returns at once if an earlier call failed or the task was cancelled, so a
                    // batch started after a failure does nothing.
                    if (!_TaskResult) return;//因为异常而终止
                    if (aComm.IsCancel) return;

                    // Selects only the rows whose UUID is in this batch.
                    List<SqlWhere> WhereList = new List<SqlWhere>();
                    SqlWhere wherePUuid = _idal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMulti.UUID), taskUuid);
                    WhereList.Add(wherePUuid);

                    // The select, update and default-tag commands are created once and reused for
                    // every row, with parameters rebound each time.
                    using (DbCommand aCommSelect = _idal.GetSelectCommand(_DBHelper.Conn, WhereList, null, null, _SelectColumns))
                    {
                        using (DbCommand aCommUpdate = _idal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand aCommTagDefaultUpdate = _idal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader aDR = _idal.ExecuteReader(aCommSelect))
                                {
                                    if (aDR != null)
                                    {
                                        while (aDR.Read())
                                        {
                                            // Rechecked for each row, so a cancel or failure stops
                                            // the batch partway through; rows already updated stay
                                            // updated.
                                            if (!_TaskResult) return;//因为异常而终止
                                            if (aComm.IsCancel) return;

                                            MSeniorIosMulti aItem = new MSeniorIosMulti();
                                            ReaderToModel(aDR, aItem, _SelectColumns);
                                            // A Default tag becomes Update so the row is marked as
                                            // changed; any other tag is left as it is.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }
                                            // The new pause value and the shared update time are
                                            // applied to each row.
                                            aItem.Pause = aData;
                                            aItem.LastUpdateTime = _UpdateTime;

                                            // Binds the row UUID as the update key, then copies
                                            // the model values for _UpdateColumns into the command
                                            // parameters.
                                            _idal.SetParameter(aCommUpdate, nameof(JW_SeniorIosMulti.UUID), aItem.UUID);
                                            _idal.SetParameter(aCommUpdate, aItem, _UpdateColumns);
                                            _idal.ExecuteNonQuery(aCommUpdate);
                                            // When IgnoreTagCheck is 0, the default-tag command is
                                            // also run for this row after the update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                _idal.SetParameter(aCommTagDefaultUpdate, nameof(JW_SeniorIosMulti.UUID), aItem.UUID);
                                                _idal.ExecuteNonQuery(aCommTagDefaultUpdate);
                                            }

                                            // Records the row's parent group so the tree edit
                                            // status reflects the change.
                                            _TreeStatus.Add(EDataType.SeniorIosMulti, aItem.GroupUUID);
                                            // The counter is incremented by reference through
                                            // MyTools, then current and total progress are
                                            // reported to the task.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }//end while
                                    }//end if
                                }//end using
                            }//end using
                        }//end using
                    }//end using
                }
                catch (Exception ex) { App.Logging.LogContext.GetLogger().Print.Error(ex); _TaskResult = false; }
            }
        }

        /// <summary>
        /// 重置列值
        /// </summary>
        private sealed partial class ColumnResetter
        {
            /// <summary>
            /// Holds the same kind of task state as PauseResetter (command, connection helper, tree
            /// status, result flag, select and update columns, update time and progress counters),
            /// plus string fields for a column, its data and a validation column, and an error
            /// model.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public string aColumn;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
        #endregion
    }
}
