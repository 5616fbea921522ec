/*
 * Builds the SQLite statement that writes one row of the table named by
 * JW_SeniorAndroidMulti.TableName and returns it as a command on the caller's connection. The
 * column list and the values list are written in the same order, and each value is a named
 * parameter spelled like its column with an @ prefix. No parameters are created here, so the
 * caller must add a value for every @ name before executing the command.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB {
    public partial class DSeniorAndroidMulti : Basic.DBasic, ISeniorAndroidMulti {

        /// <summary>
        /// Senior协助申请记录表-- 有就更新，无就插入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn) { 
            // The text is built piece by piece, so a column added to the first list needs its
            // parameter added at the same position in the second list, or values will land in the
            // wrong columns.
            StringBuilder lSQL = new StringBuilder();
            // SQLite's REPLACE deletes any existing row that clashes on a unique or primary key
            // and then inserts the new one. Table columns left out of this list therefore get
            // their defaults rather than keeping their old values.
            lSQL.Append(@"replace into " + JW_SeniorAndroidMulti.TableName + @"(");
            lSQL.Append(@"M2WKNO,");
            lSQL.Append(@"Src,");
            lSQL.Append(@"M2TASK,");
            lSQL.Append(@"M2DESC,");
            lSQL.Append(@"M2SRNA,");
            lSQL.Append(@"M2TEL1,");
            lSQL.Append(@"M2ASSI,");
            lSQL.Append(@"M2AUSR,");
            lSQL.Append(@"M2RESPHand,");
            lSQL.Append(@"HHUSED,");
            lSQL.Append(@"M2SSDES,");
            lSQL.Append(@"M2CALLER,");
            lSQL.Append(@"M2CT1,");
            lSQL.Append(@"M2CT2,");
            lSQL.Append(@"M2CT3,");
            lSQL.Append(@"M2FAX,");
            lSQL.Append(@"M2MAIL,");
            lSQL.Append(@"M2ADD1,");
            lSQL.Append(@"M2ADD2,");
            lSQL.Append(@"M2ADD3,");
            lSQL.Append(@"M2ADD4,");
            lSQL.Append(@"M2CTRY,");
            lSQL.Append(@"M2CNAMR,");
            lSQL.Append(@"M2CFT1,");
            lSQL.Append(@"M2CFT2,");
            lSQL.Append(@"M2CFT3,");
            lSQL.Append(@"M2CFM1,");
            lSQL.Append(@"M2CFM2,");
            lSQL.Append(@"M2CFM3,");
            lSQL.Append(@"M2CFM4,");
            lSQL.Append(@"M2USID,");
            lSQL.Append(@"M2SSTA,");
            lSQL.Append(@"M2SSTP,");
            lSQL.Append(@"M2CFR1,");
            lSQL.Append(@"M2CFR2,");
            lSQL.Append(@"M2CFR3,");
            lSQL.Append(@"M2CFR4,");
            lSQL.Append(@"M2ASED,");
            lSQL.Append(@"M2TYBR,");
            lSQL.Append(@"M2AFR,");
            lSQL.Append(@"M2DAFR,");
            lSQL.Append(@"M2ACHD,");
            lSQL.Append(@"M2ATCD,");
            lSQL.Append(@"M2ACTD,");
            lSQL.Append(@"M2SLWHand,");
            lSQL.Append(@"M2AFTHand,");
            lSQL.Append(@"M2WODATA,");
            lSQL.Append(@"PaymentType,");
            lSQL.Append(@"Paydate,");
            lSQL.Append(@"Paytm,");
            lSQL.Append(@"Accuser,");
            
            // This second group of columns follows straight on from the first. Each entry still
            // needs its trailing comma, except the last one.
            lSQL.Append(@"flag,");
            lSQL.Append(@"M2CNA1,");
            lSQL.Append(@"M2VIPC,");
            lSQL.Append(@"spmc,");
            lSQL.Append(@"Ispm,");
            lSQL.Append(@"IspmName,");
            lSQL.Append(@"M2DAFRs,");
            // The last column has no trailing comma, because the closing parenthesis comes right
            // after it. A column appended after this one must add a comma here.
            lSQL.Append(@"M2USIDs");

            lSQL.Append(@")");
            // From here the placeholders repeat the column names in the same order. The column
            // count and the placeholder count must match, or SQLite rejects the statement when it
            // is prepared.
            lSQL.Append(@" values (");
            lSQL.Append(@"@M2WKNO,");
            lSQL.Append(@"@Src,");
            lSQL.Append(@"@M2TASK,");
            lSQL.Append(@"@M2DESC,");
            lSQL.Append(@"@M2SRNA,");
            lSQL.Append(@"@M2TEL1,");
            lSQL.Append(@"@M2ASSI,");
            lSQL.Append(@"@M2AUSR,");
            lSQL.Append(@"@M2RESPHand,");
            lSQL.Append(@"@HHUSED,");
            lSQL.Append(@"@M2SSDES,");
            lSQL.Append(@"@M2CALLER,");
            lSQL.Append(@"@M2CT1,");
            lSQL.Append(@"@M2CT2,");
            lSQL.Append(@"@M2CT3,");
            lSQL.Append(@"@M2FAX,");
            lSQL.Append(@"@M2MAIL,");
            lSQL.Append(@"@M2ADD1,");
            lSQL.Append(@"@M2ADD2,");
            lSQL.Append(@"@M2ADD3,");
            lSQL.Append(@"@M2ADD4,");
            lSQL.Append(@"@M2CTRY,");
            lSQL.Append(@"@M2CNAMR,");
            lSQL.Append(@"@M2CFT1,");
            lSQL.Append(@"@M2CFT2,");
            lSQL.Append(@"@M2CFT3,");
            lSQL.Append(@"@M2CFM1,");
            lSQL.Append(@"@M2CFM2,");
            lSQL.Append(@"@M2CFM3,");
            lSQL.Append(@"@M2CFM4,");
            lSQL.Append(@"@M2USID,");
            lSQL.Append(@"@M2SSTA,");
            lSQL.Append(@"@M2SSTP,");
            lSQL.Append(@"@M2CFR1,");
            lSQL.Append(@"@M2CFR2,");
            lSQL.Append(@"@M2CFR3,");
            lSQL.Append(@"@M2CFR4,");
            lSQL.Append(@"@M2ASED,");
            lSQL.Append(@"@M2TYBR,");
            lSQL.Append(@"@M2AFR,");
            lSQL.Append(@"@M2DAFR,");
            lSQL.Append(@"@M2ACHD,");
            lSQL.Append(@"@M2ATCD,");
            lSQL.Append(@"@M2ACTD,");
            lSQL.Append(@"@M2SLWHand,");
            lSQL.Append(@"@M2AFTHand,");
            lSQL.Append(@"@M2WODATA,");
            lSQL.Append(@"@PaymentType,");
            lSQL.Append(@"@Paydate,");
            lSQL.Append(@"@Paytm,");
            lSQL.Append(@"@Accuser,");
            
            lSQL.Append(@"@flag,");
            lSQL.Append(@"@M2CNA1,");
            lSQL.Append(@"@M2VIPC,");
            lSQL.Append(@"@spmc,");
            lSQL.Append(@"@Ispm,");
            lSQL.Append(@"@IspmName,");
            lSQL.Append(@"@M2DAFRs,");
            // Like the last column, the last placeholder has no comma before the closing
            // parenthesis.
            lSQL.Append(@"@M2USIDs"); 
            
            lSQL.Append(@")");
            SQLiteCommand lCommand = new SQLiteCommand();
            // The cast throws InvalidCastException if the connection passed in is not a
            // SQLiteConnection.
            lCommand.Connection = (SQLiteConnection)aConn;
            lCommand.CommandText = lSQL.ToString();
            // The returned command has no parameters and has not been executed. The caller fills
            // in each @ value, executes it, and decides when to dispose of it.
            return lCommand;
        }
    }
}
