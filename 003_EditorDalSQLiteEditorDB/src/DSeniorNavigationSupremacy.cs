/*
 * Builds the SQLite upsert statement for the table named by JW_SeniorNavigationSupremacy.TableName
 * and returns it as a command bound to the connection the caller passes in. The statement lists 68
 * columns, then a VALUES list with one placeholder per column, in the same order, each named "@"
 * plus the column name. The method only builds the command: it adds no parameters, does not open
 * the connection, and does not execute anything. The caller must fill the Parameters collection
 * with matching names, make sure the connection is open, run the command and dispose of it.
 */
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

using Pro.Common;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高级导航至尊连接层实现类
    /// </summary>
    public partial class DSeniorNavigationSupremacy : DBasic, ISeniorNavigationSupremacy
    {
        /// <summary>
        /// 创建替换语句
        /// </summary>
        /// <param name="aConn">连接对象</param>
        /// <returns>语句对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // The text is rebuilt on every call, so each returned command is independent and
            // carries its own copy of the statement.
            StringBuilder builder = new StringBuilder();
            // INSERT OR REPLACE means that if the new row collides with an existing row on a
            // primary key or unique constraint, SQLite deletes the old row and inserts the new
            // one. Any column left out of this list would then take its default value, not keep
            // its old value.
            builder.Append("INSERT OR REPLACE INTO " + JW_SeniorNavigationSupremacy.TableName + "(");
            // Each column is followed by ", " except the last, so 68 columns give 67 separators.
            // Concatenating with "" turns each column constant into a string before the separator
            // is added.
            builder.Append("" + JW_SeniorNavigationSupremacy.RTCI + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RTNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RSRCI + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RSRNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RSLAYERNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RSUNITORG + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.LONGITUDE + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.LATITUDE + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.SEARCHRADRIS + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PBZTH + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PBZDW + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TUNNELNUM + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TUNNELNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TUNNELBZTH + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TUNNELDW + ", ");
            // The column list and the VALUES list are matched by position only, so any column
            // added, removed or moved here must be changed at the same spot in the placeholder
            // list below. Otherwise values are written into the wrong columns, or SQLite rejects
            // the statement because the two counts differ.
            builder.Append("" + JW_SeniorNavigationSupremacy.PROJECTUNIONID + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.CURVEID + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.CHARACTER + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TFROM + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.FROMNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.TENDING + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.ENDNAME + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.DESIGN + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.REAL + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.REALLENGTH + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXPILE + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINPILE + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXLON + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXLAT + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINLON + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINLAT + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXPILENO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXXNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXYNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINPILENO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINXNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINYNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXLONNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MAXLATNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINLONNO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.MINLATNO + ", ");
            // These columns continue the positional list. Their order has no meaning beyond having
            // to match the placeholder order exactly.
            builder.Append("" + JW_SeniorNavigationSupremacy.RMINX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RMINY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RMAXX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.RMAXY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PMINX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PMINY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PMAXX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.PMAXY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.BREAKID + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.BREAKELEVATION + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.BREAKPILENO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.BREAKX + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.BREAKY + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.WIDENID + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.WIDENPILENO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.WIDENELEVATION + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.WIDENLEFT + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.WIDENRIGHT + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.GRADEID + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.GRADEPILENO + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.GRADEELEVATION + ", ");
            builder.Append("" + JW_SeniorNavigationSupremacy.GRADESIGN + ", ");
            // The last column has no trailing separator, because a comma before the closing
            // parenthesis would make the SQL invalid.
            builder.Append("" + JW_SeniorNavigationSupremacy.GRADESCALE);
            // At this point the text reads "INSERT OR REPLACE INTO <table>(<col1>, ..., <col68>";
            // this call closes the column list and opens the value list.
            builder.Append(") VALUES (");
            // Each placeholder is "@" plus the same column constant. For example, the first column
            // RTCI pairs with @RTCI in the first value position, so the caller's parameter for
            // that column must carry that exact name.
            builder.Append("@" + JW_SeniorNavigationSupremacy.RTCI + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RTNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RSRCI + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RSRNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RSLAYERNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RSUNITORG + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.LONGITUDE + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.LATITUDE + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.SEARCHRADRIS + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PBZTH + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PBZDW + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TUNNELNUM + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TUNNELNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TUNNELBZTH + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TUNNELDW + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PROJECTUNIONID + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.CURVEID + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.CHARACTER + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TFROM + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.FROMNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.TENDING + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.ENDNAME + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.DESIGN + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.REAL + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.REALLENGTH + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXPILE + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINPILE + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXLON + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXLAT + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINLON + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINLAT + ", ");
            // Placeholder order here mirrors the column order above one-for-one; this is where the
            // second half of the list starts repeating the column sequence.
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXPILENO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXXNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXYNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINPILENO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINXNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINYNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXLONNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MAXLATNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINLONNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.MINLATNO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RMINX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RMINY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RMAXX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.RMAXY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PMINX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PMINY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PMAXX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.PMAXY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.BREAKID + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.BREAKELEVATION + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.BREAKPILENO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.BREAKX + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.BREAKY + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.WIDENID + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.WIDENPILENO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.WIDENELEVATION + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.WIDENLEFT + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.WIDENRIGHT + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.GRADEID + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.GRADEPILENO + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.GRADEELEVATION + ", ");
            builder.Append("@" + JW_SeniorNavigationSupremacy.GRADESIGN + ", ");
            // The last placeholder, like the last column, has no trailing separator, which keeps
            // the value count at 68 to match the columns.
            builder.Append("@" + JW_SeniorNavigationSupremacy.GRADESCALE);
            // Closes the value list. The full text now has the form "INSERT OR REPLACE INTO
            // <table>(<cols>) VALUES (@<cols>)".
            builder.Append(")");
            // The trailing semicolon ends the single statement; SQLite accepts it at the end of
            // one statement.
            builder.Append(";");
            // The SQLite-specific command is exposed through the provider-neutral DbCommand type,
            // so callers work with the base ADO.NET API. The new command has an empty Parameters
            // collection.
            DbCommand comd = new SQLiteCommand();
            // The connection is only attached here, not opened; it must be open when the caller
            // executes the command. Disposing of the command does not close or dispose of this
            // connection.
            comd.Connection = aConn;
            // Setting the text does not check the SQL. A mismatch between columns and
            // placeholders, or an unknown column name, only shows up when the command is prepared
            // or executed.
            comd.CommandText = builder.ToString();
            // Ownership of the command passes to the caller, who must add one parameter per
            // placeholder before executing and should dispose of the command afterwards.
            return comd;
        }
    }
}
