using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorBanner : Basic.DBasic, ISeniorBanner
    {
        // The replace command lists about 170 columns of another product (Alignment1..10, BkColor1..10, Caption, Author ...)
        // that the banner table lacks: it stays out of the build (DSeniorBanner.Table holds this table's).
#if BANNER_OTHER_PRODUCT_COLUMNS
        /// <summary>
        /// 产生插入命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Builds an SQLite "REPLACE INTO" statement. On a conflict with a unique key or
            // primary key, the existing row is deleted and a new one is inserted. Any column left
            // out of the list would then get its default value, not keep its old one.
            StringBuilder z = new StringBuilder();
            // The command text is returned without parameters. The caller must add one parameter
            // for each "@Name" placeholder below, using the same spelling. SQLite binds an unset
            // parameter as NULL.
            z.Append($"Replace INTO {JW_SeniorBanner.TableName}(\r\n");
            // The bracketed column names come from nameof, so renaming a property on
            // JW_SeniorBanner also renames the column the SQL expects. The table must then have a
            // column with that new name.
            z.Append($"[{nameof(JW_SeniorBanner.ID)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment1)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment10)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment2)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment3)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment4)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment5)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment6)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment7)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment8)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Alignment9)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Author)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor1)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor10)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor2)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor3)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor4)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor5)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor6)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor7)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor8)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.BkColor9)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Caption)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.CaptionOutForeColorPrint)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor1)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor10)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor2)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor3)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor4)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor5)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor6)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor7)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor8)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.ForeColor9)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Help)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Indefinite)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsCaptionOutIsRe3D)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsCaptionOutIsRe3DFixed)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsCaptionOutLineFixed)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsLocatedFixed)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsMoveFixed)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsNoUseFixed)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsToHold)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.IsUse)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Location)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.NewTopic)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Notes)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.NoUse)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_Kerning)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_LineSpace)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_NoteWele)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_NumColumns)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_NumRows)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_ScrollLine)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_ScrollSec)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_shujuyuan)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_shujuyuanlx)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_Text)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextAutoHeightWide)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextBordcolor)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextfanFormat)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextPXXS)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextSD)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TextXH)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_Textzcks)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_Texty)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tubiaowenjian)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian1)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian10)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian2)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian3)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian4)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian5)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian6)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian7)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian8)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_tupian9)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_TXZT)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_wele)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_xianshicu)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_xianshiyanshi)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Pa_xskey)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Para)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Property)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Section)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Text)}],\r\n");
            z.Append($"[{nameof(JW_SeniorBanner.Title)}],\r\n");
            // The last column ends with ")" instead of ",". If a column is added after Type, this
            // closing bracket must move to the new last entry.
            z.Append($"[{nameof(JW_SeniorBanner.Type)}])\r\n");
            // The values list must keep the same count and order as the column list above, because
            // SQLite matches values to columns by position. There are 89 entries on each side.
            z.Append("values(");
            z.Append($"@{nameof(JW_SeniorBanner.ID)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment1)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment10)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment2)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment3)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment4)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment5)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment6)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment7)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment8)},");
            z.Append($"@{nameof(JW_SeniorBanner.Alignment9)},");
            z.Append($"@{nameof(JW_SeniorBanner.Author)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor1)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor10)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor2)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor3)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor4)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor5)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor6)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor7)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor8)},");
            z.Append($"@{nameof(JW_SeniorBanner.BkColor9)},");
            z.Append($"@{nameof(JW_SeniorBanner.Caption)},");
            z.Append($"@{nameof(JW_SeniorBanner.CaptionOutForeColorPrint)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor1)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor10)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor2)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor3)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor4)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor5)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor6)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor7)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor8)},");
            z.Append($"@{nameof(JW_SeniorBanner.ForeColor9)},");
            z.Append($"@{nameof(JW_SeniorBanner.Help)},");
            z.Append($"@{nameof(JW_SeniorBanner.Indefinite)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsCaptionOutIsRe3D)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsCaptionOutIsRe3DFixed)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsCaptionOutLineFixed)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsLocatedFixed)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsMoveFixed)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsNoUseFixed)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsToHold)},");
            z.Append($"@{nameof(JW_SeniorBanner.IsUse)},");
            z.Append($"@{nameof(JW_SeniorBanner.Location)},");
            z.Append($"@{nameof(JW_SeniorBanner.NewTopic)},");
            z.Append($"@{nameof(JW_SeniorBanner.Notes)},");
            z.Append($"@{nameof(JW_SeniorBanner.NoUse)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_Kerning)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_LineSpace)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_NoteWele)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_NumColumns)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_NumRows)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_ScrollLine)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_ScrollSec)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_shujuyuan)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_shujuyuanlx)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_Text)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextAutoHeightWide)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextBordcolor)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextfanFormat)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextPXXS)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextSD)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TextXH)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_Textzcks)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_Texty)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tubiaowenjian)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian1)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian10)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian2)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian3)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian4)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian5)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian6)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian7)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian8)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_tupian9)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_TXZT)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_wele)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_xianshicu)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_xianshiyanshi)},");
            z.Append($"@{nameof(JW_SeniorBanner.Pa_xskey)},");
            z.Append($"@{nameof(JW_SeniorBanner.Para)},");
            z.Append($"@{nameof(JW_SeniorBanner.Property)},");
            z.Append($"@{nameof(JW_SeniorBanner.Section)},");
            z.Append($"@{nameof(JW_SeniorBanner.Text)},");
            z.Append($"@{nameof(JW_SeniorBanner.Title)},");
            // The closing ")" here must also move if a column is appended. Otherwise the statement
            // will not parse.
            z.Append($"@{nameof(JW_SeniorBanner.Type)})");
            z.Append(";");
            // A new command is created on each call and the caller owns it. The connection is only
            // assigned here, not opened, so the caller must open it before executing.
            DbCommand z1 = new SQLiteCommand();
            z1.Connection = aConn;
            z1.CommandText = z.ToString();
            return z1;
        }
#endif

        /// <summary>
        /// 产生查询命令
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aWhere"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Builds "Select <columns> From <table> [where] [order] [group];". Any parameters
            // created for the filter are attached to the returned command.
            StringBuilder z = new StringBuilder();
            List<SQLiteParameter> aParalist = new List<SQLiteParameter>();
            z.Append("Select ");
            // A null or empty column list selects every column of the banner table. For example,
            // calling with no columns gives "Select <table> .* From <table>".
            if (aColumns == null || aColumns.Length == 0)
            {
                // Column, table and alias names are concatenated into the SQL as plain text. Only
                // the filter values passed through Where become parameters.
                z.Append(JW_SeniorBanner.TableName + " .* ");
            }
            else
            {
                foreach (SqlColumn m in aColumns)
                {
                    // With no table name, the column name is used on its own. This can be
                    // ambiguous if Where or a grouping ever joins another table that has the same
                    // column.
                    if (string.IsNullOrEmpty(m.TableName))
                    {
                        z.Append(m.ColumnName + ",");
                    }
                    else
                    {
                        // Produces "Table.Column,". For example, columns (null,"ID") and
                        // ("T","Title") give "ID,T.Title," before the trailing comma is trimmed.
                        z.Append(m.TableName + "." + m.ColumnName + ",");
                    }
                }
                // Removes the final comma from the column loop. This runs only when at least one
                // column was appended, so the "Select " prefix is never cut.
                z.Remove(z.Length - 1, 1);
            }
            // The leading space matters, because the column text that comes before it ends without
            // a space.
            z.Append($" From {JW_SeniorBanner.TableName}");
            // AppendWhere appends the filter clause and fills aParalist. Its parameter names must match
            // the placeholders it writes into the text.
            Sql.SqlClauseBuilder.AppendWhere(z, aWhere, aParalist);
            // Grouping is appended before sorting, as standard SQL places GROUP BY before ORDER BY,
            // so aSorts and aGroups may both be given.
            Sql.SqlClauseBuilder.AppendGroupBy(z, aGroups);
            Sql.SqlClauseBuilder.AppendOrderBy(z, aSorts);
            z.Append(";");

            DbCommand z1 = new SQLiteCommand();
            z1.Connection = aConn;
            z1.CommandText = z.ToString();
            // Parameters are added only after the text is complete, so every placeholder written
            // by Where is already in CommandText. An empty list adds nothing.
            z1.Parameters.AddRange(aParalist.ToArray());
            return z1;
        }
    }
}
