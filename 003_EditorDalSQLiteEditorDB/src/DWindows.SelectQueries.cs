using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Builds SQLite read commands over window records joined with their plan and group rows. The
    /// returned commands are not executed here.
    /// </summary>
    public partial class DWindows : Basic.DBasic, IWindows
    {
        // The full and union selects read another product's columns (CFData, CFIDDevice, CFIDDeviceType, IDArea, NameGroup ...)
        // that no part has: they stay out of the build.
#if WINDOWS_OTHER_PRODUCT_COLUMNS
        [MethodImpl(MethodImplOptions.NoInlining)]    // 禁止代码内联，必须的
        public DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // One parameter list is shared by the report subquery and the outer query, so both
            // sets of parameters end up on the single command that is returned.
            List<SQLiteParameter> _params = new List<SQLiteParameter>();

            StringBuilder _sqlrpt = new StringBuilder();
            _sqlrpt.Append("SELECT\n\t");
            // These bracketed names are built from the report table name and serve as aliases
            // inside the subquery text.
            string _comm = $"[{JW_WindowsRpt.TableName}]";
            string _compname = $"[{JW_WindowsRpt.TableName}_Comp]";
            string _subjname = $"[{JW_WindowsRpt.TableName}_Subj]";
            _sqlrpt.Append($"{_comm}.*,");
            _sqlrpt.Append("\n\t");
            _sqlrpt.Append($"{_compname}.Name");
            _sqlrpt.Append("\n\t");
            _sqlrpt.Append($"{_subjname}.Name");
            _sqlrpt.Append("\n\t");
            _sqlrpt.Append($"{_comm}.Data/{Pro.Common.MyTools.CtrMultiples.ToString()} AS {_subjname}");
            _sqlrpt.Append("\n\t");
            _sqlrpt.Append($"{_compname} AS {_comm}.Data");
            _sqlrpt.Append("\n\t");
            _sqlrpt.Append(JW_Windows.CFIDDevice);
            _sqlrpt.Append("\n");
            _sqlrpt.Append($"FROM\t{JW_WindowsRpt.TableName}");


            DalInterface.EditorDB.IWindowsRpt _irpt = new DWindowsRpt();
            List<Domain.SQL.Model.SqlWhere> _wherRpt = new List<Domain.SQL.Model.SqlWhere>();
            // 处理日期
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {       // 查询日期是当天
                // A start date of today matches only real-time rows, whatever the end date is.
                Domain.SQL.Model.SqlWhere _rrr1 = _irpt.GetWhereEqual(ESqlConnectionSign.None, JW_Windows.CFData, "[RealTime]");
                _wherRpt.Add(_rrr1);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {       // 结束日期为当天
                // When the range ends today, the query takes real-time rows for today plus history
                // rows from the start up to the day before.
                Domain.SQL.Model.SqlWhere _rrr1 = _irpt.GetWhereEqual(ESqlConnectionSign.None, JW_Windows.CFData, "[RealTime]");
                // 结束日期不包含该天数
                Domain.SQL.Model.SqlWhere _rrr2 = _irpt.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_Windows.CFData, aStartDate, aEndDate.AddDays(-1));
                _wherRpt.Add(_rrr1);
                _wherRpt.Add(_rrr2);
            }
            else
            {       // 都是历史数据
                // When neither date is today, only the history range from the start date to the
                // end date is used.
                Domain.SQL.Model.SqlWhere _rrr2 = _irpt.GetWhereBetweenAnd(ESqlConnectionSign.None, JW_Windows.CFData, aStartDate, aEndDate);
                _wherRpt.Add(_rrr2);
            }
            //处理类型
            if (aDeviceType != EDeviceType.All)
            {
                Domain.SQL.Model.SqlWhere _rrr3 = _irpt.GetWhereEqual(ESqlConnectionSign.None, JW_Windows.CFIDDeviceType, (int)aDeviceType);
                _wherRpt.Add(_rrr3);
            }
            // The report subquery is always grouped by the device id column of the report table.
            List<SqlGroup> _sqlGroups = new List<SqlGroup>();
            SqlGroup _siDeviceRpt = new SqlGroup();
            _siDeviceRpt.ColumnName = JW_Windows.CFIDDevice;
            _siDeviceRpt.TableName = JW_WindowsRpt.TableName;
            _sqlGroups.Add(_siDeviceRpt);
            // The WHERE clause must be appended before GROUP BY to keep SQL clause order.
            Sql.SqlClauseBuilder.AppendWhere(_sqlrpt, _wherRpt, _params);
            Sql.SqlClauseBuilder.AppendGroupBy(_sqlrpt, _sqlGroups);

            StringBuilder _sqlbase = new StringBuilder();
            _sqlbase.Append("SELECT\n\t");

            // A null or empty column list selects every window column.
            if (aColumns == null || aColumns.Length == 0)
            {
                _sqlbase.Append($"{JW_Windows.TableName}.*,");
            }
            else
            {
                foreach (SqlColumn _s in aColumns)
                {
                    // A column without a table name is written unqualified.
                    if (string.IsNullOrEmpty(_s.TableName))
                    {
                        _sqlbase.Append($"{_s.ColumnName},");
                    }
                    else
                    {
                        _sqlbase.Append($"{_s.TableName}.{_s.ColumnName},");
                    }
                }
            }
            // Plan and group columns are given aliases with a Group suffix, so they can be told
            // apart from the window columns they shadow.
            _sqlbase.Append($"{JW_Plan.TableName}.*,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append($"{JW_Plan.TableName}.IDPlan AS IDGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append($"{JW_Plan.TableName}.Name AS NameGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append($"{JW_Group.TableName}.IDUnit AS IDUnit,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append($"{JW_Group.TableName}.ID_Area  AS IDArea,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append($"{JW_Group.TableName}.ID_Type  AS IDType,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append("Alarm  AS AlarmGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append("Record  AS RecordGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append("[Enable]  AS EnableGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append("[Description] AS DescriptionGroup,");
            _sqlbase.Append("\n\t");
            _sqlbase.Append("IDDeviceType AS IDDeviceTypeGroup");
            _sqlbase.Append("\n");
            _sqlbase.Append($"FROM\t{JW_Windows.TableName}");
            _sqlbase.Append($"\n\t{JW_Plan.TableName}");
            _sqlbase.Append($"\nON \t({JW_Windows.TableName}.IDPlan = {JW_Plan.TableName}.IDPlan)");
            _sqlbase.Append($"\n\t{JW_Group.TableName}");
            _sqlbase.Append($"\nON \t({JW_Windows.TableName}.IDGroup = {JW_Group.TableName}.IDGroup)");
            // The report subquery text is embedded here, so its parameters must already be in the
            // shared list.
            _sqlbase.Append($"\nLEFT\tJOIN(\n{_sqlrpt.ToString()}\n)");
            _sqlbase.Append($"\nAS {JW_Windows.TableName}");

            // The caller's filters, sorts and groups apply to the outer query only, after the
            // joins and the subquery.
            Sql.SqlClauseBuilder.AppendWhere(_sqlbase, aWhere, _params);
            Sql.SqlClauseBuilder.AppendGroupBy(_sqlbase, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(_sqlbase, aSorts);
            _sqlbase.Append(";");

            // The command is bound to the given connection. Opening that connection and disposing
            // of the command are left to the caller.
            DbCommand _comand = new SQLiteCommand();
            _comand.Connection = aConn;
            _comand.CommandText = _sqlbase.ToString();
            _comand.Parameters.AddRange(_params.ToArray());
            return _comand;
        }

        /// <summary>
        /// Same window, plan and group join as the full query, without the report subquery or any
        /// date and device filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]    // 禁止代码内联，必须的
        public DbCommand GetSelectUnionComm(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups)
        {
            List<SQLiteParameter> _params = new List<SQLiteParameter>();

            StringBuilder _sqlbase = new StringBuilder();
            _sqlbase.Append("SELECT\n\t");
            _sqlbase.Append($"{JW_Windows.TableName}.*,");
            // The window ID is repeated under each of these aliases, so every one of these columns
            // carries the same value.
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDHistLocalPersonWindow,");
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDHistGlobalPersonWindow ,");
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDRealTimeLocalPersonWindow ,");
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDRealTimeGlobalPersonWindow ,");
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDLogin,");
            _sqlbase.Append($"\n\t{JW_Windows.TableName}.ID IDSelfCheck,");
            _sqlbase.Append($"\n\t{JW_Plan.TableName}.* ,");
            _sqlbase.Append($"\n\t{JW_Group.TableName}.* ");
            _sqlbase.Append($"\nFROM\t{JW_Windows.TableName}");
            _sqlbase.Append($"\n\t{JW_Plan.TableName}");
            _sqlbase.Append($"\nON \t({JW_Windows.TableName}.IDPlan = {JW_Plan.TableName}.IDPlan)");
            _sqlbase.Append($"\n\t{JW_Group.TableName}");
            _sqlbase.Append($"\nON \t({JW_Windows.TableName}.IDGroup = {JW_Group.TableName}.IDGroup)");
            Sql.SqlClauseBuilder.AppendWhere(_sqlbase, aWhere, _params);
            Sql.SqlClauseBuilder.AppendGroupBy(_sqlbase, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(_sqlbase, aSorts);
            _sqlbase.Append(";");

            DbCommand _comm = new SQLiteCommand();
            _comm.Connection = aConn;
            _comm.CommandText = _sqlbase.ToString();
            _comm.Parameters.AddRange(_params.ToArray());
            return _comm;
        }
#endif

        private readonly string windowsTableName;

        [MethodImpl(MethodImplOptions.NoInlining)]    // 禁止代码内联，必须的
        public DWindows() : base()
        {
            // Caches the window table name once for this instance.
            windowsTableName = JW_Windows.TableName;
        }
    }
}
