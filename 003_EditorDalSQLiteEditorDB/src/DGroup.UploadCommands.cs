/*
 * Builds SQLite update commands for the upload step of a group. One command sets Upload to 0 in
 * eleven child tables for rows whose GID equals the group's UUID. The other writes the online ID
 * and PlanID onto the group row with that UUID. Both are returned unexecuted on the given
 * connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Group数据操作类
    /// </summary>
    public partial class DGroup : Basic.DBasic, IGroup
    {
        public DGroup()
        {
            // Records the group table name in groupTableName when the object is built.
            groupTableName = JW_Group.TableName;
        }

        #region 获取特殊的SQLiteCommand方法
        /// <summary>
        /// 返回一个新的有数据库连接的SqlCommand,用来更新引用组的上传标志
        /// </summary>
        public DbCommand GetUploadUpdateChildIDCommand(DbConnection aConn, long aUuid, long aID)
        {
            StringBuilder allSqlSB = new StringBuilder();
            List<SQLiteParameter> listP = new List<SQLiteParameter>();

            // The eleven statements go into one semicolon-separated command text and share the
            // same two parameters, so a single execution updates every table.
            allSqlSB.Append(@"update " + JW_Keyword.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Idea.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Sublink.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Phone.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Windows.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Guides.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Lists.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_Links.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_PCShortSublinks.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_MobileShortSublinks.TableName + @" set Upload=@Upload where GID=@UUID;");
            allSqlSB.Append(@"update " + JW_ShortGuides.TableName + @" set Upload=@Upload where GID=@UUID;");

            // The flag is bound as a long 0. For example, with aUuid 42, every row with GID 42 in
            // these tables gets Upload=0.
            listP.Add(new SQLiteParameter { ParameterName = @"Upload", Value = 0L });
            listP.Add(new SQLiteParameter { ParameterName = @"UUID", Value = aUuid });

            // The command is neither run nor tied to a transaction here; the caller executes it on
            // aConn.
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            command.CommandText = allSqlSB.ToString();
            command.Parameters.AddRange(listP.ToArray());

            return command;
        }

        /// <summary>
        /// 数据上传(新增): the group added online gets its online ID and its plan's. UUID, ID and PlanID are bound with SetParameter.
        /// </summary>
        public DbCommand GetUploadAddCommand(DbConnection aConn, long aUuid, long aID, long aPlanID)
        {
            DbCommand command = new SQLiteCommand();
            command.Connection = aConn;
            // Rows are matched by the local UUID, which is left unchanged, while ID and PlanID are
            // overwritten. If no row has that UUID, nothing is updated.
            command.CommandText = "update " + JW_Group.TableName + " set ID=@ID,PlanID=@PlanID where UUID=@UUID;";
            command.Parameters.Add(new SQLiteParameter { ParameterName = "UUID", Value = aUuid });
            command.Parameters.Add(new SQLiteParameter { ParameterName = "ID", Value = aID });
            command.Parameters.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            return command;
        }
        #endregion
    }
}
