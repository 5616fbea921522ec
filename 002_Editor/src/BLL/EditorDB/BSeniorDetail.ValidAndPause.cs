/*
 * Helpers for senior-detail records: restoring live fields from their backup copies, ordering
 * records by a position map, checking single columns and collecting errors, and bulk-updating the
 * pause state of records by UUID. Each nested class keeps its inputs and shared state in public
 * fields, which must be set before its method is called. Shared flags carry state across calls:
 * needBreak ends further column checks after the first error, and _TaskResult or cancellation ends
 * further pause updates. Failures are logged and never thrown; the pause updater also clears
 * _TaskResult when one fails.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;
using Editor.Bll.Validate.Template;
using System.Collections.Concurrent;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    ///  业务逻辑  修复损坏时使用
    /// </summary>
    public partial class BSeniorDetail
    {
        /// <summary>
        /// 还原备份新增列
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MSeniorDetail aSource)
        {
            // An exception here is only logged, so the caller gets no signal, and fields assigned
            // before the failure stay restored.
            try
            {
                // A null record is ignored and nothing is changed.
                if (aSource != null)
                {
                    // Each live field is overwritten by its Bak counterpart. This covers the text
                    // and URL fields, Tag, Pause, Repeat and the three relation fields, so the
                    // record returns to the saved state as a whole.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.SubpathH11 = aSource.SubpathH11Bak;
                    aSource.SubpathH1Des1 = aSource.SubpathH1Des1Bak;
                    aSource.SubpathH12 = aSource.SubpathH12Bak;
                    aSource.SubpathH1Des2 = aSource.SubpathH1Des2Bak;
                    aSource.SubpathH13 = aSource.SubpathH13Bak;
                    aSource.SubpathH1Des3 = aSource.SubpathH1Des3Bak;
                    aSource.SubpathUrl = aSource.SubpathUrlBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Orders two records by the position stored for their UUID in dicpost. A UUID missing from
        /// the map counts as -1, so it sorts before every mapped record. For example, with map
        /// {10:3, 20:1}, comparing UUID 10 with 20 gives 3 &gt; 1 and returns 1.
        /// </summary>
        private sealed class PositionComparer
        {
            /// <summary>
            /// Must be assigned before Compare is called, because Compare reads it without a null
            /// check.
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;

            internal int Compare(MSeniorDetail xm, MSeniorDetail ym)
            {
                // Both indexes start at -1. TryGetValue overwrites value even on a miss, but an
                // index takes the value only when its lookup succeeds, so a missing UUID keeps -1.
                int value = -1;
                int xIndex = value;
                int yIndex = value;
                if (dicpost.TryGetValue(xm.UUID, out value))
                {
                    xIndex = value;
                }
                if (dicpost.TryGetValue(ym.UUID, out value))
                {
                    yIndex = value;
                }
                // Returns fixed -1/0/1 from explicit comparisons rather than a subtraction of the
                // two indexes.
                if (xIndex > yIndex)
                {
                    return 1;
                }
                if (xIndex < yIndex)
                {
                    return -1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Checks one named column of aItem against aKey and appends each error to the shared
        /// ValidationResultList. When aValidAll is false, the first error sets needBreak, and every
        /// later call then returns at once.
        /// </summary>
        private sealed class ColumnValidator
        {
            public DBKey aKey;
            public MSeniorDetail aItem;
            public List<ValidResult> ValidationResultList;
            public bool aValidAll;
            public bool needBreak;


            /// <summary>
            /// The column is matched against a fixed set of names, each tied to one text field of
            /// aItem. A name outside that set leaves validResult null, so nothing is recorded for
            /// it.
            /// </summary>
            internal void ValidateColumn(string column)
            {
                try
                {
                    // Skips the work once an earlier error has already stopped checking in
                    // stop-at-first-error mode.
                    if (needBreak)
                    {
                        return;
                    }
                    ValidResult validResult = null;
                    if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(178))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.Title, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(426))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.DescText, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(240))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.ShowUrl, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(258))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.TargetUrl, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(280))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.PicImg, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1376))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH11, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(2056))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH1Des1, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1400))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH12, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(2086))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH1Des2, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(1424))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH13, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(2116))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathH1Des3, column);
                    }
                    else if (column == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(2146))
                    {
                        validResult = SeniorDetailValidate.Validate(aKey, aItem.SubpathUrl, column);
                    }
                    // The flag is read again after validation, so a stop set in the meantime by
                    // another call sharing this instance drops this result instead of adding a
                    // second error.
                    if (needBreak)
                    {
                        return;
                    }
                    if (validResult != null && validResult.IsError)
                    {
                        // Stamps the record UUID and column name on the result, so the caller can
                        // tell which record and field failed.
                        validResult.UUID = aItem.UUID;
                        validResult.ColumnName = column.ToString();
                        // The list is locked because several calls can add to the same list.
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(validResult);
                        }
                        // In stop-at-first-error mode, this flag makes every later ValidateColumn
                        // call return at its first check.
                        if (!aValidAll)
                        {
                            needBreak = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged, and the column then adds no result and does not set
                    // needBreak.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            }
        }


        /// <summary>
        /// Runs the command from GetConflictValidCommand once for the given parent UUID on aConn,
        /// which must be open and set beforehand.
        /// </summary>
        private sealed class ParentTagChanger
        {
            public DbConnection aConn;


            internal void ChangeTagByParent(long ParentUuid)
            {
                try
                {
                    // The command is built with 0, and the real parent UUID is bound as a
                    // parameter just before execution. The command is disposed after this one run.
                    using (DbCommand dbCommand = BSeniorDetail.iSeniorDetail.GetConflictValidCommand(aConn, 0L))
                    {
                        BSeniorDetail.iSeniorDetail.SetParameter(dbCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(122782), ParentUuid);
                        BSeniorDetail.iSeniorDetail.ExecuteNonQuery(dbCommand);
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            }
        }


        /// <summary>
        /// Runs the default-tag command built from aIndexs on aConn, a single statement for the
        /// whole list.
        /// </summary>
        private sealed class DefaultTagSetter
        {
            public DbConnection aConn;
            public List<long> aIndexs;


            internal void SetDefaultTag(List<long> taskUuid)
            {
                try
                {
                    // Failures while building or running the command are logged, and the caller is
                    // not told.
                    using (DbCommand dbCommand = BSeniorDetail.iSeniorDetail.GetDefaultTagCommand(aConn, aIndexs))
                    {
                        BSeniorDetail.iSeniorDetail.ExecuteNonQuery(dbCommand);
                    }
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            }
        }


        /// <summary>
        /// Sets the pause state to aData for every record whose UUID is in the given batch. It
        /// reads each row, writes it back with an updated tag and timestamp, records its group in
        /// _TreeStatus and reports progress. _TaskResult and aComm.IsCancel are checked before the
        /// batch and before each row, so a failure or a cancel stops the work.
        /// </summary>
        private sealed class PauseUpdater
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


            internal void UpdatePause(List<long> taskUuid)
            {
                try
                {
                    // Returns without any database work when an earlier call has already failed.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> list = new List<SqlWhere>();
                    // Limits the select to rows whose key is one of the UUIDs in this batch.
                    SqlWhere whereContain = BSeniorDetail.iSeniorDetail.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    list.Add(whereContain);
                    // The select, update and tag commands are built once per batch. Each row then
                    // only rebinds their parameters, so a batch of 500 rows reuses three commands
                    // instead of building 1500.
                    using (DbCommand aSelectCmd = BSeniorDetail.iSeniorDetail.GetSelectCommand(_DBHelper.Conn, list, null, null, _SelectColumns))
                    {
                        using (DbCommand aUpdate = BSeniorDetail.iSeniorDetail.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (DbCommand dbCommand = BSeniorDetail.iSeniorDetail.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (DbDataReader dbDataReader = BSeniorDetail.iSeniorDetail.ExecuteReader(aSelectCmd))
                                {
                                    if (dbDataReader != null)
                                    {
                                        while (dbDataReader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MSeniorDetail mSeniorDetail = new MSeniorDetail();
                                            // Only the columns in _SelectColumns are filled, so
                                            // the model carries just what the update and tag steps
                                            // need.
                                            BSeniorDetail.ReaderToModel(dbDataReader, mSeniorDetail, _SelectColumns);
                                            // A Default tag becomes Update to mark the row as
                                            // changed. Any other tag is kept, so a record already
                                            // tagged another way keeps that tag.
                                            if (mSeniorDetail.Tag == ETagType.Default)
                                            {
                                                mSeniorDetail.Tag = ETagType.Update;
                                            }
                                            mSeniorDetail.Pause = aData;
                                            mSeniorDetail.LastUpdateTime = _UpdateTime;
                                            // The key parameter is bound first. The values for the
                                            // _UpdateColumns list are then bound from the model,
                                            // so only those columns are written.
                                            BSeniorDetail.iSeniorDetail.SetParameter(aUpdate, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorDetail.UUID);
                                            BSeniorDetail.iSeniorDetail.SetParameter(aUpdate, mSeniorDetail, _UpdateColumns);
                                            BSeniorDetail.iSeniorDetail.ExecuteNonQuery(aUpdate);

                                            // The extra tag command runs only when IgnoreTagCheck
                                            // in the editor config is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                BSeniorDetail.iSeniorDetail.SetParameter(dbCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), mSeniorDetail.UUID);
                                                BSeniorDetail.iSeniorDetail.ExecuteNonQuery(dbCommand);
                                            }

                                            // Records the row's group UUID under SeniorDetail, so
                                            // the tree editing status can reflect the change.
                                            _TreeStatus.Add(EDataType.SeniorDetail, mSeniorDetail.GroupUUID);
                                            // The counter is passed by reference to a shared
                                            // helper, so it counts every row processed. With a
                                            // total of 1000, the 250th row reports 250 of 1000.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After the error is logged, clearing _TaskResult makes every later
                    // UpdatePause call and row loop stop at its first check.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }


        private sealed partial class ColumnUpdater
        {
            /// <summary>
            /// Holds the state for writing aData into the column named aColumn across records. It
            /// carries the same task, connection, tree-status, timestamp and progress fields as the
            /// pause updater, plus an error model, a validation column name and two predicates over
            /// LocalStatusModel.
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
            public Predicate<LocalStatusModel> FirstMatch;
            public Predicate<LocalStatusModel> SecondMatch;
        }
    }
}
