/*
 * Builds SQLite commands for the senior article detail rule table: an insert-or-replace of a full
 * row, a select, and an update of chosen columns. Each method assembles SQL text in a
 * StringBuilder and returns an unexecuted command bound to the caller's connection. Select and
 * update hand their condition lists to Sql.SqlClauseBuilder together with a shared parameter list,
 * then attach whatever parameters that list holds. The replace command and the SET part of the
 * update only name @-placeholders, so the caller adds those values before executing.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高配文章详情规则的数据访问操作
    /// </summary>
    public partial class DSeniorArticleDetail : Editor.DalSQLite.Basic.DBasic, ISeniorArticleDetail
    {
        #region ISeniorArticleDetail成员


        /// <summary>
        /// Uses SQLite "replace into", which deletes any row that clashes on a primary or unique
        /// key and then inserts the new one. The column list and the @-placeholder list must keep
        /// the same count and order, so a new column has to be added to both. No parameters are
        /// added here: the caller must add one for every placeholder, named exactly as written.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("replace into " + JW_SeniorArticleDetail.TableName + " (");
            strSql.Append("F_Id,");
            strSql.Append("F_Article_Id,");
            strSql.Append("F_Block_Rule,");
            strSql.Append("F_Block_Rule_Valid_Id,");
            strSql.Append("F_Close_Rule,");
            strSql.Append("F_Close_Rule_Valid_Id,");
            strSql.Append("F_Open_Detail_Rule,");
            strSql.Append("F_Open_Rule,");
            strSql.Append("F_Open_Rule_Valid_Id,");
            strSql.Append("F_Save_Rule,");
            strSql.Append("F_Save_Rule_Valid_Id,");
            strSql.Append("F_Save_Rule1,");
            strSql.Append("F_Save_Rule1_Valid_Id,");
            strSql.Append("F_Save_Rule2,");
            strSql.Append("F_Save_Rule2_Valid_Id,");
            strSql.Append("F_BBS_Open_Rule,");
            strSql.Append("F_BBS_Open_Rule_Valid_Id,");
            strSql.Append("F_Detail_Group_Rule,");
            strSql.Append("F_Detail_Group_Rule_Valid_Id,");
            strSql.Append("F_Detail_Xpath_Control,");
            strSql.Append("F_Detail_Nexturl_Type,");
            strSql.Append("F_Detail_Nexturl_Direction,");
            strSql.Append("F_Detail_Next_Page_Rule,");
            strSql.Append("F_Detail_Next_Page_Rule_Valid_Id,");
            strSql.Append("F_Is_Get_First_Image,");
            strSql.Append("F_Image_Type,");
            strSql.Append("F_Is_Not_Color,");
            strSql.Append("F_Color_Similarity,");
            strSql.Append("F_Color_Check_Height,");
            strSql.Append("F_Detail_Thumbnail_Rule,");
            strSql.Append("F_Detail_Thumbnail_Rule_Valid_Id,");
            strSql.Append("F_Detail_Gif_Control,");
            strSql.Append("F_Detail_Img_Control,");
            strSql.Append("F_Img_Lazy_Loading,");
            strSql.Append("F_Img_Width_Height_Type,");
            strSql.Append("F_Img_Width_Height_Min,");
            strSql.Append("F_Img_Width_Height_Max,");
            strSql.Append("F_Author_Filter,");
            strSql.Append("F_Source_Filter,");
            strSql.Append("F_Detail_Encoding,");
            strSql.Append("F_Display_Type,");
            strSql.Append("F_Detail_Rel_Relation)");
            strSql.Append("values (");
            strSql.Append("@F_Id,");
            strSql.Append("@F_Article_Id,");
            strSql.Append("@F_Block_Rule,");
            strSql.Append("@F_Block_Rule_Valid_Id,");
            strSql.Append("@F_Close_Rule,");
            strSql.Append("@F_Close_Rule_Valid_Id,");
            strSql.Append("@F_Open_Detail_Rule,");
            strSql.Append("@F_Open_Rule,");
            strSql.Append("@F_Open_Rule_Valid_Id,");
            strSql.Append("@F_Save_Rule,");
            strSql.Append("@F_Save_Rule_Valid_Id,");
            strSql.Append("@F_Save_Rule1,");
            strSql.Append("@F_Save_Rule1_Valid_Id,");
            strSql.Append("@F_Save_Rule2,");
            strSql.Append("@F_Save_Rule2_Valid_Id,");
            strSql.Append("@F_BBS_Open_Rule,");
            strSql.Append("@F_BBS_Open_Rule_Valid_Id,");
            strSql.Append("@F_Detail_Group_Rule,");
            strSql.Append("@F_Detail_Group_Rule_Valid_Id,");
            strSql.Append("@F_Detail_Xpath_Control,");
            strSql.Append("@F_Detail_Nexturl_Type,");
            strSql.Append("@F_Detail_Nexturl_Direction,");
            strSql.Append("@F_Detail_Next_Page_Rule,");
            strSql.Append("@F_Detail_Next_Page_Rule_Valid_Id,");
            strSql.Append("@F_Is_Get_First_Image,");
            strSql.Append("@F_Image_Type,");
            strSql.Append("@F_Is_Not_Color,");
            strSql.Append("@F_Color_Similarity,");
            strSql.Append("@F_Color_Check_Height,");
            strSql.Append("@F_Detail_Thumbnail_Rule,");
            strSql.Append("@F_Detail_Thumbnail_Rule_Valid_Id,");
            strSql.Append("@F_Detail_Gif_Control,");
            strSql.Append("@F_Detail_Img_Control,");
            strSql.Append("@F_Img_Lazy_Loading,");
            strSql.Append("@F_Img_Width_Height_Type,");
            strSql.Append("@F_Img_Width_Height_Min,");
            strSql.Append("@F_Img_Width_Height_Max,");
            strSql.Append("@F_Author_Filter,");
            strSql.Append("@F_Source_Filter,");
            strSql.Append("@F_Detail_Encoding,");
            strSql.Append("@F_Display_Type,");
            strSql.Append("@F_Detail_Rel_Relation)");
            // The trailing "; " terminates the statement, matching the select and update commands.
            strSql.Append("; ");
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = strSql.ToString();
            return cmd;
        }

        /// <summary>
        /// With no columns it selects every column of the table; otherwise only the listed ones.
        /// Where, group and order conditions come from the three lists, and a null or empty list is
        /// left to the clause builder.
        /// </summary>
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> lstParameters = new List<SQLiteParameter>();
            strSql.Append("select ");
            // Both a null array and a call with no params arguments take this branch.
            if (aColumns == null || aColumns.Length == 0)
            {
                strSql.Append(JW_SeniorArticleDetail.TableName + ".* ");
            }
            else
            {
                foreach (SqlColumn column in aColumns)
                {
                    // A column with no table name is written bare; otherwise it is qualified, e.g.
                    // table "T" and column "F_Id" give "T.F_Id".
                    if (string.IsNullOrEmpty(column.TableName))
                    {
                        strSql.Append(column.ColumnName + ",");
                    }
                    else
                    {
                        strSql.Append(column.TableName + "." + column.ColumnName + ",");
                    }
                }
                // Each column is written with a trailing comma, so the last one is removed here:
                // {F_Id, T.F_Article_Id} gives "select F_Id,T.F_Article_Id".
                strSql.Remove(strSql.Length - 1, 1);
            }
            // The spaces around the table name keep it separate from the column list and from the
            // where text appended next.
            strSql.Append(" from " + JW_SeniorArticleDetail.TableName + " ");
            // The builder receives lstParameters, so parameters it creates for the conditions are
            // the ones attached at the end.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, lstParameters);
            // Grouping is appended before sorting, so the order of these two calls decides the
            // clause order in the generated text.
            Sql.SqlClauseBuilder.AppendGroupBy(strSql, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(strSql, aSorts);
            strSql.Append("; ");
            DbCommand c = new SQLiteCommand();
            c.Connection = aConn;
            c.CommandText = strSql.ToString();
            c.Parameters.AddRange(lstParameters.ToArray());
            return c;
        }

        public DbCommand GetUpdateCommand(DbConnection aConn, List<SqlWhere> aWhere, params string[] aColumns)
        {
            // With no columns there is nothing to set, so a command holding only "; " is returned
            // instead of an "update ... set" with no assignments.
            if (aColumns == null || aColumns.Length == 0)
            {
                // The cast requires aConn to be a SQLiteConnection; any other DbConnection throws
                // InvalidCastException here. The other branches assign it as a plain DbConnection.
                return new SQLiteCommand() { Connection = (SQLiteConnection)aConn, CommandText = "; " };
            }
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> lstParameters = new List<SQLiteParameter>();
            strSql.Append("update " + JW_SeniorArticleDetail.TableName + " set ");
            foreach (string column in aColumns)
            {
                // For example, {"F_Save_Rule", "F_Open_Rule"} gives "set
                // F_Save_Rule=@F_Save_Rule,F_Open_Rule=@F_Open_Rule" once the last comma is
                // removed.
                strSql.Append(column + "=@" + column + ",");
            }
            strSql.Remove(strSql.Length - 1, 1);
            // With no where conditions, every row in the table is updated.
            Sql.SqlClauseBuilder.AppendWhere(strSql, aWhere, lstParameters);
            strSql.Append("; ");
            DbCommand c = new SQLiteCommand();
            c.Connection = aConn;
            c.CommandText = strSql.ToString();
            c.Parameters.AddRange(lstParameters.ToArray());
            return c;
        }
        #endregion

    }
}
