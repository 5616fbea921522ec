/*
 * Copies selected phone records to the clipboard as comma-separated text, with a title row and
 * optional report columns. The constructor stores the task command, database key, selected UUIDs
 * and export options, and gets a connection once. ExportToClipboard builds the title row, queries
 * the UUIDs batch by batch on that connection, turns each row into an MPhone and asks
 * GetLineString for its field texts. All rows go into one StringBuilder, and after each batch the
 * whole text so far is put on the clipboard. Cancellation, a failed batch or any exception makes
 * it return false.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Editor.BLL.ImportExport.Export
{
    public class PhoneExportClipboard
    {
        private TaskCommand _TaskCommand;
        private DBKey _DBKey;
        private List<long> _SelectedUuid;
        private ExportSelectModel _ExportSelectModel;
        /// <summary>
        /// Taken once from the connection manager for aKey in the constructor, and shared by the
        /// command of every batch.
        /// </summary>
        private DbConnection _DbConn;
        private ExportHelper _ExportHelper;
        /// <summary>
        /// GetLineString passes each text from _ExportHelper through GetReference on this object
        /// before adding it to a line.
        /// </summary>
        private StringReference _StringReference;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhoneExportClipboard(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
        {
            _ExportHelper = new ExportHelper();
            this._DBKey = aKey;
            this._ExportSelectModel = aData;
            this._TaskCommand = aComm;
            this._SelectedUuid = aSelectedUuid;
            this._DbConn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringReference = new StringReference();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExportToClipboard()
        {
            try
            {
                // Cancellation is checked here before any work, again before querying, and once
                // per row read.
                if (this._TaskCommand.IsCancel)
                {
                    return false;
                }

                // The total is the number of selected UUIDs, while the current count rises by one
                // per row read, so progress is reported as rows against UUIDs.
                int _TaskTotalCount = this._SelectedUuid.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();

                // Number and Agent lead the phone columns. They get titles and cell texts like the
                // others, but they are left out of the selected columns, and their values are read
                // from the reader by name.
                List<string> PhoneColumn = new List<string>() { WordConst.Number, WordConst.Agent };

                PhoneColumn.AddRange(ExportColumnConfig.Phone_Basic);
                List<string> ReportColumn = new List<string>();
                ReportColumn.AddRange(ExportColumnConfig.Report_Basic);

                //添加标题行
                if (_ExportSelectModel.NeedID)
                {
                    // With NeedID the title row starts with a "%" field, matching the ID that
                    // GetLineString puts first in each line.
                    _ExportSB.Append("%");
                    _ExportSB.Append(WordConst.Comma);
                }
                for (int i = 0; i < PhoneColumn.Count; i++)
                {
                    // Titles are looked up by column name and joined with commas, with no comma
                    // after the last one.
                    _ExportSB.Append(ExportColumnSource.PhoneColumn[PhoneColumn[i]].Title);
                    if (i != PhoneColumn.Count - 1)
                    {
                        _ExportSB.Append(WordConst.Comma);
                    }
                }
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    _ExportSB.Append(WordConst.Comma);
                    // This fixed title stands above the date range that GetLineString adds before
                    // the report values. With NeedID, four phone columns and five report columns,
                    // the title row and each line both have 1+4+1+5 = 11 fields.
                    _ExportSB.Append("报表");
                    _ExportSB.Append(WordConst.Comma);

                    for (int i = 0; i < ReportColumn.Count; i++)
                    {
                        _ExportSB.Append(ExportColumnSource.ReportColumn[ReportColumn[i]].Title);
                        if (i != ReportColumn.Count - 1)
                        {
                            _ExportSB.Append(WordConst.Comma);
                        }
                    }
                }

                //查询字段
                if (this._TaskCommand.IsCancel)
                {
                    return false;
                }
                List<SqlColumn> _PhoneSelectColumn = new List<SqlColumn>();
                // UUID and GroupID are selected in addition to the export columns, ahead of them,
                // so ReaderToModel receives both.
                _PhoneSelectColumn.Add(new SqlColumn() { ColumnName = MPhone.EqualsField.UUID, TableName = Editor.Domain.EditorDB.JW_Phone.TableName });
                _PhoneSelectColumn.Add(new SqlColumn() { ColumnName = MPhone.EqualsField.GroupID, TableName = Editor.Domain.EditorDB.JW_Phone.TableName });
                foreach (string aCol in PhoneColumn)
                {
                    if (aCol == WordConst.Number || aCol == WordConst.Agent)
                    {
                        continue;
                    }
                    _PhoneSelectColumn.Add(new SqlColumn() { ColumnName = aCol, TableName = Editor.Domain.EditorDB.JW_Phone.TableName });
                }


                //分批处理
                var _SelectEntity = TaskSplitHelper<long>.SplitCollectionsByPer(this._SelectedUuid, EditorConfig.TaskCount);
                // Selected UUIDs are split using EditorConfig.TaskCount, and each batch is
                // filtered with a contains condition on UUID. If the split gives no batches, the
                // clipboard is left untouched and the method returns true.
                foreach (var aItem in _SelectEntity)
                {
                    // An exception in one batch is logged and the method returns false.
                    try
                    {
                        List<SqlWhere> _ListWhere = new List<SqlWhere>();
                        SqlWhere _CondWhere = DalFactory.EditorDB.Phone.GetWhereContain(ESqlConnectionSign.And, MPhone.EqualsField.UUID, aItem);
                        _ListWhere.Add(_CondWhere);
                        DbCommand _Cmd = null;
                        // With reports shown, the full command also takes the report filter's
                        // start date, end date and device type. Otherwise the union command is
                        // built from the same conditions and columns.
                        if (_ExportSelectModel.ReportFilter.IsShowReport)
                        {
                            _Cmd = DalFactory.EditorDB.Phone.GetSelectFullCommand(this._DbConn,
                                                                        _ExportSelectModel.ReportFilter.StartDate,
                                                                        _ExportSelectModel.ReportFilter.EndDate,
                                                                        _ExportSelectModel.ReportFilter.DeviceType,
                                                                        _ListWhere,
                                                                        null,
                                                                        null,
                                                                        _PhoneSelectColumn.ToArray());
                        }
                        else
                        {
                            //增加附表查询参数
                            _Cmd = DalFactory.EditorDB.Phone.GetSelectUnionCommand(this._DbConn,
                                                                    _ListWhere,
                                                                    null,
                                                                    null,
                                                                    _PhoneSelectColumn.ToArray());
                        }

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the method return false.
                        bool _BatchRead = false;
                        BPhone.GetDataReader(_Cmd, (_Reader) =>
                        {
                            while (_Reader.Read())
                            {
                                // The line break comes before each row, so the title row is the
                                // first line and the text has no trailing break. A cancel seen
                                // just below still leaves one empty line in the builder.
                                _ExportSB.AppendLine();
                                if (this._TaskCommand.IsCancel)
                                {
                                    // This leaves the current batch's reader before its end, so
                                    // the method returns false.
                                    return;
                                }
                                MPhone _Model = new MPhone();
                                BPhone.ReaderToModel(_Reader, _Model, _PhoneSelectColumn.ToArray());
                                // PName and GName come from the Number and Agent result fields,
                                // which ReaderToModel is not given because they are not in
                                // _PhoneSelectColumn.
                                _Model.PName = _Reader[WordConst.Number].ToString();
                                _Model.GName = _Reader[WordConst.Agent].ToString();
                                //处理报表数据
                                if (_ExportSelectModel.ReportFilter.IsShowReport)
                                {
                                    Object _Temp = null;

                                    _Temp = _Reader["rctr"];
                                    if (_Temp != DBNull.Value)
                                    {
                                        _Model.RCtr = _Temp.ToDouble();
                                    }

                                    _Temp = _Reader["rimpression"];
                                    if (_Temp != DBNull.Value)
                                    {
                                        // Unboxing with a cast needs the boxed value to be exactly
                                        // Int64, otherwise it throws and the method returns
                                        // false.
                                        _Model.RImpression = (long)_Temp;
                                    }

                                    _Temp = _Reader["rclick"];
                                    if (_Temp != DBNull.Value)
                                    {
                                        // Same exact-Int64 unboxing rule as for rimpression.
                                        _Model.RClick = (long)_Temp;
                                    }

                                    _Temp = _Reader["rcpc"];
                                    if (_Temp != DBNull.Value)
                                    {
                                        _Model.RCpc = _Temp.ToDouble();
                                    }

                                    _Temp = _Reader["rcost"];
                                    if (_Temp != DBNull.Value)
                                    {
                                        _Model.RCost = _Temp.ToDouble();
                                    }
                                }

                                // If GetLineString returns null, reading _Line.Count throws, and
                                // GetDataReader logs it.
                                List<string> _Line = GetLineString(_Model, PhoneColumn, ReportColumn);
                                // Fields are joined with WordConst.Comma as in the title row, so
                                // each line matches the titles field by field.
                                for (int i = 0; i < _Line.Count; i++)
                                {
                                    _ExportSB.Append(_Line[i]);
                                    if (i != _Line.Count - 1)
                                    {
                                        _ExportSB.Append(WordConst.Comma);
                                    }
                                }
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                // Progress is reported after every row, not per batch.
                                this._TaskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                            // Reached only when the reader loop runs out of rows. A cancel returns
                            // before this line, and an exception thrown inside the callback skips
                            // it.
                            _BatchRead = true;
                        });
                        if (!_BatchRead)
                        {
                            return false;
                        }
                        // After each finished batch, the whole text so far, title row included,
                        // replaces the clipboard content. If a later batch fails or is cancelled,
                        // the clipboard keeps the rows of the earlier batches. The write is handed
                        // to InvokeHelper with Application.Current instead of being run directly
                        // on the calling thread.
                        InvokeHelper.Invoke(Application.Current, () =>
                        {
                            MyClipboard.SetDataObject(_ExportSB.ToString());
                        });
                    }
                    catch (Exception ex)
                    {
                        // A failure in this batch ends the export, and later batches are not read.
                        var _Log = LogContext.GetLogger().Print;
                        _Log.Error(ex);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                var _Log = LogContext.GetLogger().Print;
                _Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one row's cell texts in the title row's order: the ID when NeedID is set, then
        /// each phone column's text from ExportHelper passed through _StringReference. With reports
        /// shown, it returns a second list holding those same texts, followed by the report
        /// filter's date range and each report column's text. A null model or any exception gives
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetLineString(MPhone aModel, List<string> PhoneColumn, List<string> ReportColumn)
        {
            try
            {
                if (aModel == null)
                {
                    return null;
                }
                List<string> _ReturnData = new List<string>();
                if (_ExportSelectModel.NeedID)
                {
                    _ReturnData.Add(aModel.ID.ToString());
                }

                foreach (string _HeaderModelField in PhoneColumn)
                {
                    _ReturnData.Add(_StringReference.GetReference(_ExportHelper.Phone_GetText(_DBKey, aModel, _HeaderModelField)));
                }

                List<string> _ReturnData2 = new List<string>();
                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    // The report list starts as a copy of the phone texts, so both return paths
                    // begin with the same fields. The phone-only list is returned when reports are
                    // off.
                    _ReturnData2.AddRange(_ReturnData);
                    // The same date range text is repeated on every line, under the fixed report
                    // title field.
                    _ReturnData2.Add(_ExportSelectModel.ReportFilter.GetDateRange());
                    foreach (string _HeaderModelField in ReportColumn)
                    {
                        _ReturnData2.Add(_StringReference.GetReference(_ExportHelper.Phone_GetText(_DBKey, aModel, _HeaderModelField)));
                    }
                }

                if (_ExportSelectModel.ReportFilter.IsShowReport)
                {
                    return _ReturnData2;
                }
                else
                {
                    return _ReturnData;
                }
            }
            catch (Exception ex)
            {
                var _Log = LogContext.GetLogger().Print;
                _Log.Error(ex);
                return null;
            }
        }
    }
}
