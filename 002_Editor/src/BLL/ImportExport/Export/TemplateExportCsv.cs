/*
 * Exports rows from seven related tables (SeniorAndroidMulti, SeniorBooth, SeniorBanner,
 * SeniorBooking, SeniorDetail, SeniorIos and SeniorIosMulti), and every method follows one
 * pattern. A method builds a select list that starts with KeyId and GroupKeyId. It then cuts the
 * ids in _SelectedUuid into batches and builds one command per batch on the shared _DbConnection.
 * Each command goes to the matching BSenior… class's GetDataReader, along with a delegate that
 * turns a record into a dictionary from report column to string. _ExportSelectModel.ReportFilter
 * decides which command builder is used. _TaskCommand.IsCancel is read before any work and once
 * after the last batch, and a method returns true only when it ends without a cancel or an
 * uncaught exception.
 */
namespace Editor.BLL.ImportExport.Export
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using Editor.Domain.SQL.Enum;
	using Editor.Domain.EditorDB;
	using Editor.Domain.Common;
	using Editor.Domain.Common.Export;
	using Editor.Domain.Config;
	using Editor.Domain.SQL;
	using Editor.Domain.SQL.Model;
	using Editor.BLL.Factory;
	using Editor.BLL.EditorDB;

	#region TemplateExportCsv 模版导出-Csv文件格式
	/// <summary>
	/// 模版导出-Csv文件格式
	/// </summary>
	public partial class TemplateExportCsv
	{
		#region 虚社区Android导出
		/// <summary>
		/// 虚社区Android导出
		/// </summary>
		private bool ExportJW_SeniorAndroidMultiCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			// The outer try turns any exception from building the columns, building the commands
			// or running the reader into a logged error and a false result, so callers only ever
			// see a bool.
			try
			{
				// A cancel that is already set returns false before any column list or query
				// exists, so no database work is done.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				// KeyId and GroupKeyId are always selected, whether or not the caller asked for
				// them, so each fetched record carries both keys.
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorAndroidMulti_Enum.KeyId.ToString(),
					TableName = JW_SeniorAndroidMulti.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorAndroidMulti_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorAndroidMulti.TableName,
				});
				// The requested columns follow in the caller's order. The two key columns are
				// skipped so they are not selected twice, but other repeats in aExportColumn are
				// not removed.
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorAndroidMulti_Enum.KeyId.ToString()
						|| item == JW_SeniorAndroidMulti_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorAndroidMulti.TableName,
					});
				}
				// With no ids in _SelectedUuid nothing is queried, and the export counts as a success
				// rather than a failure.
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				// Each batch gets its own where clause and command, so the number of queries
				// equals the number of batches, not the number of ids.
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					// The clause matches KeyId against this batch's ids, joined with And, and it
					// is the only condition passed to the builders.
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorAndroidMulti.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorAndroidMulti_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					// With IsShowReport set, the full command receives the filter's StartDate and
					// EndDate; otherwise the union command is built and the dates are not passed
					// at all.
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorAndroidMulti.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						cmd = DalFactory.EditorDB.SeniorAndroidMulti.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					// The command and a conversion delegate are handed to
					// BSeniorAndroidMulti.GetDataReader; the delegate reads the reader's current
					// record and returns the dictionary that becomes one report row.
					BSeniorAndroidMulti.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							// First pass: keep only the requested export columns found in the
							// record, turned into text with ToString. Selected columns the caller
							// did not request, such as GroupKeyId when it is absent from
							// aExportColumn, stop here.
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							// Second pass: keep only the report columns. With aExportColumn
							// [KeyId, Name, Price] and aReportColumn [Name, KeyId], the row holds
							// Name and KeyId. A report column missing from the first pass throws
							// KeyNotFoundException, which the catch below turns into a logged
							// error.
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							// The catch is inside the delegate, so a failing record is logged and
							// yields null instead of rethrowing; it never reaches the outer catch
							// or changes the method's result.
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区Android导出-异常",es);
							return null;
						}
					});
				}
				// Cancellation is read again only after every batch has run, so a cancel raised
				// during the loop still lets the remaining batches execute before false is
				// returned.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				// True means every batch command was handed to the reader; it says nothing about
				// how many rows came back.
				return true;
			}
			catch (Exception ex)
			{
				// The log text names both the method and the table, so failures from the seven
				// exporters can be told apart in the log.
				LogBase.LogWriter.Error("ExportJW_SeniorAndroidMultiCsv-虚社区Android导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区展位导出
		/// <summary>
		/// 虚社区展位导出
		/// </summary>
		private bool ExportJW_SeniorBoothCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				// This is the same early cancel exit as the other exporters; nothing is selected
				// or logged on this path.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				// Every SqlColumn here is tagged with JW_SeniorBooth.TableName, matching the
				// SeniorBooth command builders used below.
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBooth_Enum.KeyId.ToString(),
					TableName = JW_SeniorBooth.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBooth_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorBooth.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorBooth_Enum.KeyId.ToString()
						|| item == JW_SeniorBooth_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorBooth.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				// Batch size comes from EditorConfig.TaskCount, the same setting every exporter in
				// this class uses, so changing it changes the query count for all seven tables.
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorBooth.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorBooth_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					// The report flag is read again for each batch, not once before the loop.
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorBooth.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						cmd = DalFactory.EditorDB.SeniorBooth.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					// Rows are read through BSeniorBooth, the reader paired with the SeniorBooth
					// builders, so the command and the row mapping refer to the same table.
					BSeniorBooth.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									// Add throws ArgumentException if aExportColumn lists a column
									// twice; the catch then logs the error and returns null for
									// that record.
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区展位导出-异常",es);
							return null;
						}
					});
				}
				// A cancel seen here discards nothing already read; it only changes the returned
				// value to false.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// Any exception raised by GetDataReader itself, rather than by the delegate, lands
				// here and ends the booth export with false, even if some batches have already
				// run.
				LogBase.LogWriter.Error("ExportJW_SeniorBoothCsv-虚社区展位导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区banner导出
		/// <summary>
		/// 虚社区banner导出
		/// </summary>
		private bool ExportJW_SeniorBannerCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				// Returning false here lets a caller tell a cancelled banner export apart from an
				// empty selection, which returns true further down.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBanner_Enum.KeyId.ToString(),
					TableName = JW_SeniorBanner.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBanner_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorBanner.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorBanner_Enum.KeyId.ToString()
						|| item == JW_SeniorBanner_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					// The select order therefore is KeyId, GroupKeyId, then the remaining
					// requested columns in the caller's sequence.
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorBanner.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					// The clause variable name mentions a city id, but the column it filters on is
					// the banner KeyId.
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorBanner.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorBanner_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorBanner.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						// The union command is built without ReportFilter's dates, so in this
						// branch the banner rows are limited only by the batch's KeyId values.
						cmd = DalFactory.EditorDB.SeniorBanner.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					BSeniorBanner.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								// An export column that is not listed in aReportColumn is fetched
								// and converted to text, but it is left out of the returned row.
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区banner导出-异常",es);
							return null;
						}
					});
				}
				// This check is the last point at which cancellation affects the banner result.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogBase.LogWriter.Error("ExportJW_SeniorBannerCsv-虚社区banner导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区预定导出
		/// <summary>
		/// 虚社区预定导出
		/// </summary>
		private bool ExportJW_SeniorBookingCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				if (_TaskCommand.IsCancel)
				{
					// Booking export stops here with false when the task was cancelled before it
					// started.
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBooking_Enum.KeyId.ToString(),
					TableName = JW_SeniorBooking.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorBooking_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorBooking.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorBooking_Enum.KeyId.ToString()
						|| item == JW_SeniorBooking_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorBooking.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				// The loop variable holds one batch of long ids, which is passed unchanged to
				// GetWhereContain as the value set for KeyId.
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorBooking.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorBooking_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						// In report mode the StartDate and EndDate from ReportFilter are forwarded
						// alongside the KeyId clause; both order and limit arguments are passed as
						// null.
						cmd = DalFactory.EditorDB.SeniorBooking.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						cmd = DalFactory.EditorDB.SeniorBooking.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					BSeniorBooking.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									// ToString is called on whatever object ConvertToDictionary
									// stored for the column, so the text form of each value
									// depends on that value's own type.
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区预定导出-异常",es);
							return null;
						}
					});
				}
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// The booking table's errors are logged under their own message before false is
				// returned.
				LogBase.LogWriter.Error("ExportJW_SeniorBookingCsv-虚社区预定导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区详情导出
		/// <summary>
		/// 虚社区详情导出
		/// </summary>
		private bool ExportJW_SeniorDetailCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				if (_TaskCommand.IsCancel)
				{
					// Detail export follows the same steps; only the table, the builders and the
					// reader class differ.
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorDetail_Enum.KeyId.ToString(),
					TableName = JW_SeniorDetail.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorDetail_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorDetail.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorDetail_Enum.KeyId.ToString()
						|| item == JW_SeniorDetail_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorDetail.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				// With a single id in _SelectedUuid the loop still runs once, with a one-element
				// batch.
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorDetail.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorDetail_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorDetail.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						// The detail union command receives the same column array for every batch,
						// built once before the loop.
						cmd = DalFactory.EditorDB.SeniorDetail.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					BSeniorDetail.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								// Each report column is looked up by exact key, so names in
								// aReportColumn must match the names used in aExportColumn.
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							// Returning null here is the delegate's only failure signal for a
							// detail record.
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区详情导出-异常",es);
							return null;
						}
					});
				}
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogBase.LogWriter.Error("ExportJW_SeniorDetailCsv-虚社区详情导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区Ios导出
		/// <summary>
		/// 虚社区Ios导出
		/// </summary>
		private bool ExportJW_SeniorIosCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				// The Ios exporter also checks cancellation before building its column list.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorIos_Enum.KeyId.ToString(),
					TableName = JW_SeniorIos.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorIos_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorIos.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorIos_Enum.KeyId.ToString()
						|| item == JW_SeniorIos_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorIos.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				// Batches run one after another on the shared _DbConnection, each waiting for
				// GetDataReader to return before the next command is built.
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorIos.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorIos_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorIos.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						cmd = DalFactory.EditorDB.SeniorIos.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					// BSeniorIos supplies the reader for Ios rows; the delegate body matches the
					// other tables, so a change to the row mapping has to be made in all seven
					// copies.
					BSeniorIos.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区Ios导出-异常",es);
							return null;
						}
					});
				}
				// Ios export returns false on a late cancel even though all of its batches were
				// read.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogBase.LogWriter.Error("ExportJW_SeniorIosCsv-虚社区Ios导出-异常", ex);
				return false;
			}
		}
		#endregion

		#region 虚社区IosMulti导出
		/// <summary>
		/// 虚社区IosMulti导出
		/// </summary>
		private bool ExportJW_SeniorIosMultiCsv(List<string> aExportColumn, List<string> aReportColumn, int aTaskTotalCount, int aTaskCurrentCount)
		{
			try
			{
				// IosMulti shares the same entry check on _TaskCommand as its six siblings.
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				List<SqlColumn> _SelectColumn = new List<SqlColumn>();
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorIosMulti_Enum.KeyId.ToString(),
					TableName = JW_SeniorIosMulti.TableName,
				});
				_SelectColumn.Add(new SqlColumn()
				{
					ColumnName = JW_SeniorIosMulti_Enum.GroupKeyId.ToString(),
					TableName = JW_SeniorIosMulti.TableName,
				});
				foreach (var item in aExportColumn)
				{
					if (item == JW_SeniorIosMulti_Enum.KeyId.ToString()
						|| item == JW_SeniorIosMulti_Enum.GroupKeyId.ToString())
					{
						continue;
					}
					_SelectColumn.Add(new SqlColumn()
					{
						ColumnName = item,
						TableName = JW_SeniorIosMulti.TableName,
					});
				}
				if (_SelectedUuid == null || _SelectedUuid.Count == 0)
				{
					return true;
				}
				// 分批任务
				List<List<long>> _listSql = TaskSplitHelper<long>.SplitCollectionsByPer(_SelectedUuid, EditorConfig.TaskCount);
				foreach (var _item in _listSql)
				{
					List<SqlWhere> _SqlWhere = new List<SqlWhere>();
					// The where list holds just this one KeyId clause, rebuilt fresh for each
					// batch, so no condition carries over from one batch to the next.
					SqlWhere _SqlWhere_cityid = DalFactory.EditorDB.SeniorIosMulti.GetWhereContain(ESqlConnectionSign.And,
						JW_SeniorIosMulti_Enum.KeyId.ToString(),
						_item);
					_SqlWhere.Add(_SqlWhere_cityid);
					DbCommand cmd = null;
					if (_ExportSelectModel.ReportFilter.IsShowReport)
					{
						cmd = DalFactory.EditorDB.SeniorIosMulti.GetSelectFullCommand(_DbConnection, _ExportSelectModel.ReportFilter.StartDate, _ExportSelectModel.ReportFilter.EndDate, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					else
					{
						cmd = DalFactory.EditorDB.SeniorIosMulti.GetSelectUnionCommand(_DbConnection, _SqlWhere, null, null, _SelectColumn.ToArray());
					}
					BSeniorIosMulti.GetDataReader(cmd, delegate (IDataReader iDataReader)
					{
						try
						{
							Dictionary<string, object> dicRow_db = iDataReader.ConvertToDictionary();
							Dictionary<string, string> dicRow_report = new Dictionary<string, string>();
							foreach (var column in aExportColumn)
							{
								if (dicRow_db.ContainsKey(column))
								{
									dicRow_report.Add(column, dicRow_db[column].ToString());
								}
							}
							Dictionary<string, string> dicRow_Finall = new Dictionary<string, string>();
							foreach (var column in aReportColumn)
							{
								// The final dictionary is built after both passes, so a failure in
								// either pass drops the whole record rather than leaving a partial
								// row.
								dicRow_Finall.Add(column, dicRow_report[column]);
							}
							return dicRow_Finall;
						}
						catch (Exception es)
						{
							LogBase.LogWriter.Error("ExportiDataReaderEx-虚社区IosMulti导出-异常",es);
							return null;
						}
					});
				}
				if (_TaskCommand.IsCancel)
				{
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// This is the last exporter's catch. Like the others, it logs the error and maps
				// any failure outside the row delegate to false.
				LogBase.LogWriter.Error("ExportJW_SeniorIosMultiCsv-虚社区IosMulti导出-异常", ex);
				return false;
			}
		}
		#endregion

	}
	#endregion
}
