using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Text;
using System.Collections.Generic;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Data.Common;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorArticleDetail : DBasic, ISeniorArticleDetail
    {

        /// <summary>
        /// Builds an UPDATE of only the named columns of the row whose Uuid matches. Each column is
        /// bound to a parameter of the same name, so the caller adds one value per column under "@"
        /// plus that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetUpdateCommand(DbConnection aConn, long aUuid, params string[] aColumns)
        {


            //没有任何字段
            if (aColumns == null || aColumns.Length == 0)
            {
                // With no columns there is nothing to set, so the caller gets a runnable command
                // that changes no rows instead of a malformed UPDATE.
                SQLiteCommand scmd1 = new SQLiteCommand();

                // The cast requires a SQLiteConnection; any other DbConnection throws
                // InvalidCastException here.
                scmd1.Connection = (SQLiteConnection)aConn;
                scmd1.CommandText = "Select 0";
                return scmd1;
            }

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> list_sqlPara = new List<SQLiteParameter>();

            //更新
            sb.Append("UPDATE " + JW_SeniorArticleDetail.TableName + " SET ");
            foreach (string aStr in aColumns)
            {
                // For columns {"Title","Sort"} the text becomes "Title = @Title,Sort = @Sort,".
                sb.Append(aStr + " = @" + aStr + ",");
            }
            // Every column adds a trailing comma, so exactly one comma is dropped. This is reached
            // only when at least one column was added.
            sb.Remove(sb.Length - 1, 1);//去掉一个逗号，

            //where条件
            sb.Append(" WHERE UUID = @UUID");
            sb.Append(";Select 0");

            SQLiteParameter sqlPara;

            // Only the UUID value is bound here; the values for the listed columns come from the
            // caller.
            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "UUID";
            sqlPara.Value = aUuid;
            list_sqlPara.Add(sqlPara);

            SQLiteCommand scmd = new SQLiteCommand();

            scmd.Connection = (SQLiteConnection)aConn;
            scmd.CommandText = sb.ToString();
            scmd.Parameters.AddRange(list_sqlPara.ToArray());

            return scmd;

        }




        // The restore commands write another product's system columns (SYSFlag1..10, SYSMemo, SYSDeleteFlag, SYSValidFlag,
        // SYSLastModiDateTime, UpdateFlag) that the article detail table lacks: they stay out of the build (DSeniorArticleDetail.Table holds this table's).
#if ARTICLEDETAIL_SYS_COLUMNS
        /// <summary>
        /// Builds a restore UPDATE that resets the system fields of every row matching the filter.
        /// The sync flag and delete flag go to 0, the memo becomes empty and the modification time
        /// is set to now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWhere)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> list_sqlPara = new List<SQLiteParameter>();

            //更新
            sb.Append("UPDATE " + JW_SeniorArticleDetail.TableName + " SET ");

            // The column order in SET has no effect on the result; values are matched to
            // parameters by name, not by position.
            sb.Append(JW_SeniorArticleDetail.ID.ColName + " = @" + JW_SeniorArticleDetail.ID.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.UpdateFlag.ColName + " = @" + JW_SeniorArticleDetail.UpdateFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSMemo.ColName + " = @" + JW_SeniorArticleDetail.SYSMemo.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSLastModiDateTime.ColName + " = @" + JW_SeniorArticleDetail.SYSLastModiDateTime.ColName + ",");

            sb.Append(JW_SeniorArticleDetail.SYSDeleteFlag.ColName + " = @" + JW_SeniorArticleDetail.SYSDeleteFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSAppendField.ColName + " = @" + JW_SeniorArticleDetail.SYSAppendField.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSValidFlag.ColName + " = @" + JW_SeniorArticleDetail.SYSValidFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag1.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag1.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag2.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag2.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag3.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag3.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag4.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag4.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag5.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag5.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag6.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag6.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag7.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag7.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag8.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag8.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag9.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag9.ColName + ",");

            sb.Append(JW_SeniorArticleDetail.SYSFlag10.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag10.ColName + ",");

            // Each column above ends with a comma, so one trailing comma is removed before the
            // WHERE part is appended.
            sb.Remove(sb.Length - 1, 1);//去掉一个逗号，

            // The filter clause and its parameters are added by the shared helper, so its
            // parameters share the list with the ones added below. Their names must stay distinct
            // from the column parameter names.
            MyTools.ToSqlWhere(sb, aWhere, list_sqlPara);
            sb.Append("Select 0");

            SQLiteParameter sqlPara;

            // Clearing UpdateFlag to 0 together with SYSDeleteFlag to 0 is what makes a restored
            // row count as present and unchanged.
            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.UpdateFlag.ColName;
            sqlPara.Value = 0;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSDeleteFlag.ColName;
            sqlPara.Value = 0;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSMemo.ColName;
            // The memo is reset to an empty string, not to NULL.
            sqlPara.Value = string.Empty;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSLastModiDateTime.ColName;
            // The timestamp is taken once per command, so all rows restored by one execution get
            // the same modification time.
            sqlPara.Value = Pro.Common.MyTools.CurrentDateTime();
            list_sqlPara.Add(sqlPara);

            SQLiteCommand scmd = new SQLiteCommand();

            // Parameters are added after the text is complete. ADO.NET binds by name, so the order
            // of adding does not matter.
            scmd.Connection = (SQLiteConnection)aConn;
            scmd.CommandText = sb.ToString();
            scmd.Parameters.AddRange(list_sqlPara.ToArray());

            return scmd;
        }



        //单行数据库恢复
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> list_sqlPara = new List<SQLiteParameter>();

            //更新
            sb.Append("UPDATE " + JW_SeniorArticleDetail.TableName + " SET ");

            sb.Append(JW_SeniorArticleDetail.ID.ColName + " = @" + JW_SeniorArticleDetail.ID.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.UpdateFlag.ColName + " = @" + JW_SeniorArticleDetail.UpdateFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSMemo.ColName + " = @" + JW_SeniorArticleDetail.SYSMemo.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSLastModiDateTime.ColName + " = @" + JW_SeniorArticleDetail.SYSLastModiDateTime.ColName + ",");

            sb.Append(JW_SeniorArticleDetail.SYSDeleteFlag.ColName + " = @" + JW_SeniorArticleDetail.SYSDeleteFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSAppendField.ColName + " = @" + JW_SeniorArticleDetail.SYSAppendField.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSValidFlag.ColName + " = @" + JW_SeniorArticleDetail.SYSValidFlag.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag1.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag1.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag2.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag2.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag3.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag3.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag4.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag4.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag5.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag5.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag6.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag6.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag7.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag7.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag8.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag8.ColName + ",");
            sb.Append(JW_SeniorArticleDetail.SYSFlag9.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag9.ColName + ",");

            sb.Append(JW_SeniorArticleDetail.SYSFlag10.ColName + " = @" + JW_SeniorArticleDetail.SYSFlag10.ColName + ",");

            sb.Remove(sb.Length - 1, 1);//去掉一个逗号，

            //where条件
            sb.Append(" WHERE Uuid = @Uuid");
            sb.Append("Select 0");

            SQLiteParameter sqlPara;

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.UpdateFlag.ColName;
            sqlPara.Value = 0;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSDeleteFlag.ColName;
            sqlPara.Value = 0;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSMemo.ColName;
            sqlPara.Value = string.Empty;
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            sqlPara.ParameterName = "@" + JW_SeniorArticleDetail.SYSLastModiDateTime.ColName;
            sqlPara.Value = Pro.Common.MyTools.CurrentDateTime();
            list_sqlPara.Add(sqlPara);

            sqlPara = new SQLiteParameter();
            // Uuid is bound last. It is the only parameter that selects the row; the others are
            // values being set.
            sqlPara.ParameterName = "@Uuid";
            sqlPara.Value = aUuid;
            list_sqlPara.Add(sqlPara);

            SQLiteCommand scmd = new SQLiteCommand();

            scmd.Connection = (SQLiteConnection)aConn;
            scmd.CommandText = sb.ToString();
            scmd.Parameters.AddRange(list_sqlPara.ToArray());

            return scmd;

        }
#endif

    }
}
