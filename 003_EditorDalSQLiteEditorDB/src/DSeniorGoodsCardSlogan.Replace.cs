/*
 * Builds, without running, one SQLite REPLACE INTO statement that writes a full row of the table
 * named by JW_SeniorGoodsCardSlogan.TableName. The column list and a matching list of $-prefixed
 * named placeholders are appended in the same order, so the Nth column takes the Nth placeholder's
 * value. The text goes on a new SQLiteCommand tied to the caller's connection, and that command is
 * returned for parameters to be set and run elsewhere. No state is kept between calls.
 */
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;


namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 编辑器-智能看板-商品卡口号设置，增删改查 SQLite 实现层
    /// </summary>
    public partial class DSeniorGoodsCardSlogan : DBasic, ISeniorGoodsCardSlogan
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it stays a separate frame in
        /// stack traces. The method only builds text and creates the command. It neither opens
        /// aConn nor adds parameter objects. Each call allocates a new command that the receiver
        /// owns and should dispose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Each column append ends with a comma except the last, which closes the list instead.
            StringBuilder lSqlStr = new StringBuilder();
            // SQLite's REPLACE INTO acts as an upsert. When the new row collides with an existing
            // one on a primary key or unique constraint, the old row is deleted and the new one
            // inserted. Every one of the 61 listed columns is therefore written on each call.
            lSqlStr.Append("REPLACE INTO " + JW_SeniorGoodsCardSlogan.TableName + "(");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWGOODSID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWGOODSCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWGOODSNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_WRHUWGOODSSPEC + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWGOODSID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWGOODSCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWGOODSNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_UWGOODSSPEC + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDGOODSID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDGOODSCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDGOODSNAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_SHOPPINGMDGOODSSPEC + ",");
            // Position, not name, pairs columns with values. This 22nd column receives the 22nd
            // placeholder, $ID, so reordering either list alone would put values in the wrong
            // columns.
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_ID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_NAME + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_TITLECONTENT + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_LINECONTENT + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_REMARK + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMATTR1 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMATTR2 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMATTR3 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMATTR4 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMATTR5 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMREMARK1 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMREMARK2 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMREMARK3 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMREMARK4 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMREMARK5 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMINT1 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMINT2 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMINT3 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMNUMLONG1 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMNUMLONG2 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMNUMLONG3 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMNUMLONG4 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMDATETIME1 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMDATETIME2 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMDATETIME3 + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CREATEUSERID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CREATEDATE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_MODIFYUSERID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_MODIFYDATE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DELETED + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAOWNERDEPTCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAOWNERCOMPANYCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAINSERTCOMPANYCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAINSERTDEPTCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAINSERTORGCODE + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_DATAINSERTUSERID + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_MODIFYDATESTAMP + ",");
            lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CREATEDATESTAMP + ",");
			// The final column closes the list with a parenthesis rather than a comma. Adding a
			// column after it means turning this into a comma and closing on the new one.
			lSqlStr.Append(JW_SeniorGoodsCardSlogan.F_CUSTOMORDERNO + ")");
            // The values clause must list exactly as many placeholders as there are columns above,
            // 61 here, or SQLite rejects the statement.
            lSqlStr.Append(" values(");
			// Placeholder names are literal strings, not taken from the field-name constants, so
			// renaming a column constant leaves them unchanged. Each $NAME is a SQLite named
			// parameter whose value comes from the command's parameter collection.
			lSqlStr.Append("$WRHUWID, ");
			lSqlStr.Append("$WRHUWCODE, ");
			lSqlStr.Append("$WRHUWNAME, ");
			lSqlStr.Append("$WRHUWGOODSID, ");
			lSqlStr.Append("$WRHUWGOODSCODE, ");
			lSqlStr.Append("$WRHUWGOODSNAME, ");
			lSqlStr.Append("$WRHUWGOODSSPEC, ");
			lSqlStr.Append("$UWID, ");
			lSqlStr.Append("$UWCODE, ");
			lSqlStr.Append("$UWNAME, ");
			lSqlStr.Append("$UWGOODSID, ");
			lSqlStr.Append("$UWGOODSCODE, ");
			lSqlStr.Append("$UWGOODSNAME, ");
			lSqlStr.Append("$UWGOODSSPEC, ");
			lSqlStr.Append("$SHOPPINGMDID, ");
			lSqlStr.Append("$SHOPPINGMDCODE, ");
			lSqlStr.Append("$SHOPPINGMDNAME, ");
			lSqlStr.Append("$SHOPPINGMDGOODSID, ");
			lSqlStr.Append("$SHOPPINGMDGOODSCODE, ");
			lSqlStr.Append("$SHOPPINGMDGOODSNAME, ");
			lSqlStr.Append("$SHOPPINGMDGOODSSPEC, ");
			lSqlStr.Append("$ID, ");
			lSqlStr.Append("$CODE, ");
			lSqlStr.Append("$NAME, ");
			lSqlStr.Append("$TITLECONTENT, ");
			lSqlStr.Append("$LINECONTENT, ");
			lSqlStr.Append("$REMARK, ");
			lSqlStr.Append("$CUSTOMATTR1, ");
			lSqlStr.Append("$CUSTOMATTR2, ");
			lSqlStr.Append("$CUSTOMATTR3, ");
			lSqlStr.Append("$CUSTOMATTR4, ");
			lSqlStr.Append("$CUSTOMATTR5, ");
			lSqlStr.Append("$CUSTOMREMARK1, ");
			lSqlStr.Append("$CUSTOMREMARK2, ");
			lSqlStr.Append("$CUSTOMREMARK3, ");
			lSqlStr.Append("$CUSTOMREMARK4, ");
			lSqlStr.Append("$CUSTOMREMARK5, ");
			lSqlStr.Append("$CUSTOMINT1, ");
			lSqlStr.Append("$CUSTOMINT2, ");
			lSqlStr.Append("$CUSTOMINT3, ");
			lSqlStr.Append("$CUSTOMNUMLONG1, ");
			lSqlStr.Append("$CUSTOMNUMLONG2, ");
			lSqlStr.Append("$CUSTOMNUMLONG3, ");
			lSqlStr.Append("$CUSTOMNUMLONG4, ");
			lSqlStr.Append("$CUSTOMDATETIME1, ");
			lSqlStr.Append("$CUSTOMDATETIME2, ");
			lSqlStr.Append("$CUSTOMDATETIME3, ");
			lSqlStr.Append("$CREATEUSERID, ");
			lSqlStr.Append("$CREATEDATE, ");
			lSqlStr.Append("$MODIFYUSERID, ");
			lSqlStr.Append("$MODIFYDATE, ");
			lSqlStr.Append("$DELETED, ");
			lSqlStr.Append("$DATAOWNERDEPTCODE, ");
			lSqlStr.Append("$DATAOWNERCOMPANYCODE, ");
			lSqlStr.Append("$DATAINSERTCOMPANYCODE, ");
			lSqlStr.Append("$DATAINSERTDEPTCODE, ");
			lSqlStr.Append("$DATAINSERTORGCODE, ");
			lSqlStr.Append("$DATAINSERTUSERID, ");
			lSqlStr.Append("$MODIFYDATESTAMP, ");
			lSqlStr.Append("$CREATEDATESTAMP, ");
			// The last placeholder closes the values list, so appending a value follows the same
			// rule as appending a column.
			lSqlStr.Append("$CUSTOMORDERNO) ");
            // SQLiteCommand derives from DbCommand, so this cast only widens the type and callers
            // see the provider-neutral API.
            DbCommand lDbCommand = (DbCommand)new SQLiteCommand();
            // The connection is only attached here. Whether it is open, and any transaction, is
            // left to whoever executes the command.
            lDbCommand.Connection = aConn;
            // Only the text is set, so the parameter collection is still empty when the command is
            // returned.
            lDbCommand.CommandText = lSqlStr.ToString();
            return lDbCommand;
        }
    }
}
