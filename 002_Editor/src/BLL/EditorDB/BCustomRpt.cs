/*
 * Wraps one shared custom-report data-access object with static helpers that build commands, bind
 * values from MCustomRpt models, execute them and map result rows back into models. The static
 * constructor fetches that object from DalFactory once, and every method goes through it. Write
 * methods build one command and re-bind it for each model, summing the affected-row counts. Read
 * methods open a reader and map each row through ReaderToModel. Every public method catches and
 * logs exceptions, then returns a sentinel: -1 for writes, 0 for counts, null for models, lists
 * and scalars, or simply returns for void methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	public class BCustomRpt
	{
		/// <summary>
		/// Builds one insert command and reuses it for every model, with SetParameter rebinding the
		/// values before each run. The result is the sum of per-row counts: three models that each
		/// insert one row return 3, and an empty list returns 0 without executing anything. If any
		/// row throws, the result becomes -1, which hides how many earlier rows had already run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Insert(DbConnection aConn, List<MCustomRpt> aList)
		{
			int result;
			try
			{
				int num = 0;
				// The command is built once outside the loop, so it is rebound rather than rebuilt
				// for every model.
				DbCommand insertCommand = BCustomRpt.customRptDal.GetInsertCommand(aConn);
				foreach (MCustomRpt model in aList)
				{
					BCustomRpt.customRptDal.SetParameter(insertCommand, model);
					num += BCustomRpt.customRptDal.ExecuteNonQuery(insertCommand);
				}
				result = num;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				// -1 marks failure as distinct from 0, which means no rows were affected.
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Works like Insert but uses the replace command from the same DAL, so the count and the
		/// -1 failure rule match Insert.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Replace(DbConnection aConn, List<MCustomRpt> aList)
		{
			int result;
			try
			{
				int num = 0;
				DbCommand replaceCommand = BCustomRpt.customRptDal.GetReplaceCommand(aConn);
				foreach (MCustomRpt model in aList)
				{
					BCustomRpt.customRptDal.SetParameter(replaceCommand, model);
					num += BCustomRpt.customRptDal.ExecuteNonQuery(replaceCommand);
				}
				result = num;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Runs a single delete filtered by aWheres and returns the affected-row count as reported
		/// by ExecuteNonQuery, or -1 on exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
		{
			int result;
			try
			{
				DbCommand deleteCommand = BCustomRpt.customRptDal.GetDeleteCommand(aConn, aWheres);
				result = BCustomRpt.customRptDal.ExecuteNonQuery(deleteCommand);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// The same aValueColumns array sets the columns GetUpdateCommand writes and the model
		/// properties SetParameter binds, so the two calls must agree. The where conditions are
		/// fixed when the command is built, and each model only supplies the values for those
		/// columns. The result is the summed count, or -1 on exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MCustomRpt> aValueList, params string[] aValueColumns)
		{
			int result;
			try
			{
				int num = 0;
				DbCommand updateCommand = BCustomRpt.customRptDal.GetUpdateCommand(aConn, aWheres, aValueColumns);
				foreach (MCustomRpt value in aValueList)
				{
					BCustomRpt.customRptDal.SetParameter(updateCommand, value, aValueColumns);
					num += BCustomRpt.customRptDal.ExecuteNonQuery(updateCommand);
				}
				result = num;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = -1;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
		{
			int result;
			try
			{
				// The single column name is wrapped in an array so this overload reuses the
				// multi-column command builder.
				DbCommand updateCommand = BCustomRpt.customRptDal.GetUpdateCommand(aConn, aWheres, new string[]
				{
					aValueColumn
				});
				// Binds the raw value to the named column instead of reading it from a model.
				BCustomRpt.customRptDal.SetParameter(updateCommand, aValueColumn, aValue);
				result = BCustomRpt.customRptDal.ExecuteNonQuery(updateCommand);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Builds five AND-joined equality conditions on KeywordID, IdeaID, QueryWord, ReportDate
		/// and DeviceType, and returns the first matching row as a model. It returns null both when
		/// no row matches and when an exception occurs, so callers cannot tell the two apart.
		/// aColumns limits which columns are selected and mapped, and an empty array maps the full
		/// field set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MCustomRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, EDeviceType aDeviceType, long aIdeaID, string aQueryWord, params SqlColumn[] aColumns)
		{
			MCustomRpt result;
			try
			{
				List<SqlWhere> aWheres = new List<SqlWhere>();
				SqlWhere whereEqual = BCustomRpt.customRptDal.GetWhereEqual(ESqlConnectionSign.And, "KeywordID", aKeywordID);
				aWheres.Add(whereEqual);
				whereEqual = BCustomRpt.customRptDal.GetWhereEqual(ESqlConnectionSign.And, "IdeaID", aIdeaID);
				aWheres.Add(whereEqual);
				whereEqual = BCustomRpt.customRptDal.GetWhereEqual(ESqlConnectionSign.And, "QueryWord", aQueryWord);
				aWheres.Add(whereEqual);
				whereEqual = BCustomRpt.customRptDal.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", aReportDate);
				aWheres.Add(whereEqual);
				whereEqual = BCustomRpt.customRptDal.GetWhereEqual(ESqlConnectionSign.And, "DeviceType", aDeviceType);
				aWheres.Add(whereEqual);
				List<MCustomRpt> list = new List<MCustomRpt>();
				// The null sort and group arguments mean this select has no ordering or grouping.
				DbCommand selectCommand = BCustomRpt.customRptDal.GetSelectCommand(aConn, aWheres, null, null, aColumns);
				using (DbDataReader dbDataReader = BCustomRpt.customRptDal.ExecuteReader(selectCommand))
				{
					// Rows are read only when the DAL returned a reader.
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MCustomRpt mcustomRpt = new MCustomRpt();
							BCustomRpt.ReaderToModel(dbDataReader, mcustomRpt, aColumns);
							list.Add(mcustomRpt);
							// The loop stops after the first row, so at most one model is built
							// even when several rows match.
							break;
						}
					}
				}
				result = ((list.Count == 0) ? null : list[0]);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
		{
			int result;
			try
			{
				// Passes "count(*)" as the column name, so the select returns a single value that
				// ExecuteScalar picks up.
				DbCommand selectCommand = BCustomRpt.customRptDal.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn[]
				{
					new SqlColumn
					{
						ColumnName = "count(*)"
					}
				});
				// MyConvert.ToInt turns the provider-specific scalar into an int.
				result = MyConvert.ToInt(BCustomRpt.customRptDal.ExecuteScalar(selectCommand));
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				// Failure also returns 0, which looks the same as a count with no matches.
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Maps every row into a new model using the requested columns. It returns an empty list
		/// when no rows match and null on exception, so callers must check for null before
		/// iterating.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MCustomRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			List<MCustomRpt> result;
			try
			{
				List<MCustomRpt> list = new List<MCustomRpt>();
				DbCommand selectCommand = BCustomRpt.customRptDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader dbDataReader = BCustomRpt.customRptDal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MCustomRpt mcustomRpt = new MCustomRpt();
							BCustomRpt.ReaderToModel(dbDataReader, mcustomRpt, aColumns);
							list.Add(mcustomRpt);
						}
					}
				}
				result = list;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns the scalar exactly as the DAL gives it, without conversion, or null on
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			object result;
			try
			{
				DbCommand selectCommand = BCustomRpt.customRptDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				result = BCustomRpt.customRptDal.ExecuteScalar(selectCommand);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The callback gets the reader while it is still open, and the using block disposes the
		/// reader as soon as the callback returns. The callback must therefore consume all rows
		/// during the call and must not keep the reader. Exceptions from the callback are logged
		/// here and not rethrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DbCommand selectCommand = BCustomRpt.customRptDal.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
				using (DbDataReader dbDataReader = BCustomRpt.customRptDal.ExecuteReader(selectCommand))
				{
					if (dbDataReader != null)
					{
						aCallback(dbDataReader);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Same as the other overload, but runs a command the caller has already built.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
		{
			try
			{
				using (DbDataReader dbDataReader = BCustomRpt.customRptDal.ExecuteReader(_Comm))
				{
					if (dbDataReader != null)
					{
						aCallback(dbDataReader);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Has two modes. With no columns, it reads all twenty named fields, so each one must exist
		/// in the result set. If a select returned only KeywordID, for example, the PlanID lookup
		/// throws, the exception is logged, and the model is left partly filled. With columns, it
		/// maps only the listed names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MCustomRpt aTargetModel, params SqlColumn[] aColumns)
		{
			try
			{
				if (aTargetModel == null)
				{
					return;
				}
				// A null or empty column list means the whole row is mapped.
				if (aColumns == null || aColumns.Length == 0)
				{
					aTargetModel.SqlSetKeywordID(aReader["KeywordID"]);
					aTargetModel.SqlSetPlanID(aReader["PlanID"]);
					aTargetModel.SqlSetGroupID(aReader["GroupID"]);
					aTargetModel.SqlSetIdeaID(aReader["IdeaID"]);
					aTargetModel.SqlSetQueryWord(aReader["QueryWord"]);
					aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
					aTargetModel.SqlSetDeviceType(aReader["DeviceType"]);
					aTargetModel.SqlSetUsefulConversation(aReader["UsefulConversation"]);
					aTargetModel.SqlSetSumConversation(aReader["SumConversation"]);
					aTargetModel.SqlSetUsefulCustomer(aReader["UsefulCustomer"]);
					aTargetModel.SqlSetSumCustomer(aReader["SumCustomer"]);
					aTargetModel.SqlSetMessage(aReader["Message"]);
					aTargetModel.SqlSetSumMessage(aReader["SumMessage"]);
					aTargetModel.SqlSetReserved1(aReader["Reserved1"]);
					aTargetModel.SqlSetReserved2(aReader["Reserved2"]);
					aTargetModel.SqlSetReserved3(aReader["Reserved3"]);
					aTargetModel.SqlSetReserved4(aReader["Reserved4"]);
					aTargetModel.SqlSetReserved5(aReader["Reserved5"]);
					aTargetModel.SqlSetReserved6(aReader["Reserved6"]);
					aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
				}
				else
				{
					foreach (SqlColumn sqlColumn in aColumns)
					{
						object value = null;
						// The value is read before the switch, so a listed name with no case here,
						// such as "count(*)", must still exist in the reader, even though nothing
						// is done with it.
						value = aReader[sqlColumn.ColumnName];
						switch (sqlColumn.ColumnName)
						{
						case "KeywordID":
							aTargetModel.SqlSetKeywordID(value);
							break;
						case "PlanID":
							aTargetModel.SqlSetPlanID(value);
							break;
						case "GroupID":
							aTargetModel.SqlSetGroupID(value);
							break;
						case "IdeaID":
							aTargetModel.SqlSetIdeaID(value);
							break;
						case "QueryWord":
							aTargetModel.SqlSetQueryWord(value);
							break;
						case "ReportDate":
							aTargetModel.SqlSetReportDate(value);
							break;
						case "DeviceType":
							aTargetModel.SqlSetDeviceType(value);
							break;
						case "UsefulConversation":
							aTargetModel.SqlSetUsefulConversation(value);
							break;
						case "SumConversation":
							aTargetModel.SqlSetSumConversation(value);
							break;
						case "UsefulCustomer":
							aTargetModel.SqlSetUsefulCustomer(value);
							break;
						case "SumCustomer":
							aTargetModel.SqlSetSumCustomer(value);
							break;
						case "Message":
							aTargetModel.SqlSetMessage(value);
							break;
						case "SumMessage":
							aTargetModel.SqlSetSumMessage(value);
							break;
						case "Reserved1":
							aTargetModel.SqlSetReserved1(value);
							break;
						case "Reserved2":
							aTargetModel.SqlSetReserved2(value);
							break;
						case "Reserved3":
							aTargetModel.SqlSetReserved3(value);
							break;
						case "Reserved4":
							aTargetModel.SqlSetReserved4(value);
							break;
						case "Reserved5":
							aTargetModel.SqlSetReserved5(value);
							break;
						case "Reserved6":
							aTargetModel.SqlSetReserved6(value);
							break;
						case "LastUpdateTime":
							aTargetModel.SqlSetLastUpdateTime(value);
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Resets the model to default values: zero for the counters and Reserved fields, an empty
		/// QueryWord, the enum default for DeviceType, and the local current time for both
		/// ReportDate and LastUpdateTime. PlanID and GroupID are left unchanged. A null model is
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetAddDefaultBase(DBKey aKey, MCustomRpt aSource)
		{
			try
			{
				if (aSource != null)
				{
					aSource.KeywordID = 0L;
					aSource.IdeaID = 0L;
					aSource.QueryWord = string.Empty;
					aSource.ReportDate = DateTime.Now;
					aSource.DeviceType = default(EDeviceType);
					aSource.UsefulConversation = 0L;
					aSource.SumConversation = 0L;
					aSource.UsefulCustomer = 0L;
					aSource.SumCustomer = 0L;
					aSource.Message = 0L;
					aSource.SumMessage = 0L;
					aSource.Reserved1 = 0.0;
					aSource.Reserved2 = 0.0;
					aSource.Reserved3 = 0.0;
					aSource.Reserved4 = 0.0;
					aSource.Reserved5 = 0.0;
					aSource.Reserved6 = 0.0;
					aSource.LastUpdateTime = DateTime.Now;
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Copies only the properties named in aValueColumns from aValue into aSource, matching
		/// names exactly and case-sensitively. For example, passing "Message" and "SumMessage"
		/// copies just those two. Unknown names are skipped, and nothing happens if either model is
		/// null. This method does not touch the database.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(MCustomRpt aSource, MCustomRpt aValue, params string[] aValueColumns)
		{
			try
			{
				if (aSource != null && aValue != null)
				{
					foreach (string text in aValueColumns)
					{
						switch (text)
						{
						case "KeywordID":
							aSource.KeywordID = aValue.KeywordID;
							break;
						case "PlanID":
							aSource.PlanID = aValue.PlanID;
							break;
						case "GroupID":
							aSource.GroupID = aValue.GroupID;
							break;
						case "IdeaID":
							aSource.IdeaID = aValue.IdeaID;
							break;
						case "QueryWord":
							aSource.QueryWord = aValue.QueryWord;
							break;
						case "ReportDate":
							aSource.ReportDate = aValue.ReportDate;
							break;
						case "DeviceType":
							aSource.DeviceType = aValue.DeviceType;
							break;
						case "UsefulConversation":
							aSource.UsefulConversation = aValue.UsefulConversation;
							break;
						case "SumConversation":
							aSource.SumConversation = aValue.SumConversation;
							break;
						case "UsefulCustomer":
							aSource.UsefulCustomer = aValue.UsefulCustomer;
							break;
						case "SumCustomer":
							aSource.SumCustomer = aValue.SumCustomer;
							break;
						case "Message":
							aSource.Message = aValue.Message;
							break;
						case "SumMessage":
							aSource.SumMessage = aValue.SumMessage;
							break;
						case "Reserved1":
							aSource.Reserved1 = aValue.Reserved1;
							break;
						case "Reserved2":
							aSource.Reserved2 = aValue.Reserved2;
							break;
						case "Reserved3":
							aSource.Reserved3 = aValue.Reserved3;
							break;
						case "Reserved4":
							aSource.Reserved4 = aValue.Reserved4;
							break;
						case "Reserved5":
							aSource.Reserved5 = aValue.Reserved5;
							break;
						case "Reserved6":
							aSource.Reserved6 = aValue.Reserved6;
							break;
						case "LastUpdateTime":
							aSource.LastUpdateTime = aValue.LastUpdateTime;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateBak(MCustomRpt aSource)
		{
			try
			{
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RestoreBak(MCustomRpt aSource)
		{
			try
			{
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Opens its own connection through DBHelper for aKey instead of taking one from the
		/// caller. aType chooses which of four DAL full-select commands runs over the date range.
		/// Each row produces a model with only ID filled in, and every other property keeps its
		/// default. The result is null on exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<MCustomRpt> GetList(DBKey aKey, EDataType aType, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			List<MCustomRpt> result;
			try
			{
				List<MCustomRpt> list = new List<MCustomRpt>();
				DBHelper dbhelper = new DBHelper(aKey);
				DbCommand dbCommand = null;
				switch (aType)
				{
				case EDataType.Plan:
					dbCommand = BCustomRpt.customRptDal.GetPlanSelectFullCommand(dbhelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
					break;
				case EDataType.Group:
					dbCommand = BCustomRpt.customRptDal.GetGroupSelectFullCommand(dbhelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
					break;
				case EDataType.Keyword:
					dbCommand = BCustomRpt.customRptDal.GetKeywordSelectFullCommand(dbhelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
					break;
				case EDataType.Idea:
					dbCommand = BCustomRpt.customRptDal.GetIdeaSelectFullCommand(dbhelper.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
					break;
				}
				using (DbDataReader dbDataReader = BCustomRpt.customRptDal.ExecuteReader(dbCommand))
				{
					if (dbDataReader != null)
					{
						while (dbDataReader.Read())
						{
							MCustomRpt mcustomRpt = new MCustomRpt();
							object obj = null;
							obj = dbDataReader["ID"];
							// A DBNull ID is not converted, so the model keeps its default ID.
							if (obj != DBNull.Value)
							{
								mcustomRpt.ID = MyConvert.ToLong(obj);
							}
							list.Add(mcustomRpt);
						}
					}
				}
				result = list;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Resolves the DAL once, before the class is first used, so every static method shares the
		/// same instance.
		/// </summary>
		static BCustomRpt()
		{
			BCustomRpt.customRptDal = DalFactory.EditorDB.CustomRpt;
		}

		/// <summary>
		/// Assigned only in the static constructor.
		/// </summary>
		private static Editor.DalInterface.EditorReport.ICustomRpt customRptDal;
	}
}
