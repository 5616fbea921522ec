/*
 * Exports short guide records, chosen by ID, to a CSV file. The constructor opens a database
 * connection and starts a background thread that takes row lists from a blocking queue and writes
 * each one as a CSV record until a null item arrives. ToShortGuidesExport runs either
 * ExportReport, which loads every record into one list, or ExportBasic, which reads chunks through
 * a data reader. Each of them queues a header row and then one row per record. The caller then
 * queues the null end marker and polls until the writer sets _writeFinished. Cancellation through
 * the shared TaskCommand is checked throughout, and a writer failure sets IsCancel so the wait
 * ends with false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using App.Logging;
using CsvHelper;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Export;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.ImportExport.Export;

public class ShortGuidesExportCsv
{
	/// <summary>
	/// Shared task state: read for IsCancel and IsComplate, set to cancelled by the writer thread
	/// on failure, and given progress through ReportValue.
	/// </summary>
	private TaskCommand _taskCommand;

	/// <summary>
	/// Header index of the report date-range column in ExportBasic, equal to the label cell plus
	/// the optional ID cell plus the Columns titles; AddBasicRow pads each row up to it.
	/// </summary>
	private int _reportColumnStart;

	/// <summary>
	/// Set by the writer thread only after the file is disposed; the wait loop in
	/// ToShortGuidesExport polls it.
	/// </summary>
	private bool _writeFinished;

	private Thread _writerThread;

	private ExportSelectModel _exportData;

	private DBKey _dbKey;

	private List<long> _selectedIds;

	private DbConnection _connection;

	private ExportHelper _exportHelper = new ExportHelper();

	/// <summary>
	/// Holds the most recent row that AddReportRow queued for each data type.
	/// </summary>
	private ConcurrentDictionary<EDataType, List<string>> _lastRows = new ConcurrentDictionary<EDataType, List<string>>();

	private Editor.Domain.Common.StringCache.StringReference _stringReference;

	/// <summary>
	/// Caches the display name of each data type, so GetAttachBinderData runs once per type.
	/// </summary>
	private ConcurrentDictionary<EDataType, string> _dataTypeNames = new ConcurrentDictionary<EDataType, string>();

	/// <summary>
	/// Carries rows from the export thread to the writer thread; a null item is the end-of-data
	/// signal.
	/// </summary>
	private BlockingCollection<List<string>> _rowQueue;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShortGuidesExportCsv(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, ExportSelectModel aData)
	{
		_dbKey = aKey;
		_exportData = aData;
		_taskCommand = aComm;
		_selectedIds = aSelectedUuid;
		// ExportBasic builds its commands on this connection, while ExportReport passes _dbKey
		// instead.
		_connection = DalFactory.DBManager.DBConn.GetConn(aKey);
		// The writer thread starts here, so the file at FilePath is created or truncated as soon
		// as the object exists, before any export runs.
		InitWriter(aData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WriteCsvLoop()
	{
		// A failure to open or write the file is logged and sets IsCancel, so _writeFinished stays
		// false and the waiting caller leaves on the cancel flag.
		try
		{
			using FileStream fileStream = new FileStream(_exportData.FilePath, FileMode.Create);
			using StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);
			using CsvWriter csvWriter = new CsvWriter(streamWriter, CultureInfo.InvariantCulture, false);
			while (true)
			{
				// Take blocks until a row is queued; the null that ends the loop is added by
				// ToShortGuidesExport after the producer returns.
				List<string> list = _rowQueue.Take();
				if (list == null)
				{
					break;
				}
				// Each string becomes one field; CsvHelper quotes fields that contain delimiters,
				// quotes or line breaks.
				for (int i = 0; i < list.Count; i++)
				{
					csvWriter.WriteField(list[i]);
				}
				csvWriter.NextRecord();
			}
			csvWriter.Dispose();   // closes the writers and the file before the wait ends
			_writeFinished = true;
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			_taskCommand.IsCancel = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ToShortGuidesExport(Func<EDataType, List<string>> GetColumns = null)
	{
		try
		{
			_writeFinished = false;
			bool isSuccess = false;
			if (_exportData.ExportType == EExportSelectType.All)
			{
				// The optional callback is passed on to ExportHelper.GetColumns to choose the
				// report columns.
				isSuccess = ExportReport(GetColumns);
			}
			else
			{
				isSuccess = ExportBasic();
			}
			// The end marker is queued even when the producer failed, so the writer still closes
			// the file.
			_rowQueue.Add(null);
			// Polls every millisecond while calling DoEventHelper.DoEvent; a cancelled or
			// completed task returns false at once without waiting for the writer.
			while (!_writeFinished)
			{
				if (_taskCommand.IsCancel || _taskCommand.IsComplate)
				{
					return false;
				}
				Thread.Sleep(1);
				DoEventHelper.DoEvent();
			}
			// Catches a cancel that was set while the producer ran, after it had returned.
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			return isSuccess;
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool ExportBasic()
	{
		try
		{
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			// Progress is measured against the number of selected IDs, not the number of rows
			// read.
			int _TaskTotalCount = _selectedIds.Count;
			int _TaskCurrentCount = 0;
			// The first two columns are filled from the reader by name into PName and GName, so
			// they are left out of the selected columns below.
			List<string> Columns = new List<string>
			{
				StringTable.StringTable.GetString(50430),
				StringTable.StringTable.GetString(50416)
			};
			List<string> ReportColumn = new List<string>();
			Columns.AddRange(ExportColumnConfig.ShortGuides_Basic);
			// Header: type label, optional ID title, the column titles, and in report mode the
			// date-range title followed by the report titles.
			List<string> list = new List<string>();
			list.Add(StringTable.StringTable.GetString(58294));
			if (_exportData.NeedID)
			{
				list.Add(StringTable.StringTable.GetString(86364));
			}
			foreach (string column in Columns)
			{
				list.Add(ExportColumnSource.ShortGuidesColumn[column].Title);
			}
			if (_exportData.ReportFilter.IsShowReport)
			{
				_reportColumnStart = list.Count;
				ReportColumn.AddRange(ExportColumnConfig.Report_Full);
				list.Add(StringTable.StringTable.GetString(86376));
				foreach (string column2 in ReportColumn)
				{
					list.Add(ExportColumnSource.ReportColumn[column2].Title);
				}
			}
			_rowQueue.Add(list);
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			// Two key columns are always selected; the first is also the column GetWhereContain
			// filters on.
			List<SqlColumn> _SelectColumn = new List<SqlColumn>();
			_SelectColumn.Add(new SqlColumn
			{
				ColumnName = StringTable.StringTable.GetString(27442),
				TableName = JW_ShortGuides.TableName
			});
			_SelectColumn.Add(new SqlColumn
			{
				ColumnName = StringTable.StringTable.GetString(51908),
				TableName = JW_ShortGuides.TableName
			});
			foreach (string column3 in Columns)
			{
				if (!(column3 == StringTable.StringTable.GetString(50430)) && !(column3 == StringTable.StringTable.GetString(50416)))
				{
					_SelectColumn.Add(new SqlColumn
					{
						ColumnName = column3,
						TableName = JW_ShortGuides.TableName
					});
				}
			}
			// An empty selection leaves a header-only file and counts as success.
			if (_selectedIds == null || _selectedIds.Count == 0)
			{
				return true;
			}
			// One query runs per chunk from SplitCollectionsByPer, split by
			// EditorConfig.TaskCount.
			foreach (List<long> item in TaskSplitHelper<long>.SplitCollectionsByPer(_selectedIds, EditorConfig.TaskCount))
			{
				List<SqlWhere> _SqlWhere = new List<SqlWhere>();
				SqlWhere whereContain = DalFactory.EditorDB.ShortGuides.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), item);
				_SqlWhere.Add(whereContain);
				DbCommand useReaderCommand = null;
				// Report mode uses the full command with the filter's date range and device type;
				// otherwise the union command is used.
				if (_exportData.ReportFilter.IsShowReport)
				{
					useReaderCommand = DalFactory.EditorDB.ShortGuides.GetSelectFullCommand(_connection, _exportData.ReportFilter.StartDate, _exportData.ReportFilter.EndDate, _exportData.ReportFilter.DeviceType, _SqlWhere, null, null, _SelectColumn.ToArray());
				}
				else
				{
					useReaderCommand = DalFactory.EditorDB.ShortGuides.GetSelectUnionCommand(_connection, _SqlWhere, null, null, _SelectColumn.ToArray());
				}
				// GetDataReader only logs a failing query or row, so a chunk whose reader
				// did not run to its end makes the export return false.
				bool _BatchRead = false;
				global::Editor.BLL.EditorDB.BShortGuides.GetDataReader(useReaderCommand, delegate(DbDataReader _Reader)
				{
					while (_Reader.Read())
					{
						// Cancelling ends this reader but still marks the chunk as read; later
						// chunks still run their queries, and the check after the loop returns
						// false.
						if (_taskCommand.IsCancel)
						{
							break;
						}
						MShortGuides mShortGuides = new MShortGuides();
						global::Editor.BLL.EditorDB.BShortGuides.ReaderToModel(_Reader, mShortGuides, _SelectColumn.ToArray());
						mShortGuides.PName = _Reader[StringTable.StringTable.GetString(50430)].ToString();
						mShortGuides.GName = _Reader[StringTable.StringTable.GetString(50416)].ToString();
						if (_exportData.ReportFilter.IsShowReport)
						{
							object obj = null;
							// A DBNull report value leaves the model's default in place.
							obj = _Reader[StringTable.StringTable.GetString(86588)];
							if (obj != DBNull.Value)
							{
								mShortGuides.RCtr = MyConvert.ToDouble(obj);
							}
							obj = _Reader[StringTable.StringTable.GetString(86550)];
							if (obj != DBNull.Value)
							{
								// This unboxing cast needs an Int64 value. Any other type throws,
								// and the whole export then ends with false.
								mShortGuides.RImpression = (long)obj;
							}
							obj = _Reader[StringTable.StringTable.GetString(86534)];
							if (obj != DBNull.Value)
							{
								mShortGuides.RClick = (long)obj;
							}
							obj = _Reader[StringTable.StringTable.GetString(86576)];
							if (obj != DBNull.Value)
							{
								mShortGuides.RCpc = MyConvert.ToDouble(obj);
							}
							obj = _Reader[StringTable.StringTable.GetString(86520)];
							if (obj != DBNull.Value)
							{
								mShortGuides.RCost = MyConvert.ToDouble(obj);
							}
							obj = _Reader[StringTable.StringTable.GetString(86520)];
							if (obj != DBNull.Value)
							{
								mShortGuides.RCost = MyConvert.ToDouble(obj);
							}
						}
						// The row is queued first, then progress is reported as current over
						// total.
						AddBasicRow(mShortGuides, Columns, ReportColumn);
						MyTools.CountIncrement(ref _TaskCurrentCount);
						_taskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
					}
					_BatchRead = true;
				});
				if (!_BatchRead)
				{
					return false;
				}
			}
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			return true;
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool ExportReport(Func<EDataType, List<string>> c)
	{
		int _TaskTotalCount;
		int _TaskCurrentCount;
		List<string> Columns;
		try
		{
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			_TaskTotalCount = _selectedIds.Count;
			_TaskCurrentCount = 0;
			Columns = new List<string>();
			List<string> list = new List<string>();
			list.AddRange(ExportColumnConfig.ShortGuides_All);
			list.AddRange(ExportColumnConfig.Report_Full);
			list.AddRange(ExportColumnConfig.ShortGuides_Excess);
			// ExportHelper.GetColumns narrows the full candidate list of basic, report and extra
			// columns.
			Columns = _exportHelper.GetColumns(list, EDataType.ShortGuides, c);
			List<string> list2 = new List<string>();
			list2.Add(StringTable.StringTable.GetString(58294));
			// Each title comes from whichever column map holds the key.
			foreach (string item in Columns)
			{
				if (ExportColumnSource.ShortGuidesColumn.ContainsKey(item))
				{
					list2.Add(ExportColumnSource.ShortGuidesColumn[item].Title);
				}
				if (ExportColumnSource.ReportColumn.ContainsKey(item))
				{
					list2.Add(ExportColumnSource.ReportColumn[item].Title);
				}
			}
			_rowQueue.Add(list2);
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			List<MShortGuides> list3 = null;
			List<SqlColumn> _SelectColumn = new List<SqlColumn>();
			_SelectColumn.Add(new SqlColumn
			{
				ColumnName = StringTable.StringTable.GetString(27442),
				TableName = JW_ShortGuides.TableName
			});
			_SelectColumn.Add(new SqlColumn
			{
				ColumnName = StringTable.StringTable.GetString(51908),
				TableName = JW_ShortGuides.TableName
			});
			// Only plain table columns are selected: report columns, columns in
			// ExportHelper.ConvertColumn and the already added key column are skipped.
			foreach (string item2 in Columns)
			{
				if (!ExportColumnSource.ReportColumn.ContainsKey(item2) && !ExportHelper.ConvertColumn.ContainsKey(item2) && !(item2 == StringTable.StringTable.GetString(51908)))
				{
					_SelectColumn.Add(new SqlColumn
					{
						ColumnName = item2,
						TableName = JW_ShortGuides.TableName
					});
				}
			}
			List<SqlWhere> _SqlWhere = new List<SqlWhere>();
			if (_selectedIds == null || _selectedIds.Count == 0)
			{
				return true;
			}
			// Unlike ExportBasic, every ID goes into one condition, and the whole result is loaded
			// into memory.
			SqlWhere whereContain = DalFactory.EditorDB.ShortGuides.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(27442), _selectedIds);
			_SqlWhere.Add(whereContain);
			if (_exportData.ReportFilter.IsShowReport)
			{
				list3 = BShortGuides.GetListFull(_dbKey, _SqlWhere, _exportData.ReportFilter, null, null, _SelectColumn.ToArray());
			}
			else
			{
				list3 = BShortGuides.GetListUnion(_dbKey, _SqlWhere, null, null, _SelectColumn.ToArray());
			}
			// No matching records leaves only the header and still counts as success.
			if (list3 == null || list3.Count == 0)
			{
				return true;
			}
			if (_taskCommand.IsCancel)
			{
				return false;
			}
			foreach (MShortGuides item3 in list3)
			{
				if (_taskCommand.IsCancel)
				{
					return false;
				}
				AddReportRow(item3, Columns);
				MyTools.CountIncrement(ref _TaskCurrentCount);
				_taskCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
			}
			return true;
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			return false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddReportRow(MShortGuides itemMModel, List<string> columns)
	{
		try
		{
			// A null model adds no row, but the caller still counts it toward progress.
			if (itemMModel == null)
			{
				return;
			}
			List<string> list = new List<string>();
			if (!_dataTypeNames.ContainsKey(EDataType.ShortGuides))
			{
				_dataTypeNames[EDataType.ShortGuides] = EnumExtensions.GetAttachBinderData(EDataType.ShortGuides);
			}
			list.Add(_stringReference.GetReference(_dataTypeNames[EDataType.ShortGuides]));
			foreach (string column in columns)
			{
				// Each cell is the text that ShortGuides_GetText gives for the column, passed
				// through GetReference.
				list.Add(_stringReference.GetReference(_exportHelper.ShortGuides_GetText(_dbKey, itemMModel, column)));
			}
			_lastRows[EDataType.ShortGuides] = list;
			_rowQueue.Add(list);
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			// Rethrowing makes the caller's catch log it again and return false, which ends the
			// whole export.
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddBasicRow(MShortGuides itemMModel, List<string> columns, List<string> reportColumn)
	{
		try
		{
			if (itemMModel == null)
			{
				return;
			}
			List<string> list = new List<string>();
			if (!_dataTypeNames.ContainsKey(EDataType.ShortGuides))
			{
				_dataTypeNames[EDataType.ShortGuides] = EnumExtensions.GetAttachBinderData(EDataType.ShortGuides);
			}
			list.Add(_stringReference.GetReference(_dataTypeNames[EDataType.ShortGuides]));
			if (_exportData.NeedID)
			{
				// The ID is written as its plain number and does not pass through GetReference.
				list.Add(((JW_ShortGuides)itemMModel).ID.ToString());
			}
			foreach (string column in columns)
			{
				list.Add(_stringReference.GetReference(_exportHelper.ShortGuides_GetText(_dbKey, itemMModel, column)));
			}
			List<string> list2 = new List<string>();
			// In report mode the basic cells are padded to _reportColumnStart. Example: with
			// NeedID on and 4 entries in Columns, both the header and this row have 6 cells, so no
			// padding is added.
			if (_exportData.ReportFilter.IsShowReport)
			{
				list2.AddRange(list);
				for (int i = list2.Count; i < _reportColumnStart; i++)
				{
					list2.Add("");
				}
				// Every row repeats the same date-range text under the date-range header.
				list2.Add(_exportData.ReportFilter.GetDateRange());
				foreach (string column2 in reportColumn)
				{
					list2.Add(_stringReference.GetReference(_exportHelper.ShortGuides_GetText(_dbKey, itemMModel, column2)));
				}
			}
			if (_exportData.ReportFilter.IsShowReport)
			{
				_rowQueue.Add(list2);
			}
			else
			{
				_rowQueue.Add(list);
			}
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitWriter(ExportSelectModel aData)
	{
		try
		{
			_stringReference = new Editor.Domain.Common.StringCache.StringReference();
			// The queue is unbounded, so the producer never blocks and rows build up in memory
			// while the writer lags.
			_rowQueue = new BlockingCollection<List<string>>();
			// The constructor calls this once, so one writer thread serves the object.
			if (_writerThread == null)
			{
				_writerThread = new Thread(WriteCsvLoop);
				_writerThread.IsBackground = true;
				_writerThread.Start();
			}
		}
		catch (Exception value)
		{
			LogContext.GetLogger().Print.Error(value);
		}
	}
}
