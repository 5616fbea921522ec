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
        /// <summary>
        /// Builds a delete for the record table filtered by the given conditions; the command is
        /// returned unexecuted, bound to aConn, and the caller runs and disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, List<SqlWhere> aWhere)
        {
            StringBuilder jObj = new StringBuilder();
            jObj.Append(" delete from " + JW_Idea.TableName + " ");
            List<SQLiteParameter> myParameters = new List<SQLiteParameter>();
            // Values from the conditions go into myParameters rather than the SQL text, so the
            // parameter list must be attached to the command below or the placeholders stay
            // unbound.
            Sql.SqlClauseBuilder.AppendWhere(jObj, aWhere, myParameters);
            jObj.Append(";");

            DbCommand myCmd = new SQLiteCommand();
            myCmd.Connection = aConn;
            myCmd.CommandText = jObj.ToString();
            // AddRange takes an empty array without error, so a command with no extra parameters
            // is still valid here.
            myCmd.Parameters.AddRange(myParameters.ToArray());
            return myCmd;
        }

        /// <summary>
        /// Deletes at most one record, matched on its unique uuid; a uuid with no matching row
        /// deletes nothing and raises no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteCommand(DbConnection aConn, long aUuid)
        {
            StringBuilder jObj = new StringBuilder();
            jObj.Append(" delete from " + JW_Idea.TableName + " ");
            List<SQLiteParameter> myParameters = new List<SQLiteParameter>();
            // The leading and trailing spaces keep this clause apart from the table name and the
            // closing semicolon when the pieces are concatenated.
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
            // Column list and values list are matched by position, so a field added, removed or
            // reordered in one list must be changed the same way in the other.
            jObj.Append(" insert into " + JW_Idea.TableName + "( ");
            jObj.Append(" uuid ");
            jObj.Append("  ,c_name ");
            jObj.Append("  ,c_position ");
            jObj.Append("  ,c_introduction ");
            jObj.Append("  ,c_address ");
            jObj.Append("  ,c_dept ");
            jObj.Append("  ,c_spouse ");
            jObj.Append("  ,n_childCount ");
            jObj.Append("  ,c_idCardNo ");
            jObj.Append("  ,se_removeReason_ec ");
            jObj.Append("  ,c_fatherName ");
            jObj.Append("  ,c_motherName ");
            jObj.Append("  ,c_homeBirthday ");
            jObj.Append("  ,n_schoolAge ");
            jObj.Append("  ,n_schoolYear ");
            jObj.Append("  ,c_homeOtherName ");
            jObj.Append("  ,c_homeAddress ");
            jObj.Append("  ,c_homeTel ");
            jObj.Append("  ,c_schoolName ");
            jObj.Append("  ,c_schoolLinkTel ");
            jObj.Append("  ,n_schoolDistance ");
            jObj.Append("  ,n_afterSchoolYear ");
            jObj.Append("  ,se_schoolOpinion_ec ");
            jObj.Append("  ,se_tbwInspectionNature_ec ");
            jObj.Append("  ,c_tbwInformer ");
            jObj.Append("  ,c_tbwWorkUnit ");
            jObj.Append("  ,d_tbw_visitDate ");
            jObj.Append("  ,n_tbw_visitCount ");
            jObj.Append("  ,d_introductionVisitDate ");
            jObj.Append("  ,n_introductionVisitCount ");
            jObj.Append("  ,se_specialStatus_ec ");
            jObj.Append("  ,c_specialStatusMemo ");
            jObj.Append("  ,c_compulsoryList ");
            jObj.Append("  ,d_modtime ");
            jObj.Append(" ) ");
            // Each placeholder is the column name with an @ prefix, so the caller can name
            // parameters directly from the column names.
            jObj.Append(" values( ");
            jObj.Append(" @uuid ");
            jObj.Append("  ,@c_name ");
            jObj.Append("  ,@c_position ");
            jObj.Append("  ,@c_introduction ");
            jObj.Append("  ,@c_address ");
            jObj.Append("  ,@c_dept ");
            jObj.Append("  ,@c_spouse ");
            jObj.Append("  ,@n_childCount ");
            jObj.Append("  ,@c_idCardNo ");
            jObj.Append("  ,@se_removeReason_ec ");
            jObj.Append("  ,@c_fatherName ");
            jObj.Append("  ,@c_motherName ");
            jObj.Append("  ,@c_homeBirthday ");
            jObj.Append("  ,@n_schoolAge ");
            jObj.Append("  ,@n_schoolYear ");
            jObj.Append("  ,@c_homeOtherName ");
            jObj.Append("  ,@c_homeAddress ");
            jObj.Append("  ,@c_homeTel ");
            jObj.Append("  ,@c_schoolName ");
            jObj.Append("  ,@c_schoolLinkTel ");
            jObj.Append("  ,@n_schoolDistance ");
            jObj.Append("  ,@n_afterSchoolYear ");
            jObj.Append("  ,@se_schoolOpinion_ec ");
            jObj.Append("  ,@se_tbwInspectionNature_ec ");
            jObj.Append("  ,@c_tbwInformer ");
            jObj.Append("  ,@c_tbwWorkUnit ");
            jObj.Append("  ,@d_tbw_visitDate ");
            jObj.Append("  ,@n_tbw_visitCount ");
            jObj.Append("  ,@d_introductionVisitDate ");
            jObj.Append("  ,@n_introductionVisitCount ");
            jObj.Append("  ,@se_specialStatus_ec ");
            jObj.Append("  ,@c_specialStatusMemo ");
            jObj.Append("  ,@c_compulsoryList ");
            jObj.Append("  ,@d_modtime ");
            jObj.Append(" ) ");
            jObj.Append(";");

            DbCommand myCmd = new SQLiteCommand();
            myCmd.Connection = aConn;
            myCmd.CommandText = jObj.ToString();
            return myCmd;
        }
    }
}
