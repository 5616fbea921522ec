/*
 * Gives the rest of the program static read and write access to MJiMuYuRpt records through one
 * IJiMuYuRpt data-access object, which DalFactory supplies the first time the class is used. Each
 * write method asks that object for a command on the caller's DbConnection, binds each model's
 * values, runs the command and adds up the affected-row counts. Each read method builds a select
 * from where, sort, group and column lists, and ReaderToModel turns rows into models; it must be
 * given the same columns the select used. Edit copies chosen properties from one model to another,
 * and SetAddDefaultBase resets a model before it is added. Every method catches and logs its own
 * exceptions: value-returning methods signal failure with -1, 0 or null, and void methods only
 * log.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// Information：鍺婂継浼橀泟搴旂敤 - 鎶ヨ〃缁撴瀯鍒楄〃鏉冮檺涓氬姟閫昏緫鎿嶄綔绫
	/// </summary>
	public class ReportStatsBll
	{		
		#region 鍙橀噺=====================================
		
		/// <summary>
		/// The one data-access object shared by every static method here, and by every thread that
		/// calls them. Each method asks it for a command on every call. The connection always comes
		/// from the caller, who therefore handles opening, closing and any transaction.
		/// </summary>
		private static Editor.DalInterface.EditorDB.IJiMuYuRpt _DB;
		
		#endregion =======================================
		
		#region 鍒濆=====================================
		
		/// <summary>
		/// Static constructor: it runs once, before any member of the class is first used, so _DB
		/// is assigned before any method body runs. If DalFactory throws here, the runtime wraps
		/// the error in a TypeInitializationException. Every later call into this class then fails
		/// with that exception at the call site, and the methods' own try/catch blocks never see
		/// it.
		/// </summary>
		static ReportStatsBll()
		{
			 // This factory property decides which concrete IJiMuYuRpt implementation every method
			 // in this class talks to.
			 _DB = Editor.BLL.Factory.DalFactory.EditorDB.JiMuYuRpt;
		}
		
		#endregion =======================================	
		#region 澧炲垹鏀规煡- SQL-鍩虹=====================================
		
        /// <summary>
        /// 鎵ц鏁版嵁-鎻掑叆
        /// </summary>
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MJiMuYuRpt> aList)
        {
            // Insert runs one insert command per list item and returns the sum of the affected-row
            // counts that the data layer reports. Three items that each insert one row return 3.
            // An empty list returns 0 without executing anything. A null list throws inside the
            // try and returns -1. Any failure returns -1 and does not undo items already executed,
            // so whether the batch is all-or-nothing depends on a transaction the caller opened on
            // aConn.
            try
            {
                int xRet = 0;
                // The command is built once and reused for every item, so the statement stays the
                // same and only the bound values change between executions.
                var xComm = _DB.GetInsertCommand(aConn);
                foreach (var xItem in aList)
                {
                    // SetParameter must run before each ExecuteNonQuery so that the command
                    // carries this item's values and not the previous item's.
                    _DB.SetParameter(xComm, xItem);
                    int xNum = _DB.ExecuteNonQuery(xComm);
                    // The counts add up with plain int addition; when each item writes one row,
                    // the total equals the number of items written.
                    xRet += xNum;
                }
                return xRet;
            }
            catch(Exception xe)
            {
                // The error is logged and swallowed, and the caller sees only -1. That is distinct
                // from 0, which means an empty list or no rows affected.
                App.Logging.LogContext.GetLogger().Print.Error(xe);
                return -1;
            }
        }

        /// <summary>
        /// 鎵ц鏁版嵁-鐩存帴鏇挎崲
        /// </summary>
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MJiMuYuRpt> aList)
        {
            // Replace uses the same loop as Insert, but with the command from GetReplaceCommand;
            // the data layer decides what that statement does with an existing row. It returns the
            // summed affected-row counts, or 0 for an empty list. After logging any exception it
            // returns -1, and items run before the failure stay in place.
            try
            {
                int xRet = 0;
                var xComm = _DB.GetReplaceCommand(aConn);
                foreach (var xItem in aList)
                {
                    // As in Insert, the same command object is rebound for each item before it
                    // runs.
                    _DB.SetParameter(xComm, xItem);
                    int xNum = _DB.ExecuteNonQuery(xComm);
                    xRet += xNum;
                }
                return xRet;
            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
                // -1 is returned even if some items in the list were already written before the
                // exception.
                return -1;
            }
        }

        /// <summary>
        /// 鎵ц鏁版嵁-鍒犻櫎
        /// </summary>
        public static int Delete(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
		{
			// Delete runs a single statement built from aWheres and returns the data layer's
			// affected-row count, or -1 after logging an error. GetDeleteCommand decides how an
			// empty or null aWheres list becomes SQL, so a caller deleting a subset must make sure
			// the list holds the conditions it means.
			try
			{
                var xComm = _DB.GetDeleteCommand(aConn, aWheres);
				return _DB.ExecuteNonQuery(xComm);
			}
			catch(Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
				return -1;
			}
		}

        /// <summary>
        /// 鎵ц鏁版嵁-淇敼
        /// </summary>
        public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.EditorDB.MJiMuYuRpt> aValueList, params string[] aValueColumns)
		{
			// This overload builds one update command from aWheres and the SET columns named in
			// aValueColumns, then binds and runs it once per item in aValueList, summing the
			// affected rows. An empty aValueList still builds the command but executes nothing and
			// returns 0. Any exception is logged and returns -1.
			try
			{
                int xRet = 0;
                // When the caller passes no column names, params supplies an empty array rather
                // than null, and that array goes to both GetUpdateCommand and SetParameter.
                var xComm = _DB.GetUpdateCommand(aConn, aWheres, aValueColumns);
                foreach(var xItem in aValueList)
                {
                    // Only the columns named in aValueColumns are bound, matching the SET list
                    // built above. The names must agree with the CJiMuYuRpt column
                    // constants.
                    _DB.SetParameter(xComm, xItem, aValueColumns);
                    // Each run's affected count is added to the total. If every run affects two
                    // rows, three items give 6.
                    int xNum = _DB.ExecuteNonQuery(xComm);
                    xRet += xNum;
                }
                return xRet;
            }
			catch(Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
				// -1 is returned even if earlier items in aValueList were already updated before
				// the failure.
				return -1;
			}
		}

        /// <summary>
        /// 鎵ц鏁版嵁-淇敼
        /// </summary>
        public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
        {
            // This overload sets one column to one value on the rows matching aWheres and returns
            // the affected-row count, or -1 after logging an error. aValue is an untyped object
            // and goes to the data layer as given, so its type must suit the column named by
            // aValueColumn.
            try
            {
                var xComm = _DB.GetUpdateCommand(aConn, aWheres, aValueColumn);
                // The same column name goes to GetUpdateCommand and to SetParameter, so the bound
                // value belongs to the single SET entry the command was built with.
                _DB.SetParameter(xComm, aValueColumn, aValue);
                return _DB.ExecuteNonQuery(xComm);
            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
                return -1;
            }
        }

        /// <summary>
        /// 鎵ц鏁版嵁-鎸夌储寮曡幏鍙-璇诲彇
        /// </summary>
        public static Editor.Domain.EditorDB.MJiMuYuRpt GetByIndex(DbConnection aConn, long aKeywordID, DateTime aReportDate, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // GetByIndex looks up the record whose KeywordID and ReportDate both equal the
            // arguments. It returns the first row read, or null when nothing matches or an error
            // occurs. For aKeywordID 42 it builds KeywordID = 42 And ReportDate = aReportDate, and
            // if several rows match it keeps only the one the reader returns first. aColumns
            // limits both the selected columns and the properties filled; any other property keeps
            // whatever value a new MJiMuYuRpt has.
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> xWheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
                // aReportDate is passed as is, time of day included; nothing here cuts it down to
                // a date before the equality test.
                Editor.Domain.SQL.Model.SqlWhere xWhere0001 = _DB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.KeywordID, aKeywordID);
xWheres.Add(xWhere0001);
Editor.Domain.SQL.Model.SqlWhere xWhere0002 = _DB.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ReportDate, aReportDate);
xWheres.Add(xWhere0002);
				
				// A list is used here, but the break below means it never holds more than one
				// item.
				List<Editor.Domain.EditorDB.MJiMuYuRpt> xList = new List<Editor.Domain.EditorDB.MJiMuYuRpt>();
                // The sort and group lists are null, so when several rows match, the order, and so
                // which row is kept, is whatever the database returns.
                var xComm = _DB.GetSelectCommand(aConn, xWheres, null, null, aColumns);
                using (var xReader = _DB.ExecuteReader(xComm))
                {
                    // ExecuteReader may return null. A using block accepts a null resource and
                    // skips disposal, and this check turns that case into a null result below.
                    if (xReader != null)
                    {
                        while (xReader.Read())
                        {					
                            Editor.Domain.EditorDB.MJiMuYuRpt xItem = new Editor.Domain.EditorDB.MJiMuYuRpt();
		                    ReaderToModel(xReader, xItem, aColumns);
		                    xList.Add(xItem);
					        // The break stops after the first row, so the reader is disposed
					        // without reading any further rows.
					        break;
                        }
                    }
                }
				
                // Null here means no matching row. The catch below also returns null, so the
                // return value alone cannot tell a missing record from a failed query.
                if (xList.Count == 0)
                {
                    return null;
                }
                else
                {
                    return xList[0];
                }
            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
                return null;
            }
		}
		
		#endregion =======================================

		#region 璇诲彇=====================================
		
		
        /// <summary>
        /// 璇诲彇鏂规硶
        /// </summary>
        public static int GetCount(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
        {
			// GetCount selects a single column, whose name comes from the string table, over the
			// rows matching aWheres. It hands the scalar result to MyConvert.ToInt and returns the
			// int that comes back.
			try
			{
				
                var xComm = _DB.GetSelectCommand(aConn, aWheres, null, null, new Editor.Domain.SQL.Model.SqlColumn { ColumnName = StringTable.StringTable.TPQArl5rNU(87318) });
                return MyConvert.ToInt(_DB.ExecuteScalar(xComm));
			}
			catch(Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
                // Any exception gives 0, the same value as a count with no matching rows, so only
                // the log shows the failure.
                return 0;
			}
		}
		
		
        /// <summary>
        /// 璇诲彇鏂规硶
        /// </summary>
        public static List<Editor.Domain.EditorDB.MJiMuYuRpt> GetList(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			// GetList runs one select built from all four lists and fills a new model for each
			// row, in reader order. It passes the same aColumns to ReaderToModel so each model
			// receives the projected columns. It returns an empty list when no rows match or the
			// reader is null, and null only when an exception escapes, so callers must check for
			// null before iterating.
			try
			{
				List<Editor.Domain.EditorDB.MJiMuYuRpt> xRet = new List<Editor.Domain.EditorDB.MJiMuYuRpt>();

                // When aColumns is empty, ReaderToModel reads every known column by name. If the
                // result lacks one of them, ReaderToModel logs an error and leaves that model
                // partly filled, and the model is still added to the list.
                var xComm = _DB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var xReader = _DB.ExecuteReader(xComm))
                {
                    if (xReader != null)
                    {
                        while (xReader.Read())
                        {
                            Editor.Domain.EditorDB.MJiMuYuRpt xItem = new Editor.Domain.EditorDB.MJiMuYuRpt();
                            ReaderToModel(xReader, xItem, aColumns);
                            xRet.Add(xItem);
                        }
                    }
                }
                return xRet;
			}
			catch(Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
				// Rows added before the exception are dropped; the caller gets null, not a partial
				// list.
				return null;
			}
		}

        /// <summary>
        /// 璇诲彇鏂规硶
        /// </summary>
        public static object GetScalar(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // GetScalar builds the same select that GetList would and returns the data layer's
            // scalar result unconverted, leaving any type check to the caller. An exception is
            // logged and returns null.
            try
            {
                var xComm = _DB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                return _DB.ExecuteScalar(xComm);
            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
                return null;
            }
        }

        /// <summary>
        /// 璇诲彇鏂规硶
        /// </summary>
        public static void GetDataReader(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
		{
			// This overload hands the open reader to aCallback and disposes it as soon as the
			// callback returns. The callback must therefore read everything it needs inside Invoke
			// and must not keep the reader. Exceptions thrown by the callback are also caught and
			// logged here, so to the caller a failing callback looks like a normal return.
			try
			{
                var xComm = _DB.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
                using (var xReader = _DB.ExecuteReader(xComm))
                {
                    if (xReader != null)
                    {
                        // When the reader is null the callback is never invoked, so a caller
                        // expecting data from it must allow for it not being called at all.
                        aCallback.Invoke(xReader);
                    }
                }
            }
			catch(Exception xe)
			{
				// The method returns nothing, so the log is the only trace of a failed query or a
				// failed callback.
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
		}

        /// <summary>
        /// 璇诲彇鏂规硶
        /// </summary>
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            // This overload takes a command the caller already built. Only the reader is disposed
            // here; the command and its connection stay with the caller.
            try
            {
                using (var xReader = _DB.ExecuteReader(_Comm))
                {
                    if (xReader != null)
                    {
                        // aCallback receives the whole reader once and must call Read itself to
                        // move through the rows.
                        aCallback.Invoke(xReader);
                    }
                }
            }
            catch (Exception xe)
            {
                App.Logging.LogContext.GetLogger().Print.Error(xe);
            }
        }

		
	#endregion =======================================

	#region 鍩虹=====================================
	
		/// <summary>
		/// 璇ョ被鐢变唬鐮佸伐鍏锋柟娉曡嚜鍔ㄧ敓鎴
		/// 璇诲彇鏁版嵁
		/// </summary>
        /// <param name="aTargetModel">鐩爣瀵硅薄</param>
        /// <param name="aColumns">鏌ヨ瀛楁</param>
        public static void ReaderToModel(DbDataReader aReader, Editor.Domain.EditorDB.MJiMuYuRpt aTargetModel, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // ReaderToModel copies the current row of aReader into aTargetModel through the
            // model's SqlSet methods, which take the raw object value from the reader. A null
            // target returns at once without touching the reader. It never calls Read, so the
            // caller must have placed the reader on a row first, as the loops in GetList and
            // GetByIndex do.
            try
            {
                if (aTargetModel == null)
                {
                    return;
                }

                // Both null and an empty array take the read-everything path below. Each lookup
                // there is by name, so the reader must contain all of these columns. If one is
                // missing, the indexer throws, the setters that already ran keep their values, and
                // the catch at the end logs the error.
                if (aColumns == null || aColumns.Length == 0)
                {
				    //涓婚敭
				    aTargetModel.SqlSetKeywordID(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.KeywordID]);
				    //璁″垝ID
				    aTargetModel.SqlSetPlanID(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlanID]);
				    //鍒嗙粍ID
				    aTargetModel.SqlSetGroupID(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.GroupID]);
				    //鎶ヨ〃鏃ユ湡
				    aTargetModel.SqlSetReportDate(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ReportDate]);
				    //鍜ㄨ娆℃暟
				    aTargetModel.SqlSetConsultTims(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultTims]);
				    //鍜ㄨ浜烘暟
				    aTargetModel.SqlSetConsultNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultNumber]);
				    //鐢佃瘽娆℃暟
				    aTargetModel.SqlSetPhoneTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneTimes]);
				    //鐢佃瘽浜烘暟
				    aTargetModel.SqlSetPhoneNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneNumber]);
				    //琛ㄥ崟娆℃暟
				    aTargetModel.SqlSetFormTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormTimes]);
				    //琛ㄥ崟浜烘暟
				    aTargetModel.SqlSetFormNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormNumber]);
				    //琛ㄦ瀬娆℃暟
				    aTargetModel.SqlSetSubmitTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitTimes]);
				    //琛ㄦ瀬浜烘暟
				    aTargetModel.SqlSetSubmitNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitNumber]);
				    //涓嬭浇娆℃暟
				    aTargetModel.SqlSetDownloadTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadTimes]);
				    //涓嬭浇浜烘暟
				    aTargetModel.SqlSetDownloadNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadNumber]);
				    //璇勪环娆℃暟
				    aTargetModel.SqlSetEvaluationTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationTimes]);
				    //璇勪环浜烘暟
				    aTargetModel.SqlSetEvaluationNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationNumber]);
				    //澶嶅埗寰俊娆℃暟
				    aTargetModel.SqlSetWeChatCopyTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyTimes]);
				    //澶嶅埗寰俊浜烘暟
				    aTargetModel.SqlSetWeChatCopyNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyNumber]);
				    //鍥炶娆℃暟
				    aTargetModel.SqlSetCallbackTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackTimes]);
				    //鍥炶浜烘暟
				    aTargetModel.SqlSetCallbackNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackNumber]);
				    //棰嗗彇娆℃暟
				    aTargetModel.SqlSetDrawTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawTimes]);
				    //棰嗗彇浜烘暟
				    aTargetModel.SqlSetDrawNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawNumber]);
				    //棰嗗埜娆℃暟
				    aTargetModel.SqlSetCardCouponTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponTimes]);
				    //棰嗗埜浜烘暟
				    aTargetModel.SqlSetCardCouponNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponNumber]);
				    //瑙嗛鍥炴斁
				    aTargetModel.SqlSetVideoPlayback(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.VideoPlayback]);
				    //涓嬪崟鎸夐挳娆℃暟
				    aTargetModel.SqlSetOrderButtonTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonTimes]);
				    //涓嬪崟鎸夐挳浜烘暟
				    aTargetModel.SqlSetOrderButtonNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonNumber]);
				    //涓嬪崟鎴愬姛娆℃暟
				    aTargetModel.SqlSetOrderSuccessfulTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulTimes]);
				    //涓嬪崟鎴愬姛浜烘暟
				    aTargetModel.SqlSetOrderSuccessfulNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulNumber]);
				    //涓嬪崟鏀粯娆℃暟
				    aTargetModel.SqlSetOrderPayTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayTimes]);
				    //涓嬪崟鏀粯浜烘暟
				    aTargetModel.SqlSetOrderPayNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayNumber]);
				    //杩涚宠瘬娆℃暟
				    aTargetModel.SqlSetEnterLiveRoomTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomTimes]);
				    //杩涚宠瘬浜烘暟
				    aTargetModel.SqlSetEnterLiveRoomNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomNumber]);
				    //鍜ㄨ瀹浣嶅井淇℃鏁
				    aTargetModel.SqlSetCallWeChatTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatTimes]);
				    //鍜ㄨ瀹浣嶅井淇′汉鏁
				    aTargetModel.SqlSetCallWeChatNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatNumber]);
				    //琛ㄦ瀬鎴愬姛娆℃暟
				    aTargetModel.SqlSetFormSuccessfulTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulTimes]);
				    //琛ㄦ瀬鎴愬姛浜烘暟
				    aTargetModel.SqlSetFormSuccessfulNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulNumber]);
				    //棰嗗埜娆℃暟
				    aTargetModel.SqlSetCouponTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponTimes]);
				    //棰嗗埜浜烘暟
				    aTargetModel.SqlSetCouponNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponNumber]);
				    //鎶藉鍙傚姞娆℃暟
				    aTargetModel.SqlSetDrawsOnlineTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineTimes]);
				    //鎶藉鍙備笌浜烘暟
				    aTargetModel.SqlSetDrawsOnlineNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineNumber]);
				    //鏈夋晥鍜ㄨ娆℃暟
				    aTargetModel.SqlSetEffectiveConsultTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultTimes]);
				    //鏈夋晥鍜ㄨ浜烘暟
				    aTargetModel.SqlSetEffectiveConsultNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultNumber]);
				    //楂樿川閲忓挩璇㈡鏁
				    aTargetModel.SqlSetHighQualityConsultTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultTimes]);
				    //楂樿川閲忓挩璇换
				    aTargetModel.SqlSetHighQualityConsultNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultNumber]);
				    //鍒嗘祦鍥炶娆℃暟
				    aTargetModel.SqlSetCsOnlineTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlineTimes]);
				    //鍒嗘祦鍥炶浜烘暟
				    aTargetModel.SqlSetCsOnlinNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlinNumber]);
				    //绾夸笂鍜ㄨ娆℃暟
				    aTargetModel.SqlSetConsultOnlineTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineTimes]);
				    //绾夸笂鍜ㄨ浜烘暟
				    aTargetModel.SqlSetConsultOnlineNumber(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineNumber]);
				    //寮瑰箷瑙嗛鎾斁瀹屾瘯娆℃暟
				    aTargetModel.SqlSetPlaybackCompletedTimes(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlaybackCompletedTimes]);
				    //寮瑰箷瑙嗛鎾斁75%娆℃暟
				    aTargetModel.SqlSetPlayback75Times(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback75Times]);
				    //寮瑰箷瑙嗛鎾斁50%娆℃暟
				    aTargetModel.SqlSetPlayback50Times(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback50Times]);
				    //寮瑰箷瑙嗛鎾斁25%娆℃暟
				    aTargetModel.SqlSetPlayback25Times(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback25Times]);
				    //鏈鏇存柊鏃堕棿
				    aTargetModel.SqlSetLastUpdateTime(aReader[Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.LastUpdateTime]);
                }
                else
                {
                     //鍙堥噺鑾峰彇
                     foreach (var xColumn in aColumns)
                     {
                        // The value is read from the reader before its name is matched. A
                        // requested column absent from the reader therefore throws even if no case
                        // below would use it, and that ends the loop for the remaining columns.
                        object xValue = null;
                        
                        xValue = aReader[xColumn.ColumnName];					

                        // Matching is exact string comparison against the CJiMuYuRpt
                        // constants, so a name that differs only in case falls through unassigned.
                        switch (xColumn.ColumnName)
                        {
                            // Each case hands the reader's value to its setter as an object, so a
                            // database null for the column reaches the setter unchanged; how it is
                            // stored is up to the model.
                            case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.KeywordID:
                                aTargetModel.SqlSetKeywordID(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlanID:
                                aTargetModel.SqlSetPlanID(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.GroupID:
                                aTargetModel.SqlSetGroupID(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ReportDate:
                                aTargetModel.SqlSetReportDate(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultTims:
                                aTargetModel.SqlSetConsultTims(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultNumber:
                                aTargetModel.SqlSetConsultNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneTimes:
                                aTargetModel.SqlSetPhoneTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneNumber:
                                aTargetModel.SqlSetPhoneNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormTimes:
                                aTargetModel.SqlSetFormTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormNumber:
                                aTargetModel.SqlSetFormNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitTimes:
                                aTargetModel.SqlSetSubmitTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitNumber:
                                aTargetModel.SqlSetSubmitNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadTimes:
                                aTargetModel.SqlSetDownloadTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadNumber:
                                aTargetModel.SqlSetDownloadNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationTimes:
                                aTargetModel.SqlSetEvaluationTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationNumber:
                                aTargetModel.SqlSetEvaluationNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyTimes:
                                aTargetModel.SqlSetWeChatCopyTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyNumber:
                                aTargetModel.SqlSetWeChatCopyNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackTimes:
                                aTargetModel.SqlSetCallbackTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackNumber:
                                aTargetModel.SqlSetCallbackNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawTimes:
                                aTargetModel.SqlSetDrawTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawNumber:
                                aTargetModel.SqlSetDrawNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponTimes:
                                aTargetModel.SqlSetCardCouponTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponNumber:
                                aTargetModel.SqlSetCardCouponNumber(xValue);
                                break;
						    // VideoPlayback is the one text property among the counters;
						    // SetAddDefaultBase defaults it to an empty string, not 0.
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.VideoPlayback:
                                aTargetModel.SqlSetVideoPlayback(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonTimes:
                                aTargetModel.SqlSetOrderButtonTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonNumber:
                                aTargetModel.SqlSetOrderButtonNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulTimes:
                                aTargetModel.SqlSetOrderSuccessfulTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulNumber:
                                aTargetModel.SqlSetOrderSuccessfulNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayTimes:
                                aTargetModel.SqlSetOrderPayTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayNumber:
                                aTargetModel.SqlSetOrderPayNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomTimes:
                                aTargetModel.SqlSetEnterLiveRoomTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomNumber:
                                aTargetModel.SqlSetEnterLiveRoomNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatTimes:
                                aTargetModel.SqlSetCallWeChatTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatNumber:
                                aTargetModel.SqlSetCallWeChatNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulTimes:
                                aTargetModel.SqlSetFormSuccessfulTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulNumber:
                                aTargetModel.SqlSetFormSuccessfulNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponTimes:
                                aTargetModel.SqlSetCouponTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponNumber:
                                aTargetModel.SqlSetCouponNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineTimes:
                                aTargetModel.SqlSetDrawsOnlineTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineNumber:
                                aTargetModel.SqlSetDrawsOnlineNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultTimes:
                                aTargetModel.SqlSetEffectiveConsultTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultNumber:
                                aTargetModel.SqlSetEffectiveConsultNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultTimes:
                                aTargetModel.SqlSetHighQualityConsultTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultNumber:
                                aTargetModel.SqlSetHighQualityConsultNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlineTimes:
                                aTargetModel.SqlSetCsOnlineTimes(xValue);
                                break;
						    // The constant and the setter for this column are both spelled
						    // CsOnlinNumber, and the exact-string switch matches that spelling.
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlinNumber:
                                aTargetModel.SqlSetCsOnlinNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineTimes:
                                aTargetModel.SqlSetConsultOnlineTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineNumber:
                                aTargetModel.SqlSetConsultOnlineNumber(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlaybackCompletedTimes:
                                aTargetModel.SqlSetPlaybackCompletedTimes(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback75Times:
                                aTargetModel.SqlSetPlayback75Times(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback50Times:
                                aTargetModel.SqlSetPlayback50Times(xValue);
                                break;
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback25Times:
                                aTargetModel.SqlSetPlayback25Times(xValue);
                                break;
						    // LastUpdateTime is the last case. A requested name that matches none
						    // of the cases is still read from the reader but is assigned to no
						    // property.
						    case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.LastUpdateTime:
                                aTargetModel.SqlSetLastUpdateTime(xValue);
                                break;
                        }
                     }
                }
            }
            catch (Exception xe)
			{
				// Logging instead of rethrowing means the calling loop in GetList or GetByIndex
				// goes on and still adds the partly filled model.
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
		}
		
        /// <summary>
        /// 璇ョ被鐢变唬鐮佸伐鍏锋柟娉曡嚜鍔ㄧ敓鎴
        /// 鏂板璧嬭涔夊垵濮嬪锛
        /// </summary>
        /// <param name="aKey">閿</param>
        /// <param name="aSource">鏉ユ簮</param>
        public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MJiMuYuRpt aSource)
        {
            // SetAddDefaultBase prepares a model for insertion. It sets KeywordID and every
            // counter to 0, VideoPlayback to an empty string, and ReportDate and LastUpdateTime to
            // the local time from DateTime.Now. PlanID and GroupID are not touched, so whatever
            // the caller assigned to them survives. DateTime.Now is read twice, so the two time
            // properties can differ by a few ticks.
            try
            {
                // A null aSource does nothing. Otherwise the call overwrites values already set,
                // for example a ConsultTims of 5 becomes 0, so the real values must be filled in
                // after this call.
                if (aSource != null)
                {
				    //涓婚敭
				    aSource.KeywordID = 0;
				    //鎶ヨ〃鏃ユ湡
				    aSource.ReportDate = System.DateTime.Now;
				    //鍜ㄨ娆℃暟
				    aSource.ConsultTims = 0;
				    //鍜ㄨ浜烘暟
				    aSource.ConsultNumber = 0;
				    //鐢佃瘽娆℃暟
				    aSource.PhoneTimes = 0;
				    //鐢佃瘽浜烘暟
				    aSource.PhoneNumber = 0;
				    //琛ㄥ崟娆℃暟
				    aSource.FormTimes = 0;
				    //琛ㄥ崟浜烘暟
				    aSource.FormNumber = 0;
				    //琛ㄦ瀬娆℃暟
				    aSource.SubmitTimes = 0;
				    //琛ㄦ瀬浜烘暟
				    aSource.SubmitNumber = 0;
				    //涓嬭浇娆℃暟
				    aSource.DownloadTimes = 0;
				    //涓嬭浇浜烘暟
				    aSource.DownloadNumber = 0;
				    //璇勪环娆℃暟
				    aSource.EvaluationTimes = 0;
				    //璇勪环浜烘暟
				    aSource.EvaluationNumber = 0;
				    //澶嶅埗寰俊娆℃暟
				    aSource.WeChatCopyTimes = 0;
				    //澶嶅埗寰俊浜烘暟
				    aSource.WeChatCopyNumber = 0;
				    //鍥炶娆℃暟
				    aSource.CallbackTimes = 0;
				    //鍥炶浜烘暟
				    aSource.CallbackNumber = 0;
				    //棰嗗彇娆℃暟
				    aSource.DrawTimes = 0;
				    //棰嗗彇浜烘暟
				    aSource.DrawNumber = 0;
				    //棰嗗埜娆℃暟
				    aSource.CardCouponTimes = 0;
				    //棰嗗埜浜烘暟
				    aSource.CardCouponNumber = 0;
				    //瑙嗛鍥炴斁
				    aSource.VideoPlayback = string.Empty;
				    //涓嬪崟鎸夐挳娆℃暟
				    aSource.OrderButtonTimes = 0;
				    //涓嬪崟鎸夐挳浜烘暟
				    aSource.OrderButtonNumber = 0;
				    //涓嬪崟鎴愬姛娆℃暟
				    aSource.OrderSuccessfulTimes = 0;
				    //涓嬪崟鎴愬姛浜烘暟
				    aSource.OrderSuccessfulNumber = 0;
				    //涓嬪崟鏀粯娆℃暟
				    aSource.OrderPayTimes = 0;
				    //涓嬪崟鏀粯浜烘暟
				    aSource.OrderPayNumber = 0;
				    //杩涚宠瘬娆℃暟
				    aSource.EnterLiveRoomTimes = 0;
				    //杩涚宠瘬浜烘暟
				    aSource.EnterLiveRoomNumber = 0;
				    //鍜ㄨ瀹浣嶅井淇℃鏁
				    aSource.CallWeChatTimes = 0;
				    //鍜ㄨ瀹浣嶅井淇′汉鏁
				    aSource.CallWeChatNumber = 0;
				    //琛ㄦ瀬鎴愬姛娆℃暟
				    aSource.FormSuccessfulTimes = 0;
				    //琛ㄦ瀬鎴愬姛浜烘暟
				    aSource.FormSuccessfulNumber = 0;
				    //棰嗗埜娆℃暟
				    aSource.CouponTimes = 0;
				    //棰嗗埜浜烘暟
				    aSource.CouponNumber = 0;
				    //鎶藉鍙傚姞娆℃暟
				    aSource.DrawsOnlineTimes = 0;
				    //鎶藉鍙備笌浜烘暟
				    aSource.DrawsOnlineNumber = 0;
				    //鏈夋晥鍜ㄨ娆℃暟
				    aSource.EffectiveConsultTimes = 0;
				    //鏈夋晥鍜ㄨ浜烘暟
				    aSource.EffectiveConsultNumber = 0;
				    //楂樿川閲忓挩璇㈡鏁
				    aSource.HighQualityConsultTimes = 0;
				    //楂樿川閲忓挩璇换
				    aSource.HighQualityConsultNumber = 0;
				    //鍒嗘祦鍥炶娆℃暟
				    aSource.CsOnlineTimes = 0;
				    //鍒嗘祦鍥炶浜烘暟
				    aSource.CsOnlinNumber = 0;
				    //绾夸笂鍜ㄨ娆℃暟
				    aSource.ConsultOnlineTimes = 0;
				    //绾夸笂鍜ㄨ浜烘暟
				    aSource.ConsultOnlineNumber = 0;
				    //寮瑰箷瑙嗛鎾斁瀹屾瘯娆℃暟
				    aSource.PlaybackCompletedTimes = 0;
				    //寮瑰箷瑙嗛鎾斁75%娆℃暟
				    aSource.Playback75Times = 0;
				    //寮瑰箷瑙嗛鎾斁50%娆℃暟
				    aSource.Playback50Times = 0;
				    //寮瑰箷瑙嗛鎾斁25%娆℃暟
				    aSource.Playback25Times = 0;
				    //鏈鏇存柊鏃堕棿
				    aSource.LastUpdateTime = System.DateTime.Now;
                }
            }
            catch (Exception xe)
			{
				// These are plain property assignments, so an exception here comes from a setter;
				// it is logged and the model may be left partly reset.
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
        }
        
        /// <summary>
        /// 璇ョ被鐢变唬鐮佸伐鍏锋柟娉曡嚜鍔ㄧ敓鎴
        /// 淇敼璧嬭
        /// </summary>
        /// <param name="aSource">鏉ユ簮</param>
        /// <param name="aValue">鍊</param>
        /// <param name="aValueColumns">淇敼鍊煎瓧娈</param>
        public static void Edit(Editor.Domain.EditorDB.MJiMuYuRpt aSource, Editor.Domain.EditorDB.MJiMuYuRpt aValue, params string[] aValueColumns)
        {
            // Edit copies from aValue into aSource only the properties whose column constants are
            // listed in aValueColumns, and leaves the rest of aSource unchanged. Passing the
            // ConsultTims and PhoneTimes constants while aValue holds 7 and 3 sets just those two
            // properties of aSource to 7 and 3. Unknown names are skipped, and a name listed twice
            // is simply copied twice. Nothing happens when either model is null.
            try
            {
                if (aSource != null && aValue != null)
                {
                    // A call with no names leaves aSource unchanged. An explicit null array throws
                    // when the foreach starts, and that exception is caught and logged.
                    foreach (var xKey in aValueColumns)
                    {
                        // The names are compared exactly against the same CJiMuYuRpt constants
                        // that Update's aValueColumns must match. One names array can therefore
                        // drive both this in-memory copy and the database update.
                        switch (xKey)
                        {
                            // KeywordID can be copied like any other column, so listing it also
                            // changes the key of aSource.
                            case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.KeywordID:
                                aSource.KeywordID = aValue.KeywordID;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlanID:
                                aSource.PlanID = aValue.PlanID;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.GroupID:
                                aSource.GroupID = aValue.GroupID;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ReportDate:
                                aSource.ReportDate = aValue.ReportDate;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultTims:
                                aSource.ConsultTims = aValue.ConsultTims;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultNumber:
                                aSource.ConsultNumber = aValue.ConsultNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneTimes:
                                aSource.PhoneTimes = aValue.PhoneTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PhoneNumber:
                                aSource.PhoneNumber = aValue.PhoneNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormTimes:
                                aSource.FormTimes = aValue.FormTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormNumber:
                                aSource.FormNumber = aValue.FormNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitTimes:
                                aSource.SubmitTimes = aValue.SubmitTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.SubmitNumber:
                                aSource.SubmitNumber = aValue.SubmitNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadTimes:
                                aSource.DownloadTimes = aValue.DownloadTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DownloadNumber:
                                aSource.DownloadNumber = aValue.DownloadNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationTimes:
                                aSource.EvaluationTimes = aValue.EvaluationTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EvaluationNumber:
                                aSource.EvaluationNumber = aValue.EvaluationNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyTimes:
                                aSource.WeChatCopyTimes = aValue.WeChatCopyTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.WeChatCopyNumber:
                                aSource.WeChatCopyNumber = aValue.WeChatCopyNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackTimes:
                                aSource.CallbackTimes = aValue.CallbackTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallbackNumber:
                                aSource.CallbackNumber = aValue.CallbackNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawTimes:
                                aSource.DrawTimes = aValue.DrawTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawNumber:
                                aSource.DrawNumber = aValue.DrawNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponTimes:
                                aSource.CardCouponTimes = aValue.CardCouponTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CardCouponNumber:
                                aSource.CardCouponNumber = aValue.CardCouponNumber;
                                break;
					        // The string reference is copied; strings are immutable, so the two
					        // models can share it.
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.VideoPlayback:
                                aSource.VideoPlayback = aValue.VideoPlayback;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonTimes:
                                aSource.OrderButtonTimes = aValue.OrderButtonTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderButtonNumber:
                                aSource.OrderButtonNumber = aValue.OrderButtonNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulTimes:
                                aSource.OrderSuccessfulTimes = aValue.OrderSuccessfulTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderSuccessfulNumber:
                                aSource.OrderSuccessfulNumber = aValue.OrderSuccessfulNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayTimes:
                                aSource.OrderPayTimes = aValue.OrderPayTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.OrderPayNumber:
                                aSource.OrderPayNumber = aValue.OrderPayNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomTimes:
                                aSource.EnterLiveRoomTimes = aValue.EnterLiveRoomTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EnterLiveRoomNumber:
                                aSource.EnterLiveRoomNumber = aValue.EnterLiveRoomNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatTimes:
                                aSource.CallWeChatTimes = aValue.CallWeChatTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CallWeChatNumber:
                                aSource.CallWeChatNumber = aValue.CallWeChatNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulTimes:
                                aSource.FormSuccessfulTimes = aValue.FormSuccessfulTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.FormSuccessfulNumber:
                                aSource.FormSuccessfulNumber = aValue.FormSuccessfulNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponTimes:
                                aSource.CouponTimes = aValue.CouponTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CouponNumber:
                                aSource.CouponNumber = aValue.CouponNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineTimes:
                                aSource.DrawsOnlineTimes = aValue.DrawsOnlineTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.DrawsOnlineNumber:
                                aSource.DrawsOnlineNumber = aValue.DrawsOnlineNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultTimes:
                                aSource.EffectiveConsultTimes = aValue.EffectiveConsultTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.EffectiveConsultNumber:
                                aSource.EffectiveConsultNumber = aValue.EffectiveConsultNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultTimes:
                                aSource.HighQualityConsultTimes = aValue.HighQualityConsultTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.HighQualityConsultNumber:
                                aSource.HighQualityConsultNumber = aValue.HighQualityConsultNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlineTimes:
                                aSource.CsOnlineTimes = aValue.CsOnlineTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.CsOnlinNumber:
                                aSource.CsOnlinNumber = aValue.CsOnlinNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineTimes:
                                aSource.ConsultOnlineTimes = aValue.ConsultOnlineTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.ConsultOnlineNumber:
                                aSource.ConsultOnlineNumber = aValue.ConsultOnlineNumber;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.PlaybackCompletedTimes:
                                aSource.PlaybackCompletedTimes = aValue.PlaybackCompletedTimes;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback75Times:
                                aSource.Playback75Times = aValue.Playback75Times;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback50Times:
                                aSource.Playback50Times = aValue.Playback50Times;
                                break;
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.Playback25Times:
                                aSource.Playback25Times = aValue.Playback25Times;
                                break;
					        // LastUpdateTime is copied from aValue, not set to the current time,
					        // so a caller that wants a fresh timestamp must set it on aValue
					        // first.
					        case Editor.Domain.EditorDB.TableColumn.CJiMuYuRpt.LastUpdateTime:
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception xe)
			{
				// An exception from a setter stops the loop, so columns listed after it in
				// aValueColumns are not copied.
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
        }

        #region 澶囦唤涓庡穿婧=====================================
        
	    /// <summary>
        /// 璇ョ被鐢变唬鐮佸伐鍏锋柟娉曡嚜鍔ㄧ敓鎴
        /// 鏇存柊澶囦唤
        /// </summary>
        public static void UpdateBak(Editor.Domain.EditorDB.MJiMuYuRpt aSource)
        {
            try
            {
            }
            catch (Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
        }

        /// <summary>
        /// 璇ョ被鐢变唬鐮佸伐鍏锋柟娉曡嚜鍔ㄧ敓鎴
        /// 杩樺師澶囦唤
        /// </summary>
        public static void RestoreBak(Editor.Domain.EditorDB.MJiMuYuRpt aSource)
        {
            try
            {
            }
            catch (Exception xe)
			{
				App.Logging.LogContext.GetLogger().Print.Error(xe);
			}
        }
        
        #endregion =======================================

	#endregion =======================================
	}
}
