/*
 * Applies bulk edits to SeniorHotspotGuide rows one batch of UUIDs at a time. Each Run selects the
 * batch's rows and maps each one into an MSeniorHotspotGuide. It changes the row in memory and
 * writes it back through an update command built once and reused for every row. It can also run a
 * default-tag command, then marks the row's group in the tree status and reports progress. A task
 * shares state across calls: _TaskResult must start true, and once it turns false (from an
 * exception) later calls return immediately, as they do when the command is cancelled.
 */
using Privonex.MainSDK.V2;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Pro.Common;
using Editor.Domain.Config;
using Jw.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        private sealed partial class ResetColumnValueTask
        {
            /// <summary>
            /// Sets Pause to aData on every row whose UUID is in taskUuid. Tag, Pause and
            /// LastUpdateTime are the values that reach the database through _UpdateColumns.
            /// </summary>
            internal void Run(List<long> taskUuid)
            {
                try
                {
                    // Returns before any query when an earlier batch has failed or the user has
                    // cancelled. The same check is repeated per row below, so a cancel stops
                    // mid-batch.
                    if (_TaskResult == false) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> lWhere = new List<SqlWhere>();
                    // One condition matches the UUID against the whole taskUuid list, so a single
                    // select covers the batch.
                    SqlWhere mWhere = IDB.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    lWhere.Add(mWhere);
                    using (DbCommand tSelect = IDB.GetSelectCommand(_DBHelper.Conn, lWhere, null, null, _SelectColumns))
                    {
                        // The update and default-tag commands are created once per batch and only
                        // their parameters are rebound for each row, which avoids rebuilding SQL
                        // per row.
                        using (DbCommand tUpdate = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand tDefaultTag = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader tReader = IDB.ExecuteReader(tSelect))
                                {
                                    // A null reader ends the batch without changing _TaskResult,
                                    // so it is treated as success with nothing processed.
                                    if (tReader == null) return;
                                    while (tReader.Read())
                                    {
                                        if (_TaskResult == false) return;
                                        if (aComm.IsCancel) return;
                                        MSeniorHotspotGuide mData = new MSeniorHotspotGuide();
                                        ReaderToModel(tReader, mData, _SelectColumns);
                                        // Only untouched rows are promoted to Update. A row that
                                        // already carries another tag keeps it, so the edit does
                                        // not overwrite an existing tag.
                                        if (mData.Tag == ETagType.Default)
                                        {
                                            mData.Tag = ETagType.Update;
                                        }
                                        // Pause is set for every row, whatever its tag.
                                        mData.Pause = aData;
                                        mData.LastUpdateTime = _UpdateTime;
                                        // The UUID is bound separately as the row key; the next
                                        // call binds the values of the columns being written.
                                        IDB.SetParameter(tUpdate, "UUID", mData.UUID);
                                        IDB.SetParameter(tUpdate, mData, _UpdateColumns);
                                        IDB.ExecuteNonQuery(tUpdate);
                                        // The default-tag command runs only when IgnoreTagCheck is
                                        // exactly 0; any other value skips it.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            IDB.SetParameter(tDefaultTag, "UUID", mData.UUID);
                                            IDB.ExecuteNonQuery(tDefaultTag);
                                        }
                                        // The edit mark goes on the row's group, so several rows
                                        // in one group mark the same tree node.
                                        _TreeStatus.Add(EDataType.SeniorHotspotGuide, mData.GroupUUID); //在树上保存修改标记  
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        // Progress is reported after each row as current out of
                                        // total, using the counter just incremented.
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception mEx)
                {
                    // The error is logged and _TaskResult is cleared, so later rows and batches
                    // stop. Rows already updated before the failure remain written, as this method
                    // opens no transaction.
                    LogContext.GetLogger().Print.Error(mEx);
                    _TaskResult = false;
                }
            }
        }

        /// <summary>
        /// Writes one string value into one named column of every selected row and keeps the row's
        /// per-column validation entries in LocalStatus up to date.
        /// </summary>
        private sealed class WriteColumnValueTask
        {
            /// <summary>
            /// Source of the cancel flag and the progress sink.
            /// </summary>
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            /// <summary>
            /// Column name matched in the switch below. A null or unmatched name changes no content
            /// column, but the row is still written with its new tag, LocalStatus and
            /// LastUpdateTime.
            /// </summary>
            public string aColumn;
            public string aData;
            public TreeEditStatusFactory _TreeStatus;
            /// <summary>
            /// Must be true before Run is first called, otherwise Run returns at once.
            /// </summary>
            public bool _TaskResult;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            /// <summary>
            /// When set, replaces the row's entry for ValidColumn; when null, that entry is
            /// removed.
            /// </summary>
            public LocalStatusModel _ErrorModel;
            public string ValidColumn;
            public DateTime _UpdateTime;
            /// <summary>
            /// Rows processed so far across all batches, compared with _TaskTotalCount for
            /// progress.
            /// </summary>
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void Run(List<long> taskUuid)
            {
                try
                {
                    if (_TaskResult == false) return;
                    if (aComm.IsCancel) return;
                    List<SqlWhere> lWhere = new List<SqlWhere>();
                    SqlWhere mWhere = IDB.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                    lWhere.Add(mWhere);
                    using (DbCommand tSelect = IDB.GetSelectCommand(_DBHelper.Conn, lWhere, null, null, _SelectColumns))
                    {
                        // The column list is converted to an array here and again for each row
                        // when parameters are bound.
                        using (DbCommand tUpdate = IDB.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand tDefaultTag = IDB.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader tReader = IDB.ExecuteReader(tSelect))
                                {
                                    if (tReader == null) return;
                                    while (tReader.Read())
                                    {
                                        if (_TaskResult == false) return;
                                        if (aComm.IsCancel) return;
                                        MSeniorHotspotGuide mData = new MSeniorHotspotGuide();
                                        ReaderToModel(tReader, mData, _SelectColumns);
                                        // LocalStatus stores the list of validation entries as
                                        // JSON; the result may be null, which both branches below
                                        // handle.
                                        List<LocalStatusModel> lLocal = JsonHelper.Deserialize<List<LocalStatusModel>>(mData.LocalStatus);
                                        if (_ErrorModel != null)
                                        {
                                            if (lLocal == null)
                                            {
                                                lLocal = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                // Entries for ValidColumn are removed before
                                                // _ErrorModel is appended. Example: entries for
                                                // Title and PicImg, with ValidColumn Title and an
                                                // error set, become PicImg plus the new error; with
                                                // no error they become PicImg alone.
                                                lLocal.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                            lLocal.Add(_ErrorModel);
                                        }
                                        else
                                        {
                                            if (lLocal != null)
                                            {
                                                lLocal.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                        }
                                        // An empty or missing list is stored as an empty string
                                        // rather than as an empty JSON array.
                                        if (lLocal == null || lLocal.Count == 0)
                                        {
                                            mData.LocalStatus = "";
                                        }
                                        else
                                        {
                                            mData.LocalStatus = JsonHelper.SerializeObject(lLocal);
                                        }
                                        // Only rows still tagged Default are promoted to Update;
                                        // any other tag is kept.
                                        if (mData.Tag == ETagType.Default)
                                        {
                                            mData.Tag = ETagType.Update;
                                        }
                                        if (aColumn != null)
                                        {
                                            switch (aColumn)
                                            {
                                                case "Title":
                                                    mData.Title = aData;
                                                    break;
                                                case "DescText":
                                                    mData.DescText = aData;
                                                    break;
                                                case "TargetUrl":
                                                    mData.TargetUrl = aData;
                                                    break;
                                                case "ShowUrl":
                                                    mData.ShowUrl = aData;
                                                    break;
                                                case "PicImg":
                                                    mData.PicImg = aData;
                                                    break;
                                                case "H11":
                                                    mData.H11 = aData;
                                                    break;
                                                case "H21":
                                                    mData.H21 = aData;
                                                    break;
                                                case "H31":
                                                    mData.H31 = aData;
                                                    break;
                                                case "SubpathText11":
                                                    mData.SubpathText11 = aData;
                                                    break;
                                                case "SubpathText12":
                                                    mData.SubpathText12 = aData;
                                                    break;
                                                case "SubpathText13":
                                                    mData.SubpathText13 = aData;
                                                    break;
                                                case "TargetUrl1":
                                                    mData.TargetUrl1 = aData;
                                                    break;
                                                case "SubpathText21":
                                                    mData.SubpathText21 = aData;
                                                    break;
                                                case "SubpathText22":
                                                    mData.SubpathText22 = aData;
                                                    break;
                                                case "SubpathText23":
                                                    mData.SubpathText23 = aData;
                                                    break;
                                                case "TargetUrl2":
                                                    mData.TargetUrl2 = aData;
                                                    break;
                                                case "SubpathText31":
                                                    mData.SubpathText31 = aData;
                                                    break;
                                                case "SubpathText32":
                                                    mData.SubpathText32 = aData;
                                                    break;
                                                case "SubpathText33":
                                                    mData.SubpathText33 = aData;
                                                    break;
                                                case "TargetUrl3":
                                                    mData.TargetUrl3 = aData;
                                                    break;
                                            }
                                        }
                                        // Every row in the batch gets the same timestamp, taken
                                        // from the task rather than from the clock per row.
                                        mData.LastUpdateTime = _UpdateTime;
                                        IDB.SetParameter(tUpdate, "UUID", mData.UUID);
                                        IDB.SetParameter(tUpdate, mData, _UpdateColumns.ToArray());
                                        IDB.ExecuteNonQuery(tUpdate);
                                        // As in the reset task, the default-tag command runs only
                                        // when IgnoreTagCheck is 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            IDB.SetParameter(tDefaultTag, "UUID", mData.UUID);
                                            IDB.ExecuteNonQuery(tDefaultTag);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorHotspotGuide, mData.GroupUUID); //在树上保存修改标记  
                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception mEx)
                {
                    LogContext.GetLogger().Print.Error(mEx);
                    _TaskResult = false;
                }
            }
        }

        private sealed partial class CheckPicColumnValueTask
        {
            /// <summary>
            /// State for the picture-column check. Like the other tasks it carries a command, a
            /// database helper, tree status, a result flag, select and update column sets, progress
            /// counters and an update time. Here the update columns are an array rather than a
            /// list.
            /// </summary>
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public SqlColumn[] _SelectColumn;
            public string[] _UpdateColumn;
            public string _DefaultUrl;
            /// <summary>
            /// Names of the columns whose values are covered by the check.
            /// </summary>
            public List<string> _ValidColumns;
            public string _Para;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
        }
    }
}
