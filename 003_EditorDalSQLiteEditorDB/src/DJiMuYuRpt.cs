/*
 * Builds parameterised SQLite commands for the JW_JiMuYuRpt table, along with the condition, sort,
 * group and column objects those commands consume. Apart from GetMax, nothing here is executed.
 * Callers first collect SqlWhere, SqlSort, SqlGroup and SqlColumn values from the helper methods,
 * all bound to this table's name. They then pass them to GetSelectCommand, GetDeleteCommand or
 * GetUpdateCommand, which turn them into SQL text through Sql.SqlClauseBuilder and attach the
 * WHERE parameters it gathers. Insert and replace commands come back with placeholders only and
 * need SetParameter(command, row) before execution; update commands need SetParameter(command,
 * row, columns) with the same column list to fill their SET placeholders.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.Basic;
using Pro.Common;


namespace Editor.DalSQLite.EditorDB
{
     /// <summary>
     /// SQLite implementation of IJiMuYuRpt built on DBasic, from which GetWhere, GetSort,
     /// GetGroup, GetColumn, ExecuteScalar and base.SetParameter are used. Every command builder
     /// casts the incoming DbConnection to SQLiteConnection, so passing a connection from another
     /// provider throws InvalidCastException while the command is being built, before any SQL runs.
     /// </summary>
     public  class DJiMuYuRpt : DBasic, IJiMuYuRpt
	{
        /// <summary>
        /// Table name captured once in the constructor; GetMax and every condition, sort, group and
        /// column helper use it, while the command builders read JW_JiMuYuRpt.TableName directly,
        /// which holds the same value because the field is readonly and assigned from it.
        /// </summary>
        private readonly string _tableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DJiMuYuRpt()
        {
            _tableName = JW_JiMuYuRpt.TableName;
        }

        /// <summary>
        /// Builds DELETE FROM &lt;table&gt; followed by whatever WHERE text AppendWhere writes for
        /// aWhere, then attaches the parameters gathered for that clause, so the returned command
        /// needs no SetParameter call. Conditions made by this class's GetWhere* helpers carry this
        /// table's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
		{
			StringBuilder sb = new StringBuilder();  
			
			sb.Append("DELETE FROM " + JW_JiMuYuRpt.TableName + " ");

			List<SQLiteParameter> parms = new List<SQLiteParameter>();

			// AppendWhere is handed the same parms list that is attached to the command below, so
			// values referenced by the clause travel as command parameters and the clause text and
			// its parameters stay together.
			Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parms);

		    sb.Append(";");
		    // The command is only created, not opened or executed; running and disposing it is
		    // left to the caller, as for every builder in this class.
		    DbCommand comm = new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
		    comm.Parameters.AddRange(parms.ToArray());
		    return comm;

		}

       [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
		{			
            StringBuilder sb=new StringBuilder();
            sb.Append("DELETE FROM " + JW_JiMuYuRpt.TableName + " ");

		    List<SQLiteParameter> parms = new List<SQLiteParameter>();
            sb.Append(" WHERE KeywordID=@KeywordID");
			sb.Append(";");			
		    parms.Add(new SQLiteParameter {ParameterName = "KeywordID", Value = aUuid});		

			DbCommand comm = new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
		    comm.Parameters.AddRange(parms.ToArray());
		    return comm;
        }

        /// <summary>
        /// Builds an INSERT naming all 54 columns, followed by a VALUES list with one @-placeholder
        /// per column in the same order. No values are attached, so SetParameter(command, row) must
        /// run before execution. Adding or renaming a column means changing the column list, the
        /// VALUES list and both SetParameter methods together, since they are matched only by
        /// position and spelling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO " + JW_JiMuYuRpt.TableName + "(");

            sb.Append("KeywordID,"); //关键词ID
            sb.Append("PlanID,");
            sb.Append("GroupID,");
            sb.Append("ReportDate,");
            sb.Append("ConsultTims,");
            sb.Append("ConsultNumber,");
            sb.Append("PhoneTimes,");
            sb.Append("PhoneNumber,");
            sb.Append("FormTimes,");
            sb.Append("FormNumber,");
            sb.Append("SubmitTimes,");
            sb.Append("SubmitNumber,");
            sb.Append("DownloadTimes,");
            sb.Append("DownloadNumber,");
            sb.Append("EvaluationTimes,");
            sb.Append("EvaluationNumber,");
            sb.Append("WeChatCopyTimes,");
            sb.Append("WeChatCopyNumber,");
            sb.Append("CallbackTimes,");
            sb.Append("CallbackNumber,");
            sb.Append("DrawTimes,");
            sb.Append("DrawNumber,");
            sb.Append("CardCouponTimes,");
            sb.Append("CardCouponNumber,");
            sb.Append("VideoPlayback,");
            sb.Append("OrderButtonTimes,");
            sb.Append("OrderButtonNumber,");
            sb.Append("OrderSuccessfulTimes,");
            sb.Append("OrderSuccessfulNumber,");
            sb.Append("OrderPayTimes,");
            sb.Append("OrderPayNumber,");
            sb.Append("EnterLiveRoomTimes,");
            sb.Append("EnterLiveRoomNumber,");
            sb.Append("CallWeChatTimes,");
            sb.Append("CallWeChatNumber,");
            sb.Append("FormSuccessfulTimes,");
            sb.Append("FormSuccessfulNumber,");
            sb.Append("CouponTimes,");
            sb.Append("CouponNumber,");
            sb.Append("DrawsOnlineTimes,");
            sb.Append("DrawsOnlineNumber,");
            sb.Append("EffectiveConsultTimes,");
            sb.Append("EffectiveConsultNumber,");
            sb.Append("HighQualityConsultTimes,");
            sb.Append("HighQualityConsultNumber,");
            sb.Append("CsOnlineTimes,");
            sb.Append("CsOnlinNumber,");
            sb.Append("ConsultOnlineTimes,");
            sb.Append("ConsultOnlineNumber,");
            sb.Append("PlaybackCompletedTimes,");
            sb.Append("Playback75Times,");
            sb.Append("Playback50Times,");
            sb.Append("Playback25Times,");
            // LastUpdateTime closes the list without a trailing comma; a column appended after it
            // needs a comma added here and a matching placeholder after @LastUpdateTime.
            sb.Append("LastUpdateTime");
            sb.Append(")");
            // Each placeholder below mirrors the column list one for one and carries the same
            // spelling as the names given to SetParameter, including ConsultTims and CsOnlinNumber
            // exactly as written.
            sb.Append(" VALUES(");

            sb.Append("@KeywordID,");
            sb.Append("@PlanID,");
            sb.Append("@GroupID,");
            sb.Append("@ReportDate,");
            sb.Append("@ConsultTims,");
            sb.Append("@ConsultNumber,");
            sb.Append("@PhoneTimes,");
            sb.Append("@PhoneNumber,");
            sb.Append("@FormTimes,");
            sb.Append("@FormNumber,");
            sb.Append("@SubmitTimes,");
            sb.Append("@SubmitNumber,");
            sb.Append("@DownloadTimes,");
            sb.Append("@DownloadNumber,");
            sb.Append("@EvaluationTimes,");
            sb.Append("@EvaluationNumber,");
            sb.Append("@WeChatCopyTimes,");
            sb.Append("@WeChatCopyNumber,");
            sb.Append("@CallbackTimes,");
            sb.Append("@CallbackNumber,");
            sb.Append("@DrawTimes,");
            sb.Append("@DrawNumber,");
            sb.Append("@CardCouponTimes,");
            sb.Append("@CardCouponNumber,");
            sb.Append("@VideoPlayback,");
            sb.Append("@OrderButtonTimes,");
            sb.Append("@OrderButtonNumber,");
            sb.Append("@OrderSuccessfulTimes,");
            sb.Append("@OrderSuccessfulNumber,");
            sb.Append("@OrderPayTimes,");
            sb.Append("@OrderPayNumber,");
            sb.Append("@EnterLiveRoomTimes,");
            sb.Append("@EnterLiveRoomNumber,");
            sb.Append("@CallWeChatTimes,");
            sb.Append("@CallWeChatNumber,");
            sb.Append("@FormSuccessfulTimes,");
            sb.Append("@FormSuccessfulNumber,");
            sb.Append("@CouponTimes,");
            sb.Append("@CouponNumber,");
            sb.Append("@DrawsOnlineTimes,");
            sb.Append("@DrawsOnlineNumber,");
            sb.Append("@EffectiveConsultTimes,");
            sb.Append("@EffectiveConsultNumber,");
            sb.Append("@HighQualityConsultTimes,");
            sb.Append("@HighQualityConsultNumber,");
            sb.Append("@CsOnlineTimes,");
            sb.Append("@CsOnlinNumber,");
            sb.Append("@ConsultOnlineTimes,");
            sb.Append("@ConsultOnlineNumber,");
            sb.Append("@PlaybackCompletedTimes,");
            sb.Append("@Playback75Times,");
            sb.Append("@Playback50Times,");
            sb.Append("@Playback25Times,");
            sb.Append("@LastUpdateTime");
			
			sb.Append(")");
			sb.Append(";");

		    // Unlike the delete and update builders, no parameters are added here; every value
		    // arrives later through SetParameter(command, row).
		    return new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
        }


        /// <summary>
        /// Uses the same column and placeholder lists as GetInsertCommand but with SQLite's REPLACE
        /// INTO. When a row violates a uniqueness or primary key constraint, REPLACE deletes the
        /// existing conflicting row and inserts this one rather than failing. Which columns can
        /// conflict is decided by the table's schema, not by this code. As with insert, fill the
        /// values with SetParameter(command, row) before executing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetReplaceCommand(DbConnection aConn)
		{
			StringBuilder sb = new StringBuilder();
            sb.Append("REPLACE INTO " + JW_JiMuYuRpt.TableName+"(");
 
            sb.Append("KeywordID,"); //关键词ID
            sb.Append("PlanID,");
            sb.Append("GroupID,");
            sb.Append("ReportDate,");
            sb.Append("ConsultTims,");
            sb.Append("ConsultNumber,");
            sb.Append("PhoneTimes,");
            sb.Append("PhoneNumber,");
            sb.Append("FormTimes,");
            sb.Append("FormNumber,");
            sb.Append("SubmitTimes,");
            sb.Append("SubmitNumber,");
            sb.Append("DownloadTimes,");
            sb.Append("DownloadNumber,");
            sb.Append("EvaluationTimes,");
            sb.Append("EvaluationNumber,");
            sb.Append("WeChatCopyTimes,");
            sb.Append("WeChatCopyNumber,");
            sb.Append("CallbackTimes,");
            sb.Append("CallbackNumber,");
            sb.Append("DrawTimes,");
            sb.Append("DrawNumber,");
            sb.Append("CardCouponTimes,");
            sb.Append("CardCouponNumber,");
            sb.Append("VideoPlayback,");
            sb.Append("OrderButtonTimes,");
            sb.Append("OrderButtonNumber,");
            sb.Append("OrderSuccessfulTimes,");
            sb.Append("OrderSuccessfulNumber,");
            sb.Append("OrderPayTimes,");
            sb.Append("OrderPayNumber,");
            sb.Append("EnterLiveRoomTimes,");
            sb.Append("EnterLiveRoomNumber,");
            sb.Append("CallWeChatTimes,");
            sb.Append("CallWeChatNumber,");
            sb.Append("FormSuccessfulTimes,");
            sb.Append("FormSuccessfulNumber,");
            sb.Append("CouponTimes,");
            sb.Append("CouponNumber,");
            sb.Append("DrawsOnlineTimes,");
            sb.Append("DrawsOnlineNumber,");
            sb.Append("EffectiveConsultTimes,");
            sb.Append("EffectiveConsultNumber,");
            sb.Append("HighQualityConsultTimes,");
            sb.Append("HighQualityConsultNumber,");
            sb.Append("CsOnlineTimes,");
            sb.Append("CsOnlinNumber,");
            sb.Append("ConsultOnlineTimes,");
            sb.Append("ConsultOnlineNumber,");
            sb.Append("PlaybackCompletedTimes,");
            sb.Append("Playback75Times,");
            sb.Append("Playback50Times,");
            sb.Append("Playback25Times,");
            sb.Append("LastUpdateTime");
            sb.Append(")");
            sb.Append(" VALUES(");

            sb.Append("@KeywordID,");
            sb.Append("@PlanID,");
            sb.Append("@GroupID,");
            sb.Append("@ReportDate,");
            sb.Append("@ConsultTims,");
            sb.Append("@ConsultNumber,");
            sb.Append("@PhoneTimes,");
            sb.Append("@PhoneNumber,");
            sb.Append("@FormTimes,");
            sb.Append("@FormNumber,");
            sb.Append("@SubmitTimes,");
            sb.Append("@SubmitNumber,");
            sb.Append("@DownloadTimes,");
            sb.Append("@DownloadNumber,");
            sb.Append("@EvaluationTimes,");
            sb.Append("@EvaluationNumber,");
            sb.Append("@WeChatCopyTimes,");
            sb.Append("@WeChatCopyNumber,");
            sb.Append("@CallbackTimes,");
            sb.Append("@CallbackNumber,");
            sb.Append("@DrawTimes,");
            sb.Append("@DrawNumber,");
            sb.Append("@CardCouponTimes,");
            sb.Append("@CardCouponNumber,");
            sb.Append("@VideoPlayback,");
            sb.Append("@OrderButtonTimes,");
            sb.Append("@OrderButtonNumber,");
            sb.Append("@OrderSuccessfulTimes,");
            sb.Append("@OrderSuccessfulNumber,");
            sb.Append("@OrderPayTimes,");
            sb.Append("@OrderPayNumber,");
            sb.Append("@EnterLiveRoomTimes,");
            sb.Append("@EnterLiveRoomNumber,");
            sb.Append("@CallWeChatTimes,");
            sb.Append("@CallWeChatNumber,");
            sb.Append("@FormSuccessfulTimes,");
            sb.Append("@FormSuccessfulNumber,");
            sb.Append("@CouponTimes,");
            sb.Append("@CouponNumber,");
            sb.Append("@DrawsOnlineTimes,");
            sb.Append("@DrawsOnlineNumber,");
            sb.Append("@EffectiveConsultTimes,");
            sb.Append("@EffectiveConsultNumber,");
            sb.Append("@HighQualityConsultTimes,");
            sb.Append("@HighQualityConsultNumber,");
            sb.Append("@CsOnlineTimes,");
            sb.Append("@CsOnlinNumber,");
            sb.Append("@ConsultOnlineTimes,");
            sb.Append("@ConsultOnlineNumber,");
            sb.Append("@PlaybackCompletedTimes,");
            sb.Append("@Playback75Times,");
            sb.Append("@Playback50Times,");
            sb.Append("@Playback25Times,");
            sb.Append("@LastUpdateTime");
			
			sb.Append(")");
			sb.Append(";");

		    return new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
        }

        /// <summary>
        /// Builds SELECT ... FROM &lt;table&gt;, then WHERE, GROUP BY and ORDER BY, in the order
        /// SQL requires these clauses. The WHERE parameters are attached, so the command can run as
        /// returned. GetColumns with no names returns null, which leads into the select-all branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns )
		{
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
		    			
			sb.Append("SELECT ");
			
			// A null or empty column array selects every column of this table through <table>.*.
			if (aColumns == null || aColumns.Length==0)
			{
			    sb.Append(JW_JiMuYuRpt.TableName + ".* ");
			}
			else
            {
                // Each column is written as its name followed by " ,", qualified with its table
                // only when SqlColumn.TableName is non-empty; for example KeywordID with no table
                // and PlanID with table T give "KeywordID ,T.PlanID ," before the trim below.
                foreach (SqlColumn s in aColumns)
                {
                    if (string.IsNullOrEmpty(s.TableName))
                        sb.Append(s.ColumnName + " ,");
                    else
                        sb.Append(s.TableName + "." + s.ColumnName + " ,");
                }
                // Removes only the final comma and keeps its preceding space, which separates the
                // list from FROM; the example becomes "SELECT KeywordID ,T.PlanID FROM ...". This
                // branch is reached only with at least one column, so there is always a comma to
                // remove.
                sb.Remove(sb.Length - 1, 1);
            }
			 
			
			sb.Append( "FROM " + JW_JiMuYuRpt.TableName + " ");

			// WHERE text must come before GROUP BY and ORDER BY, so these three calls stay in this
			// order; only AppendWhere receives parms, since grouping and sorting are given no
			// parameter list here.
			Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parms);
			Sql.SqlClauseBuilder.AppendGroupBy(sb, aGroups);
			Sql.SqlClauseBuilder.AppendOrderBy(sb, aSorts);

			sb.Append(";");

		    DbCommand comm = new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
		    comm.Parameters.AddRange(parms.ToArray());
		    return comm;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {

            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand {Connection = (SQLiteConnection) aConn, CommandText =";"};



            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            
            sb.Append("UPDATE " + JW_JiMuYuRpt.TableName + " SET ");
			foreach (string s in aColumns)
			{			    
                // Each name is written into the SQL text as given and also names its placeholder;
                // for example PlanID and ReportDate give "PlanID=@PlanID,ReportDate=@ReportDate,"
                // before the trailing comma is removed.
                sb.Append(s + "=@" + s + ",");
			}
		    // Empty column lists returned earlier, so the loop wrote at least one assignment and
		    // the character removed is always the comma after the last one.
		    sb.Remove(sb.Length - 1, 1);
	        // The WHERE clause is appended after the SET list, and its values go into parms, which
	        // held nothing until this call.
	        Sql.SqlClauseBuilder.AppendWhere(sb, aWhere, parms);		    

			sb.Append(";");

		    DbCommand comm = new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
		    comm.Parameters.AddRange(parms.ToArray());
		    return comm;
		}

       [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {
            if (aColumns == null || aColumns.Length == 0) return new SQLiteCommand { Connection = (SQLiteConnection)aConn, CommandText = ";" };
            
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();

            sb.Append("UPDATE " + JW_JiMuYuRpt.TableName + " SET ");
            foreach (string s in aColumns)
            {
                sb.Append(s + "=@" + s + ",");
                
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append(" WHERE KeywordID=@KeywordID");		   
			sb.Append(";");			
		    parms.Add(new SQLiteParameter {ParameterName = "KeywordID", Value = aUuid});		

		    DbCommand comm = new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = sb.ToString()};
		    comm.Parameters.AddRange(parms.ToArray());
		    return comm;
        }


        /// <summary>
        /// 获得最大值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetMax(DbConnection aConn, string aColumn)
        {
            // aColumn goes into the SQL text unchanged, and no WHERE is applied, so the maximum
            // covers the whole table. Unlike the command builders, this runs at once through
            // ExecuteScalar on aConn. MAX over an empty table yields SQL NULL, and the long
            // returned then is whatever MyConvert.ToLong makes of that scalar.
            string sql = string.Format("SELECT MAX({0}) FROM {1}", aColumn, _tableName);

            var obj = ExecuteScalar(aConn, sql);
            return MyConvert.ToLong(obj);
        }



	   #region 基本条件

         
        /// <summary>
        /// Wraps an equality test of aColumnName against aValue in a SqlWhere bound to this table.
        /// Like every GetWhere* helper, this only builds the object; SQL text and parameters appear
        /// when a command builder hands the list to AppendWhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
        }

        /// <summary>
        /// Same as GetWhereEqual, with ESqlSearchSign.UnEqual chosen instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
        }
      


        #region 大于小于相关

        #region 取范围

        /// <summary>
        /// Packs the bounds into a two-element array with the lower bound first, so 10 and 20 give
        /// {10, 20}, and that order is what the clause builder receives. Nothing here checks that
        /// aLeft is not greater than aRight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, long aLeft, long aRight)
        {
            var vals = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vals);
        }

        /// <summary>
        /// Same packing with string bounds; the int, long, double and string overloads differ only
        /// in the element type of the array handed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, string aLeft, string aRight)
        {
            var vals = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vals);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, int aLeft, int aRight)
        {
            var vals = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vals);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, double aLeft, double aRight)
        {
            var vals = new[] { aLeft, aRight };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vals);
        }
        
        /// <summary>
        /// DateTime bounds are converted to strings before packing, so the array handed on is a
        /// string[] rather than DateTime values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            // Both dates go through the same FormatDateTime conversion, so the range compares values
            // written in one format.
            var vals = new[] { Sql.SqlClauseBuilder.FormatDateTime(aLeft), Sql.SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, vals);
        }

        #endregion

        #endregion
        
        #region IN相关


        /// <summary>
        /// Builds the IN-style condition from a copy of the list made by ToArray, so later changes
        /// to the caller's list do not alter the condition. A null list throws
        /// NullReferenceException at ToArray before any SqlWhere is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// Same as the long overload for int values, with the same copying and null behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// Same as the long overload for string values; each element is handed on as given, without
        /// trimming.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray());
        }

        /// <summary>
        /// Negated counterpart of GetWhereContain, using ESqlSearchSign.NotContain with the same
        /// copy-to-array and null behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray());
        }
        

        /// <summary>
        /// Passes no value list and hands aTag through the named aTag argument instead, so this
        /// exclusion is described by that text rather than by a list of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, aTag: aTag);
        }
        #endregion

        #region 自定义条件SQL语句

        /// <summary>
        /// 自定义WHERE部分 例如:test_id in (1,2,3)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
        {
            // Passes an empty column name and a null value, so the condition is carried entirely
            // by aTag while still being bound to this table's name.
            return GetWhere(_tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, aTag: aTag);
        }

        #endregion

        #region Like语句

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Trims aValue, then wraps it in % on both sides, so "  abc " becomes "%abc%" and
            // under LIKE matches any value containing abc. An empty or all-space aValue gives
            // "%%". A null aValue throws at Trim.
            string val = "%" + aValue.Trim() + "%";//左右模糊
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, val);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
        {
            // Passes null for the value, then false and aTag positionally; the other tag-based
            // helpers name the aTag argument instead, so the positional order here must follow
            // GetWhere's parameter order.
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
        {
            // Same trimming and %-wrapping as GetWhereLike, including the throw on null, with the
            // NotLike search sign.
            string val = "%" + aValue.Trim() + "%";//左右模糊
            return GetWhere(_tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, val);
        }


        #endregion

        #endregion

        #region 排序

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
        {
            // Binds the sort to this table; the result goes into the aSorts list of
            // GetSelectCommand, where AppendOrderBy writes it.
            return GetSort(_tableName, aColumnName, aOrder);
        }

        #endregion

        #region 分组

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlGroup GetGroup(string aColumnName)
        {
            // Binds the grouping column to this table; the result goes into the aGroups list of
            // GetSelectCommand, where AppendGroupBy writes it.
            return GetGroup(_tableName, aColumnName);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlColumn[] GetColumns(params string[] aColumnName)
        {
            // Returns null rather than an empty array for no names; GetSelectCommand treats both
            // the same way and selects <table>.*.
            if (aColumnName == null || aColumnName.Length == 0) return null;

            List<SqlColumn> result = new List<SqlColumn>();
            foreach (var s in aColumnName)
            {
                // Each name is paired with _tableName through GetColumn in the order given. Names
                // are not checked against the table's columns here, so a misspelled name only
                // fails when the query runs.
                SqlColumn val = GetColumn(_tableName, s);
                result.Add(val);
            }

            return result.ToArray();
        }

        #endregion


		#region 设置参数

        /// <summary>
        /// Sets a value for every one of the 54 placeholders used by GetInsertCommand and
        /// GetReplaceCommand, reading each value through the model's SqlGet* accessor for that
        /// column. The names passed are the placeholder names without the @.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public  void SetParameter(DbCommand aComm, JW_JiMuYuRpt aData)
		{          
         base.SetParameter(aComm, "KeywordID" , aData.SqlGetKeywordID());//关键词ID
         base.SetParameter(aComm, "PlanID" , aData.SqlGetPlanID());//计划ID
         base.SetParameter(aComm, "GroupID" , aData.SqlGetGroupID());
         base.SetParameter(aComm, "ReportDate" , aData.SqlGetReportDate());
         base.SetParameter(aComm, "ConsultTims" , aData.SqlGetConsultTims());
         base.SetParameter(aComm, "ConsultNumber" , aData.SqlGetConsultNumber());
         base.SetParameter(aComm, "PhoneTimes" , aData.SqlGetPhoneTimes());
         base.SetParameter(aComm, "PhoneNumber" , aData.SqlGetPhoneNumber());
         base.SetParameter(aComm, "FormTimes" , aData.SqlGetFormTimes());
         base.SetParameter(aComm, "FormNumber" , aData.SqlGetFormNumber());
         base.SetParameter(aComm, "SubmitTimes" , aData.SqlGetSubmitTimes());
         base.SetParameter(aComm, "SubmitNumber" , aData.SqlGetSubmitNumber());
         base.SetParameter(aComm, "DownloadTimes" , aData.SqlGetDownloadTimes());
         base.SetParameter(aComm, "DownloadNumber" , aData.SqlGetDownloadNumber());
         base.SetParameter(aComm, "EvaluationTimes" , aData.SqlGetEvaluationTimes());
         base.SetParameter(aComm, "EvaluationNumber" , aData.SqlGetEvaluationNumber());
         base.SetParameter(aComm, "WeChatCopyTimes" , aData.SqlGetWeChatCopyTimes());
         base.SetParameter(aComm, "WeChatCopyNumber" , aData.SqlGetWeChatCopyNumber());
         base.SetParameter(aComm, "CallbackTimes" , aData.SqlGetCallbackTimes());
         base.SetParameter(aComm, "CallbackNumber" , aData.SqlGetCallbackNumber());
         base.SetParameter(aComm, "DrawTimes" , aData.SqlGetDrawTimes());
         base.SetParameter(aComm, "DrawNumber" , aData.SqlGetDrawNumber());
         base.SetParameter(aComm, "CardCouponTimes" , aData.SqlGetCardCouponTimes());
         base.SetParameter(aComm, "CardCouponNumber" , aData.SqlGetCardCouponNumber());
         base.SetParameter(aComm, "VideoPlayback" , aData.SqlGetVideoPlayback());
         base.SetParameter(aComm, "OrderButtonTimes" , aData.SqlGetOrderButtonTimes());
         base.SetParameter(aComm, "OrderButtonNumber" , aData.SqlGetOrderButtonNumber());
         base.SetParameter(aComm, "OrderSuccessfulTimes" , aData.SqlGetOrderSuccessfulTimes());
         base.SetParameter(aComm, "OrderSuccessfulNumber" , aData.SqlGetOrderSuccessfulNumber());
         base.SetParameter(aComm, "OrderPayTimes" , aData.SqlGetOrderPayTimes());
         base.SetParameter(aComm, "OrderPayNumber" , aData.SqlGetOrderPayNumber());
         base.SetParameter(aComm, "EnterLiveRoomTimes" , aData.SqlGetEnterLiveRoomTimes());
         base.SetParameter(aComm, "EnterLiveRoomNumber" , aData.SqlGetEnterLiveRoomNumber());
         base.SetParameter(aComm, "CallWeChatTimes" , aData.SqlGetCallWeChatTimes());
         base.SetParameter(aComm, "CallWeChatNumber" , aData.SqlGetCallWeChatNumber());
         base.SetParameter(aComm, "FormSuccessfulTimes" , aData.SqlGetFormSuccessfulTimes());
         base.SetParameter(aComm, "FormSuccessfulNumber" , aData.SqlGetFormSuccessfulNumber());
         base.SetParameter(aComm, "CouponTimes" , aData.SqlGetCouponTimes());
         base.SetParameter(aComm, "CouponNumber" , aData.SqlGetCouponNumber());
         base.SetParameter(aComm, "DrawsOnlineTimes" , aData.SqlGetDrawsOnlineTimes());
         base.SetParameter(aComm, "DrawsOnlineNumber" , aData.SqlGetDrawsOnlineNumber());
         base.SetParameter(aComm, "EffectiveConsultTimes" , aData.SqlGetEffectiveConsultTimes());
         base.SetParameter(aComm, "EffectiveConsultNumber" , aData.SqlGetEffectiveConsultNumber());
         base.SetParameter(aComm, "HighQualityConsultTimes" , aData.SqlGetHighQualityConsultTimes());
         base.SetParameter(aComm, "HighQualityConsultNumber" , aData.SqlGetHighQualityConsultNumber());
         base.SetParameter(aComm, "CsOnlineTimes" , aData.SqlGetCsOnlineTimes());
         base.SetParameter(aComm, "CsOnlinNumber" , aData.SqlGetCsOnlinNumber());
         base.SetParameter(aComm, "ConsultOnlineTimes" , aData.SqlGetConsultOnlineTimes());
         base.SetParameter(aComm, "ConsultOnlineNumber" , aData.SqlGetConsultOnlineNumber());
         base.SetParameter(aComm, "PlaybackCompletedTimes" , aData.SqlGetPlaybackCompletedTimes());
         base.SetParameter(aComm, "Playback75Times" , aData.SqlGetPlayback75Times());
         base.SetParameter(aComm, "Playback50Times" , aData.SqlGetPlayback50Times());
         base.SetParameter(aComm, "Playback25Times" , aData.SqlGetPlayback25Times());
         base.SetParameter(aComm, "LastUpdateTime" , aData.SqlGetLastUpdateTime());
        }

        /// <summary>
        /// Sets values only for the names in aColumns, in the given order, for use after
        /// GetUpdateCommand with the same list. Matching is an exact, case-sensitive string switch,
        /// so a name not listed, such as keywordid, matches no case and is skipped without error.
        /// Each matched case ends with continue, moving to the next name. Unlike GetUpdateCommand,
        /// there is no null guard: a null aColumns throws at the foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_JiMuYuRpt aModel, params string[] aColumns)
        {
            foreach (var column in aColumns)
            {
                switch (column)
                {
           case "KeywordID": base.SetParameter(aComm, "KeywordID" , aModel.SqlGetKeywordID()); continue;//关键词ID
           case "PlanID": base.SetParameter(aComm, "PlanID" , aModel.SqlGetPlanID()); continue;//计划ID
           case "GroupID": base.SetParameter(aComm, "GroupID" , aModel.SqlGetGroupID()); continue;
           case "ReportDate": base.SetParameter(aComm, "ReportDate" , aModel.SqlGetReportDate()); continue;
           case "ConsultTims": base.SetParameter(aComm, "ConsultTims" , aModel.SqlGetConsultTims()); continue;
           case "ConsultNumber": base.SetParameter(aComm, "ConsultNumber" , aModel.SqlGetConsultNumber()); continue;
           case "PhoneTimes": base.SetParameter(aComm, "PhoneTimes" , aModel.SqlGetPhoneTimes()); continue;
           case "PhoneNumber": base.SetParameter(aComm, "PhoneNumber" , aModel.SqlGetPhoneNumber()); continue;
           case "FormTimes": base.SetParameter(aComm, "FormTimes" , aModel.SqlGetFormTimes()); continue;
           case "FormNumber": base.SetParameter(aComm, "FormNumber" , aModel.SqlGetFormNumber()); continue;
           case "SubmitTimes": base.SetParameter(aComm, "SubmitTimes" , aModel.SqlGetSubmitTimes()); continue;
           case "SubmitNumber": base.SetParameter(aComm, "SubmitNumber" , aModel.SqlGetSubmitNumber()); continue;
           case "DownloadTimes": base.SetParameter(aComm, "DownloadTimes" , aModel.SqlGetDownloadTimes()); continue;
           case "DownloadNumber": base.SetParameter(aComm, "DownloadNumber" , aModel.SqlGetDownloadNumber()); continue;
           case "EvaluationTimes": base.SetParameter(aComm, "EvaluationTimes" , aModel.SqlGetEvaluationTimes()); continue;
           case "EvaluationNumber": base.SetParameter(aComm, "EvaluationNumber" , aModel.SqlGetEvaluationNumber()); continue;
           case "WeChatCopyTimes": base.SetParameter(aComm, "WeChatCopyTimes" , aModel.SqlGetWeChatCopyTimes()); continue;
           case "WeChatCopyNumber": base.SetParameter(aComm, "WeChatCopyNumber" , aModel.SqlGetWeChatCopyNumber()); continue;
           case "CallbackTimes": base.SetParameter(aComm, "CallbackTimes" , aModel.SqlGetCallbackTimes()); continue;
           case "CallbackNumber": base.SetParameter(aComm, "CallbackNumber" , aModel.SqlGetCallbackNumber()); continue;
           case "DrawTimes": base.SetParameter(aComm, "DrawTimes" , aModel.SqlGetDrawTimes()); continue;
           case "DrawNumber": base.SetParameter(aComm, "DrawNumber" , aModel.SqlGetDrawNumber()); continue;
           case "CardCouponTimes": base.SetParameter(aComm, "CardCouponTimes" , aModel.SqlGetCardCouponTimes()); continue;
           case "CardCouponNumber": base.SetParameter(aComm, "CardCouponNumber" , aModel.SqlGetCardCouponNumber()); continue;
           case "VideoPlayback": base.SetParameter(aComm, "VideoPlayback" , aModel.SqlGetVideoPlayback()); continue;
           case "OrderButtonTimes": base.SetParameter(aComm, "OrderButtonTimes" , aModel.SqlGetOrderButtonTimes()); continue;
           case "OrderButtonNumber": base.SetParameter(aComm, "OrderButtonNumber" , aModel.SqlGetOrderButtonNumber()); continue;
           case "OrderSuccessfulTimes": base.SetParameter(aComm, "OrderSuccessfulTimes" , aModel.SqlGetOrderSuccessfulTimes()); continue;
           case "OrderSuccessfulNumber": base.SetParameter(aComm, "OrderSuccessfulNumber" , aModel.SqlGetOrderSuccessfulNumber()); continue;
           case "OrderPayTimes": base.SetParameter(aComm, "OrderPayTimes" , aModel.SqlGetOrderPayTimes()); continue;
           case "OrderPayNumber": base.SetParameter(aComm, "OrderPayNumber" , aModel.SqlGetOrderPayNumber()); continue;
           case "EnterLiveRoomTimes": base.SetParameter(aComm, "EnterLiveRoomTimes" , aModel.SqlGetEnterLiveRoomTimes()); continue;
           case "EnterLiveRoomNumber": base.SetParameter(aComm, "EnterLiveRoomNumber" , aModel.SqlGetEnterLiveRoomNumber()); continue;
           case "CallWeChatTimes": base.SetParameter(aComm, "CallWeChatTimes" , aModel.SqlGetCallWeChatTimes()); continue;
           case "CallWeChatNumber": base.SetParameter(aComm, "CallWeChatNumber" , aModel.SqlGetCallWeChatNumber()); continue;
           case "FormSuccessfulTimes": base.SetParameter(aComm, "FormSuccessfulTimes" , aModel.SqlGetFormSuccessfulTimes()); continue;
           case "FormSuccessfulNumber": base.SetParameter(aComm, "FormSuccessfulNumber" , aModel.SqlGetFormSuccessfulNumber()); continue;
           case "CouponTimes": base.SetParameter(aComm, "CouponTimes" , aModel.SqlGetCouponTimes()); continue;
           case "CouponNumber": base.SetParameter(aComm, "CouponNumber" , aModel.SqlGetCouponNumber()); continue;
           case "DrawsOnlineTimes": base.SetParameter(aComm, "DrawsOnlineTimes" , aModel.SqlGetDrawsOnlineTimes()); continue;
           case "DrawsOnlineNumber": base.SetParameter(aComm, "DrawsOnlineNumber" , aModel.SqlGetDrawsOnlineNumber()); continue;
           case "EffectiveConsultTimes": base.SetParameter(aComm, "EffectiveConsultTimes" , aModel.SqlGetEffectiveConsultTimes()); continue;
           case "EffectiveConsultNumber": base.SetParameter(aComm, "EffectiveConsultNumber" , aModel.SqlGetEffectiveConsultNumber()); continue;
           case "HighQualityConsultTimes": base.SetParameter(aComm, "HighQualityConsultTimes" , aModel.SqlGetHighQualityConsultTimes()); continue;
           case "HighQualityConsultNumber": base.SetParameter(aComm, "HighQualityConsultNumber" , aModel.SqlGetHighQualityConsultNumber()); continue;
           case "CsOnlineTimes": base.SetParameter(aComm, "CsOnlineTimes" , aModel.SqlGetCsOnlineTimes()); continue;
           case "CsOnlinNumber": base.SetParameter(aComm, "CsOnlinNumber" , aModel.SqlGetCsOnlinNumber()); continue;
           case "ConsultOnlineTimes": base.SetParameter(aComm, "ConsultOnlineTimes" , aModel.SqlGetConsultOnlineTimes()); continue;
           case "ConsultOnlineNumber": base.SetParameter(aComm, "ConsultOnlineNumber" , aModel.SqlGetConsultOnlineNumber()); continue;
           case "PlaybackCompletedTimes": base.SetParameter(aComm, "PlaybackCompletedTimes" , aModel.SqlGetPlaybackCompletedTimes()); continue;
           case "Playback75Times": base.SetParameter(aComm, "Playback75Times" , aModel.SqlGetPlayback75Times()); continue;
           case "Playback50Times": base.SetParameter(aComm, "Playback50Times" , aModel.SqlGetPlayback50Times()); continue;
           case "Playback25Times": base.SetParameter(aComm, "Playback25Times" , aModel.SqlGetPlayback25Times()); continue;
           case "LastUpdateTime": base.SetParameter(aComm, "LastUpdateTime" , aModel.SqlGetLastUpdateTime()); continue;
  
                 }
            }
        }

        #endregion
            
            
	}
}
