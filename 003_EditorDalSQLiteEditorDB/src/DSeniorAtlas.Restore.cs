/*
 * Builds, without running, SQLite commands that restore deleted SeniorAtlas rows, in two
 * GetRestoreCommand overloads: one filters by a list of SqlWhere conditions and the other by a
 * single uuid. Each overload writes the SQL text into a StringBuilder: the table's column list
 * followed by a SELECT from the same table, then the filter, then a closing parenthesis. It
 * collects the matching parameters in a list. The returned command is bound to the caller's
 * connection, and the caller is left to open it, execute it and dispose of it.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Data.SQLite;
using System;
using System.Runtime.CompilerServices;
using Pro.Common;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 版本控制数据层实现
    /// </summary>
    public partial class DSeniorAtlas : DBasic, ISeniorAtlas
    {
        #region 还原删除数据
        /// <summary>
        /// 还原删除数据库对应的SQL语句
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aWhere">条件语句列表</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            // The text and the parameter list are built side by side, so any placeholder written
            // into the text needs a matching entry in parm before the command is returned.
            StringBuilder sql = new StringBuilder();

            List<SQLiteParameter> parm = new List<SQLiteParameter>();

            sql.Append($@"UPDATE {JW_SeniorAtlas.TableName} 
                        (
                            {JW_SeniorAtlas.uuid.Name},
                            {JW_SeniorAtlas.version.Name},
                            {JW_SeniorAtlas.seniorCommon.Name},
                            {JW_SeniorAtlas.seniorData.Name},
                            {JW_SeniorAtlas.syncState.Name},
                            {JW_SeniorAtlas.syncInfo.Name},
                            {JW_SeniorAtlas.isDel.Name},
                            {JW_SeniorAtlas.designerName.Name},
                            {JW_SeniorAtlas.customer.Name},
                            {JW_SeniorAtlas.projectCode.Name},
                            {JW_SeniorAtlas.path.Name},
                            {JW_SeniorAtlas.modelVersion.Name},
                            {JW_SeniorAtlas.proVersion.Name},
                            {JW_SeniorAtlas.remark.Name},
                            {JW_SeniorAtlas.screateTime.Name},
                            {JW_SeniorAtlas.supdateTime.Name},
                            {JW_SeniorAtlas.sdeleteTime.Name},
                            {JW_SeniorAtlas.createUser.Name},
                            {JW_SeniorAtlas.updateUser.Name},
                            {JW_SeniorAtlas.deleteUser.Name},
                            {JW_SeniorAtlas.logicValue.Name},
                            {JW_SeniorAtlas.logicState.Name},
                        ) VALUES( SELECT * FROM {JW_SeniorAtlas.TableName} ");
            // Drops the last character, the space after the table name, so the filter text follows
            // the name directly; for example "FROM T " becomes "FROM T".
            sql.Remove(sql.Length - 1, 1);


            //拼接查询条件
            CommandSql.Inst.JoinMaterialSql(sql, aWhere, parm);


            // Closes the parenthesis opened after VALUES, so it has to come after the filter text.
            sql.Append(")");

            // Adds values under the names of four columns: syncState and isDel get 0, syncInfo
            // gets an empty string, and updateUser gets the result of MyTools.CurrentDateTime.
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.syncState.Name, Value = 0 });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.isDel.Name, Value = 0 });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.syncInfo.Name, Value = String.Empty });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.updateUser.Name, Value = MyTools.CurrentDateTime() });

            // The command only gets the connection and text here; nothing opens the connection or
            // executes the statement.
            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sql.ToString();
            comm.Parameters.AddRange(parm.ToArray());
            return comm;
        }

        /// <summary>
        /// 还原删除数据库对应的SQL语句
        /// </summary>
        /// <param name="aConn">数据库连接</param>
        /// <param name="aUuid">uuid</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRestoreCommand(DbConnection aConn, long aUuid)
        {
            // Same steps as the list overload, except the filter is fixed to one uuid instead of
            // coming from JoinMaterialSql.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parm = new List<SQLiteParameter>();

            sql.Append($@"UPDATE {JW_SeniorAtlas.TableName} 
                        (
                            {JW_SeniorAtlas.uuid.Name},
                            {JW_SeniorAtlas.version.Name},
                            {JW_SeniorAtlas.seniorCommon.Name},
                            {JW_SeniorAtlas.seniorData.Name},
                            {JW_SeniorAtlas.syncState.Name},
                            {JW_SeniorAtlas.syncInfo.Name},
                            {JW_SeniorAtlas.isDel.Name},
                            {JW_SeniorAtlas.designerName.Name},
                            {JW_SeniorAtlas.customer.Name},
                            {JW_SeniorAtlas.projectCode.Name},
                            {JW_SeniorAtlas.path.Name},
                            {JW_SeniorAtlas.modelVersion.Name},
                            {JW_SeniorAtlas.proVersion.Name},
                            {JW_SeniorAtlas.remark.Name},
                            {JW_SeniorAtlas.screateTime.Name},
                            {JW_SeniorAtlas.supdateTime.Name},
                            {JW_SeniorAtlas.sdeleteTime.Name},
                            {JW_SeniorAtlas.createUser.Name},
                            {JW_SeniorAtlas.updateUser.Name},
                            {JW_SeniorAtlas.deleteUser.Name},
                            {JW_SeniorAtlas.logicValue.Name},
                            {JW_SeniorAtlas.logicState.Name},
                        ) VALUES( SELECT * FROM {JW_SeniorAtlas.TableName} ");
            // Drops the space after the table name, the same as in the list overload; the filter
            // added next starts with its own leading space.
            sql.Remove(sql.Length - 1, 1);
            // The placeholder is the uuid column name prefixed with @, and it is bound below to
            // aUuid, so the id value never enters the SQL text.
            sql.Append($" where {JW_SeniorAtlas.uuid.Name}=@{JW_SeniorAtlas.uuid.Name}");
            sql.Append(")");

            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.syncState.Name, Value = 0 });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.isDel.Name, Value = 0 });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.syncInfo.Name, Value = String.Empty });
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.updateUser.Name, Value = MyTools.CurrentDateTime() });
            // This is the only parameter in this overload that depends on the input; the other
            // four are the same fixed values the list overload adds.
            parm.Add(new SQLiteParameter() { ParameterName = JW_SeniorAtlas.uuid.Name, Value = aUuid });

            DbCommand comm = new SQLiteCommand();
            comm.Connection = aConn;
            comm.CommandText = sql.ToString();
            comm.Parameters.AddRange(parm.ToArray());
            return comm;
        }
        #endregion

    }
}
