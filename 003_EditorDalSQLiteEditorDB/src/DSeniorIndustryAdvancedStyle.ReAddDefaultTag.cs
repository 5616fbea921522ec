using Pro.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorIndustryAdvancedStyle : DBasic, ISeniorIndustryAdvancedStyle
    {
        /// <summary>
        /// 获取删除重新添加命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aSUUID"></param>
        /// <param name="aPlanUUID"></param>
        /// <param name="aPlanID"></param>
        /// <param name="aGroupUUID"></param>
        /// <param name="aGroupID"></param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // Builds, but does not run, an INSERT ... SELECT that copies the style row whose UUID
            // equals aSUUID into a new row under the given plan and group. The caller owns the
            // connection and decides when to execute the command. If no row has that UUID, the
            // SELECT yields nothing and executing the command inserts no row.
            StringBuilder strSQL = new StringBuilder();
            List<SQLiteParameter> paraSQLs = new List<SQLiteParameter>();
            // The column list below and the SELECT list after it are matched by position. Adding,
            // removing or reordering a column in one list needs the same change at the same place
            // in the other.
            strSQL.Append(@"INSERT INTO " + JW_SeniorIndustryAdvancedStyle.TableName + @" (");
            strSQL.Append(@"UUID");
            strSQL.Append(@",");
            strSQL.Append(@"VerState");
            strSQL.Append(@",");
            strSQL.Append(@"PlanUUID");
            strSQL.Append(@",");
            strSQL.Append(@"PlanID");
            strSQL.Append(@",");
            strSQL.Append(@"GroupUUID");
            strSQL.Append(@",");
            strSQL.Append(@"GroupID");
            strSQL.Append(@",");
            // SUUID is read from the source row's SUUID column, not from the aSUUID argument. A
            // copy of a copy therefore keeps the source row's SUUID value.
            strSQL.Append(@"SUUID");
            strSQL.Append(@",");
            strSQL.Append(@"InGroupID");
            strSQL.Append(@",");
            strSQL.Append(@"StyleType");
            strSQL.Append(@",");
            strSQL.Append(@"ParamTag");
            strSQL.Append(@",");
            strSQL.Append(@"VerDataDealState");
            strSQL.Append(@",");
            strSQL.Append(@"VerDataState");
            strSQL.Append(@",");
            strSQL.Append(@"LineWidth");
            strSQL.Append(@",");
            strSQL.Append(@"LineWidth_Default");
            strSQL.Append(@",");
            strSQL.Append(@"BaseLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"BaseLineValue_Default");
            strSQL.Append(@",");
            strSQL.Append(@"TopLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"TopLineValue_Default");
            strSQL.Append(@",");
            strSQL.Append(@"BottomLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"BottomLineValue_Default");
            strSQL.Append(@",");
            strSQL.Append(@"Style1");
            strSQL.Append(@",");
            strSQL.Append(@"Style1_Default");
            strSQL.Append(@",");
            strSQL.Append(@"Style2");
            strSQL.Append(@",");
            strSQL.Append(@"Style2_Default");
            strSQL.Append(@",");
            strSQL.Append(@"Param1Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param1Value_Default");
            strSQL.Append(@",");
            strSQL.Append(@"Param2Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param2Value_Default");
            strSQL.Append(@",");
            strSQL.Append(@"SGroupUUID");
            strSQL.Append(@",");
            strSQL.Append(@"Param3Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param3Value_Default");
            strSQL.Append(@",");
            strSQL.Append(@"Param4Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param4Value_Default");
            strSQL.Append(@",");
            strSQL.Append(@"CreateTime");
            // Names starting with @ take values from the parameters added below. Bare names are
            // read from the source row, so style type, group index, tag and SGroupUUID carry over
            // unchanged.
            strSQL.Append(@") SELECT ");
            strSQL.Append(@"@UUID");
            strSQL.Append(@",");
            strSQL.Append(@"@VerState");
            strSQL.Append(@",");
            strSQL.Append(@"@PlanUUID");
            strSQL.Append(@",");
            strSQL.Append(@"@PlanID");
            strSQL.Append(@",");
            strSQL.Append(@"@GroupUUID");
            strSQL.Append(@",");
            strSQL.Append(@"@GroupID");
            strSQL.Append(@",");
            strSQL.Append(@"SUUID");
            strSQL.Append(@",");
            strSQL.Append(@"InGroupID");
            strSQL.Append(@",");
            strSQL.Append(@"StyleType");
            strSQL.Append(@",");
            strSQL.Append(@"ParamTag");
            strSQL.Append(@",");
            strSQL.Append(@"@VerDataDealState");
            strSQL.Append(@",");
            strSQL.Append(@"@VerDataState");
            strSQL.Append(@",");
            // Each value is selected twice, once for the current column and once for its _Default
            // column. The new row therefore starts with defaults equal to its current values,
            // whatever defaults the source row had.
            strSQL.Append(@"LineWidth");
            strSQL.Append(@",");
            strSQL.Append(@"LineWidth");
            strSQL.Append(@",");
            strSQL.Append(@"BaseLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"BaseLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"TopLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"TopLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"BottomLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"BottomLineValue");
            strSQL.Append(@",");
            strSQL.Append(@"Style1");
            strSQL.Append(@",");
            strSQL.Append(@"Style1");
            strSQL.Append(@",");
            strSQL.Append(@"Style2");
            strSQL.Append(@",");
            strSQL.Append(@"Style2");
            strSQL.Append(@",");
            strSQL.Append(@"Param1Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param1Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param2Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param2Value");
            strSQL.Append(@",");
            strSQL.Append(@"SGroupUUID");
            strSQL.Append(@",");
            strSQL.Append(@"Param3Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param3Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param4Value");
            strSQL.Append(@",");
            strSQL.Append(@"Param4Value");
            strSQL.Append(@",");
            strSQL.Append(@"@CreateTime");
            // aSUUID is a long, so its text here contains only digits and an optional sign. The
            // nested IN selects the same single UUID as a plain equality would.
            strSQL.Append(@" FROM " + JW_SeniorIndustryAdvancedStyle.TableName + @" WHERE UUID IN (SELECT UUID FROM " + JW_SeniorIndustryAdvancedStyle.TableName + @" WHERE UUID=" + aSUUID.ToString());
            strSQL.Append(@")");
            // Parameter names have no @ prefix, while the SQL refers to them as @UUID and so on.
            // Each name must match its placeholder in the text above.
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUUID });
            // The new row starts with VerState 0. Both VerDataDealState and VerDataState are set
            // to 1.
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "VerState", Value = 0L });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "PlanUUID", Value = aPlanUUID });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "PlanID", Value = aPlanID });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "GroupUUID", Value = aGroupUUID });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "GroupID", Value = aGroupID });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "VerDataDealState", Value = 1 });
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "VerDataState", Value = 1 });
            // CreateTime is taken once, when the command is built, not when it is executed.
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "CreateTime", Value = MyTools.CurrentDateTime() });

            DbCommand aAddNewCommand = new SQLiteCommand();
            aAddNewCommand.Connection = aConn;
            aAddNewCommand.CommandText = strSQL.ToString();
            aAddNewCommand.Parameters.AddRange(paraSQLs.ToArray());

            return aAddNewCommand;
        }

#if INDUSTRYSTYLE_VERSTATE
        // Another product's default-tag update: VerState and the *_Default columns (LineWidth, BaseLineValue,
        // TopLineValue, BottomLineValue, Style1/2, Param1-4Value) stand in no table of this product; the table's own
        // default-tag commands are in DSeniorIndustryAdvancedStyle.Table.cs.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            // Builds an UPDATE that makes the current values the saved defaults for rows matched
            // by InGroupID. The command is returned without being run.
            StringBuilder strSQL = new StringBuilder();
            List<SQLiteParameter> paraSQLs = new List<SQLiteParameter>();
            // VerState 0 becomes 2. Any other VerState is left as it is, so running the update
            // again does not change VerState further.
            strSQL.Append(@"UPDATE " + JW_SeniorIndustryAdvancedStyle.TableName + @" SET [VerState]=(CASE [VerState] WHEN " + 0.ToString() + @"");
            strSQL.Append(@" THEN " + 2.ToString() + @" ELSE [VerState] END),");
            // Every _Default column takes the row's own current value. After execution the two
            // values in each pair are equal until one of them is edited.
            strSQL.Append(@"LineWidth_Default = LineWidth,");
            strSQL.Append(@"BaseLineValue_Default = BaseLineValue,");
            strSQL.Append(@"TopLineValue_Default = TopLineValue,");
            strSQL.Append(@"BottomLineValue_Default = BottomLineValue,");
            strSQL.Append(@"Style1_Default = Style1,");
            strSQL.Append(@"Style2_Default = Style2,");
            strSQL.Append(@"Param1Value_Default = Param1Value,");
            strSQL.Append(@"Param2Value_Default = Param2Value,");
            strSQL.Append(@"Param3Value_Default = Param3Value,");
            strSQL.Append(@"Param4Value_Default = Param4Value");
            strSQL.Append(@" WHERE InGroupID in(" + string.Join(",", aIndexs.Select((x, i) => "@UUID" + i)));
            strSQL.Append(@")");
            // Each id is bound to its own placeholder @UUID0, @UUID1 and so on. An empty list
            // gives an empty IN list.
            paraSQLs.AddRange(aIndexs.Select((x, i) => new SQLiteParameter() { ParameterName = "UUID" + i, Value = x }));

            DbCommand aAddNewCommand = new SQLiteCommand();
            aAddNewCommand.Connection = aConn;
            aAddNewCommand.CommandText = strSQL.ToString();
            aAddNewCommand.Parameters.AddRange(paraSQLs.ToArray());

            return aAddNewCommand;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, long aIndex)
        {
            // Single-id form of the defaults update. It applies the same VerState step and the
            // same copying of current values into the _Default columns to rows whose InGroupID
            // equals aIndex.
            StringBuilder strSQL = new StringBuilder();
            List<SQLiteParameter> paraSQLs = new List<SQLiteParameter>();
            strSQL.Append(@"UPDATE " + JW_SeniorIndustryAdvancedStyle.TableName + @" SET [VerState]=(CASE [VerState] WHEN " + 0.ToString() + @"");
            strSQL.Append(@" THEN " + 2.ToString() + @" ELSE [VerState] END),");
            strSQL.Append(@"LineWidth_Default = LineWidth,");
            strSQL.Append(@"BaseLineValue_Default = BaseLineValue,");
            strSQL.Append(@"TopLineValue_Default = TopLineValue,");
            strSQL.Append(@"BottomLineValue_Default = BottomLineValue,");
            strSQL.Append(@"Style1_Default = Style1,");
            strSQL.Append(@"Style2_Default = Style2,");
            strSQL.Append(@"Param1Value_Default = Param1Value,");
            strSQL.Append(@"Param2Value_Default = Param2Value,");
            strSQL.Append(@"Param3Value_Default = Param3Value,");
            strSQL.Append(@"Param4Value_Default = Param4Value");
            // This matches on InGroupID, not on the UUID column, even though the placeholder is
            // named @UUID. Every row sharing that InGroupID is updated.
            strSQL.Append(@" WHERE InGroupID=(@UUID");
            strSQL.Append(@")");
            paraSQLs.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aIndex });

            DbCommand aAddNewCommand = new SQLiteCommand();
            aAddNewCommand.Connection = aConn;
            aAddNewCommand.CommandText = strSQL.ToString();
            aAddNewCommand.Parameters.AddRange(paraSQLs.ToArray());

            return aAddNewCommand;
        }
#endif
    }
}
