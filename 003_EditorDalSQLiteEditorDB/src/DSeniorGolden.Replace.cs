/*
 * Builds, without running it, an SQLite upsert command for the SeniorGolden table: one INSERT OR
 * REPLACE statement naming every column taken from the JW_SeniorGolden constants, with a matching
 * named placeholder for each. The command comes back bound to the given connection but with no
 * parameters attached. The caller must add one parameter per placeholder, using the same field
 * names, before executing it.
 */
using System.Linq;
using System.Text;

using System.Data.SQLite;
using System.Data.Common;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    #region DSeniorGolden
    public partial class DSeniorGolden : DBasic, ISeniorGolden
    {
        /// <summary>
        /// Only the SQL text and the connection are set here. Nothing is opened, executed or
        /// disposed, so the caller owns the returned command's lifetime and its parameter
        /// collection.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            #region StringBuilderSQL
            // The statement is built in two halves, a column list and a VALUES list. Both must
            // name the same fields in the same order, because SQLite pairs values with columns by
            // position, not by name.
            StringBuilder sb = new StringBuilder();

            // With INSERT OR REPLACE, a new row that collides with an existing row on a primary
            // key or unique constraint deletes the old row and inserts this one. Columns left out
            // of the list are not kept from the old row.
            sb.Append("INSERT OR REPLACE INTO " + JW_SeniorGolden.TableName + "(");

            // Column names are joined with a bare comma. Only the last one, Reserve, closes the
            // list with a parenthesis instead.
            sb.Append("" + JW_SeniorGolden.FeldNameSensorid + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameFarbstoffid + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameDatum + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameLaserXmm + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameSigmaXmm + ",");
            sb.Append("" + JW_SeniorGolden.FeldNamePzt_hb + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP_overlap + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP_ppw_factor + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP_ct2 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP_oi + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP_maxvalue + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP0 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameBcmp_Min + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameBcmp_Max + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameBcmp_Ziel + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameBcmp_Auto + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameScan_dir1 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameScan_dir2 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameScan_dir3 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameWhichLaser + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameDirX + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameDirY + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameDirXR + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameDirYR + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameVersusrichtung1 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameVersusrichtung2 + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameXachseausgeschaltet + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameYachseausgeschaltet + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameEtFactor + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameResidence_time + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameNumber_of_averages + ",");


            // These five columns continue the same list. Adding or removing a column here needs
            // the same change at the same position in the VALUES half.
            sb.Append("" + JW_SeniorGolden.FeldNameNumber_of_Frames + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameP0StartLeica + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameLaserXZiel + ",");
            sb.Append("" + JW_SeniorGolden.FeldNameFluoreszenzintensitaetZiel + ",");
            // The closing parenthesis is followed directly by VALUES, giving text such as
            // "...Reserve)VALUES(@...". SQLite still reads these as separate tokens.
            sb.Append("" + JW_SeniorGolden.FeldNameReserve + ")");

            sb.Append("VALUES(");

            // Each placeholder is the column name with an "@" prefix. For example, a field
            // constant holding Datum becomes "@Datum", so the parameter added by the caller must
            // use that name.
            sb.Append("@" + JW_SeniorGolden.FeldNameSensorid + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameFarbstoffid + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameDatum + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameLaserXmm + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameSigmaXmm + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNamePzt_hb + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP_overlap + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP_ppw_factor + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP_ct2 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP_oi + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP_maxvalue + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP0 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameBcmp_Min + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameBcmp_Max + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameBcmp_Ziel + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameBcmp_Auto + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameScan_dir1 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameScan_dir2 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameScan_dir3 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameWhichLaser + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameDirX + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameDirY + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameDirXR + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameDirYR + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameVersusrichtung1 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameVersusrichtung2 + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameXachseausgeschaltet + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameYachseausgeschaltet + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameEtFactor + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameResidence_time + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameNumber_of_averages + ", ");


            sb.Append("@" + JW_SeniorGolden.FeldNameNumber_of_Frames + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameP0StartLeica + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameLaserXZiel + ", ");
            sb.Append("@" + JW_SeniorGolden.FeldNameFluoreszenzintensitaetZiel + ", ");
            // Thirty-six placeholders in all, matching the thirty-six columns above. The last one
            // closes the VALUES list.
            sb.Append("@" + JW_SeniorGolden.FeldNameReserve + ")");
#endregion StringBuilderSQL
            // The concrete SQLite command is exposed through the provider-neutral DbCommand type.
            DbCommand c = new SQLiteCommand();
            c.Connection = aConn;
            c.CommandText = sb.ToString();
            // Any connection given, including null, is stored as it is.
            return c;
        }
    }
    #endregion
}
