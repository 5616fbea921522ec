/*
 * Builds unexecuted SQLite commands that delete or insert rows of the JW_Idea table on a
 * connection the caller supplies. A delete targets either the rows matched by a list of filters or
 * the single row with a given uuid. The insert command carries only its SQL text, with one named
 * placeholder per column. The caller runs each command and owns it afterwards.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Runtime.CompilerServices;

using System.Data.SQLite;


using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DIdea : Editor.DalSQLite.Basic.DBasic, IIdea
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder jObj = new StringBuilder();
            jObj.Append(" delete from " + JW_Idea.TableName + " ");
            List<SQLiteParameter> myParameters = new List<SQLiteParameter>();
            // AppendWhere writes the filter clause and fills myParameters in the same pass, so
            // each placeholder it emits has a matching value attached to the command below.
            Sql.SqlClauseBuilder.AppendWhere(jObj, aWhere, myParameters);
            jObj.Append(";");

            // The command is returned without being executed or disposed, so the caller must run
            // it, in a transaction if it wants one, and then dispose of it.
            DbCommand myCmd = new SQLiteCommand();
            myCmd.Connection = aConn;
            myCmd.CommandText = jObj.ToString();
            myCmd.Parameters.AddRange(myParameters.ToArray());
            return myCmd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder jObj = new StringBuilder();
            jObj.Append(" delete from " + JW_Idea.TableName + " ");
            List<SQLiteParameter> myParameters = new List<SQLiteParameter>();
            // Binding the uuid as a parameter rather than splicing it into the text keeps the SQL
            // fixed; "@uuid" must match the name added on the next line.
            jObj.Append(" where uuid=@uuid ");
            myParameters.Add(new SQLiteParameter() { ParameterName = "@uuid", Value = aUuid });
            jObj.Append(";");

            DbCommand myCmd = new SQLiteCommand();
            myCmd.Connection = aConn;
            myCmd.CommandText = jObj.ToString();
            myCmd.Parameters.AddRange(myParameters.ToArray());
            return myCmd;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder jObj = new StringBuilder();
            // the columns of JW_Idea, each value a parameter named as its column (SetParameter(aComm, aModel))
            jObj.Append("INSERT INTO " + JW_Idea.TableName + "(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,MobileOnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,Desc1,Desc1Bak,Desc2,Desc2Bak,MobileVisitUrl,MobileVisitUrlBak,VisitUrl,VisitUrlBak,MobileShowUrl,MobileShowUrlBak,ShowUrl,ShowUrlBak,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime,IsMedical,IsMedicalBak)");
            jObj.Append(" VALUES (@UUID,@ID,@PlanUUID,@PlanID,@GroupUUID,@GroupID,@ConflictsStatus,@RepeatStatus,@OnlineStatus,@MobileOnlineStatus,@LocalStatus,@Tag,@TagBak,@Title,@TitleBak,@Desc1,@Desc1Bak,@Desc2,@Desc2Bak,@MobileVisitUrl,@MobileVisitUrlBak,@VisitUrl,@VisitUrlBak,@MobileShowUrl,@MobileShowUrlBak,@ShowUrl,@ShowUrlBak,@Pause,@PauseBak,@Repeat,@RepeatBak,@LastUpdateTime,@IsMedical,@IsMedicalBak);");

            DbCommand myCmd = new SQLiteCommand();
            myCmd.Connection = aConn;
            myCmd.CommandText = jObj.ToString();
            // No parameters are attached here, so every placeholder in VALUES must be given a
            // value before the command runs.
            return myCmd;
        }
    }
}
