using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.BLL.Factory;
using App.Logging;
namespace Editor.BLL.ImportExport.Export
{
    public class WindowsExportBatch
    {
        private TaskCommand _Comm;
        private DBKey _Key;
        private List<long> _ListUuid;
        private EBatchEditSelectType _EBatchEditSelectType;
        private ExportHelper _ExportHelper = new ExportHelper();
        private StringReference _StringReference;
        private DbConnection _Conn;
        public WindowsExportBatch(TaskCommand

aComm, DBKey aKey, List<long> aSelectedUuid, EBatchEditSelectType aBatchEditSelectType)
        {
            _Key = aKey;
            _EBatchEditSelectType = aBatchEditSelectType;
            _Comm = aComm;
            _ListUuid = aSelectedUuid;
            _Conn = DalFactory.DBManager.DBConn.GetConn(aKey);
            _StringReference = new StringReference();
        }
        public bool ExportToBatch(out string oBatchText)
        {
            oBatchText = "";
            try
            {
                if (_Comm.IsCancel) { return false; }
                int _TaskTotalCount = _ListUuid.Count;
                int _TaskCurrentCount = 0;
                StringBuilder _ExportSB = new StringBuilder();
                List<string> WindowsColumn = new List<string>();
                if (_EBatchEditSelectType == EBatchEditSelectType.Contain)
                {
                    WindowsColumn.Add("PName");
                    WindowsColumn.Add("GName");
                }
                WindowsColumn.AddRange(ExportColumnConfig.Windows_Batch);
                if (_Comm.IsCancel) { return false; }
                List<SqlColumn> _WindowsSelectColumn = new List<SqlColumn>();
                // The key (UUID) and ID are always selected, even when the configured
                // columns omit them. This lets ReaderToModel fill the identity of each
                // record.
                _WindowsSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.UUID,
                    TableName = JW_Windows.TableName
                });
                _WindowsSelectColumn.Add(new SqlColumn()
                {
                    ColumnName = Editor.Domain.EditorDB.TableColumn.CWindows.ID,
                    TableName = JW_Windows.TableName
                });
                foreach (string item in WindowsColumn)
                {
                    // PName and GName are export columns only. They are not columns of the windows
                    // table, so they must not be added to the select list.
                    if (item == "PName" || item == "GName")
                    {
                        continue;
                    }
                    _WindowsSelectColumn.Add(new SqlColumn()
                    {
                        ColumnName = item,
                        TableName = JW_Windows.TableName
                    });
                }
                // Each batch holds at most EditorConfig.TaskCount identifiers, so one query's
                // IN-style filter stays bounded. A failing batch is logged and the export ends
                // with a failure result.
                foreach (var _ListUuidPart in TaskSplitHelper<long>.SplitCollectionsByPer(_ListUuid, EditorConfig.TaskCount))
                {
                    try
                    {
                        List<SqlWhere> _SqlWheres = new List<SqlWhere>();
                        SqlWhere _Index = DalFactory.EditorDB.Windows.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CWindows.UUID, _ListUuidPart);
                        _SqlWheres.Add(_Index);

                        // GetDataReader only logs a failing query or row, so a batch whose reader
                        // did not run to its end makes the export return false.
                        bool _BatchRead = false;
                        EditorDB.BWindows.GetDataReader(DalFactory.EditorDB.Windows.GetSelectUnionCommand(_Conn, _SqlWheres, null, null, _WindowsSelectColumn.ToArray()), (_Reader) =>
                        {
                            while (_Reader.Read())
                            {
                                // Cancelling mid-batch returns from the reader callback before
                                // its end, so the export returns false after it.
                                if (_Comm.IsCancel) { return; }
                                MWindows _Windows = new MWindows();
                                EditorDB.BWindows.ReaderToModel(_Reader, _Windows, _WindowsSelectColumn.ToArray());
                                if (_EBatchEditSelectType == EBatchEditSelectType.Contain)
                                {
                                    // The grouping columns are not in the select list built above,
                                    // so they are read by name straight from the reader. The
                                    // select command must therefore return them in Contain mode.
                                    _Windows.PName = _Reader["PName"].ToString();
                                    _Windows.GName = _Reader["GName"].ToString();
                                }
                                List<string> _TextList = ToStringList(_Windows, WindowsColumn);
                                // Tabs go only between fields, so a row of n columns has n-1 tabs.
                                // For example, 3 columns give "a\tb\tc".
                                for(int i = 0; i < _TextList.Count; i++)
                                {
                                    _ExportSB.Append(_TextList[i]);
                                    if (i != _TextList.Count - 1)
                                    {
                                        _ExportSB.Append("\t");
                                    }
                                }
                                _ExportSB.AppendLine();
                                // Progress counts rows actually read, against the number of
                                // selected identifiers. Identifiers with no matching row keep the
                                // count below the total.
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                _Comm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                            }
                            _BatchRead = true;
                        });
                        if (!_BatchRead) { return false; }
                        // The builder accumulates across batches, so this overwrites the output
                        // with everything exported so far. If a later batch fails, the text from
                        // earlier batches is still returned.
                        oBatchText = _ExportSB.ToString();
                    }
                    catch(Exception ex)
                    {
                        LogContext.GetLogger().Print.Error(ex);
                        return false;
                    }
                }
                
                // Every batch was read to its end, so the text holds every selected row found.
                return true;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }
        private List<string> ToStringList(MWindows aWindows, List<string> aCommand)
        {
            try
            {
                // A null return here makes _TextList.Count throw in the caller, which makes the
                // export return false.
                if (aWindows == null) { return null; }
                List<string> aList = new List<string>();
                foreach (string item in aCommand)
                {
                    // Each cell value is passed through the string reference cache before it is
                    // added to the row.
                    aList.Add(_StringReference.GetReference(_ExportHelper.Windows_GetText(_Key,aWindows,item)));
                }
                return aList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
