/*
 * Builds a parameterized SQLite INSERT statement for the table named by
 * JW_SeniorSupremeGoods.TableName and wraps it in a command bound to the caller's connection. The
 * column list and the VALUES list are written as two parallel sequences of fragments, with one @
 * placeholder per column in the same position, each ending with an Id entry followed by the
 * inherited BaseDataField text. The returned command holds only SQL text and a connection, so
 * binding one value per @ name and executing it are left to the caller.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorSupremeGoods : DBasic, ISeniorSupremeGoods
    {

        /// <summary>
        /// 创建插入命令
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // Every fragment starts with a space so adjacent fragments never fuse into one token
            // when the builder is flattened.
            StringBuilder sbSql = new StringBuilder();
            // The table name is concatenated instead of passed as a parameter because SQL
            // parameters can stand only for values, not identifiers.
            sbSql.Append(" INSERT INTO " + JW_SeniorSupremeGoods.TableName + " (");
            // INSERT matches columns to values by position, not by name, so a column added or
            // removed here needs its placeholder added or removed at the same position in the
            // VALUES list; if the counts differ, SQLite rejects the statement.
            sbSql.Append(" ProvemcompDocId, ");
            sbSql.Append(" ProvemcompQues, ");
            sbSql.Append(" ProvemcompOpinion, ");
            sbSql.Append(" ProvemcompRemark, ");
            sbSql.Append(" ProvemCompadddot, ");
            sbSql.Append(" ProvemlandresereDocId, ");
            sbSql.Append(" ProvemlandresereQues, ");
            sbSql.Append(" ProvemlandresereRemark, ");
            sbSql.Append(" ProvemnoparticipaDocId, ");
            sbSql.Append(" ProvemnoparticipaQues, ");
            sbSql.Append(" ProvemnoparticipaRemark, ");
            sbSql.Append(" PrvolywarrantyDocId, ");
            sbSql.Append(" PrvolywarrantyQues, ");
            sbSql.Append(" PrvolywarrantyRemark, ");
            sbSql.Append(" ProvemlandadquaDocId, ");
            sbSql.Append(" ProvemlandadquaQues, ");
            sbSql.Append(" ProvemlandadquaRemark, ");
            sbSql.Append(" ProvemconformityDocId, ");
            sbSql.Append(" ProvemconformityQues, ");
            sbSql.Append(" ProvemconformityRemark, ");
            sbSql.Append(" ProvemconplanDocId, ");
            sbSql.Append(" ProvemconplanQues, ");
            sbSql.Append(" ProvemconplanRemark, ");
            sbSql.Append(" ProvemconDocId, ");
            sbSql.Append(" ProvemconQues, ");
            sbSql.Append(" ProvemconRemark, ");
            sbSql.Append(" ProvemPermanentfarland, ");
            sbSql.Append(" ProvemconclusDocId, ");
            sbSql.Append(" ProvemconclusOpinion, ");
            sbSql.Append(" ProvemconclusRemark, ");
            sbSql.Append(" ProvmconclusCompadddot, ");
            sbSql.Append(" ResilandsourceDocId, ");
            sbSql.Append(" ResilandsourceQues, ");
            sbSql.Append(" ResilandsourceOpinion, ");
            sbSql.Append(" ResilandsourceOde_ques, ");
            sbSql.Append(" ResilandsourceRemark, ");
            sbSql.Append(" ResiannualplanDocId, ");
            sbSql.Append(" ResiannualplanQues, ");
            sbSql.Append(" ResiannualplanOpinion, ");
            sbSql.Append(" ResiannualplanOde_ques, ");
            sbSql.Append(" ResiannualplanRemark, ");
            sbSql.Append(" ResiqualityDocId, ");
            sbSql.Append(" ResiqualityQues, ");
            sbSql.Append(" ResiqualityOpinion, ");
            sbSql.Append(" ResiqualityOde_ques, ");
            sbSql.Append(" ResiqualityRemark, ");
            sbSql.Append(" ResilandcertificateDocId, ");
            sbSql.Append(" ResilandcertificateQues, ");
            sbSql.Append(" ResilandcertificateOpinion, ");
            sbSql.Append(" ResilandcertificateOde_ques, ");
            sbSql.Append(" ResilandcertificateRemark, ");
            sbSql.Append(" ResilandcareDocId, ");
            sbSql.Append(" ResilandcareQues, ");
            sbSql.Append(" ResilandcareOpinion, ");
            sbSql.Append(" ResilandcareOde_ques, ");
            sbSql.Append(" ResilandcareRemark, ");
            sbSql.Append(" ResilandexsitDocId, ");
            sbSql.Append(" ResilandexsitQues, ");
            sbSql.Append(" ResilandexsitOpinion, ");
            // The Id entry has no trailing comma, so it must stay last; BaseDataField is appended
            // right after "Id" with no separator, and the same text follows "@Id" in the VALUES
            // list, so both lists receive it identically.
            sbSql.Append(" Id" + BaseDataField);
            // The placeholders that follow repeat the 59 column names above with an @ prefix, in
            // the same order.
            sbSql.Append(" ) VALUES ( ");
            // Example: the fifth column, ProvemCompadddot, takes the fifth value,
            // @ProvemCompadddot; swapping two lines in only one list keeps both lengths equal, so
            // SQLite raises no error and each value is stored in the other's column.
            sbSql.Append(" @ProvemcompDocId,");
            sbSql.Append(" @ProvemcompQues,");
            sbSql.Append(" @ProvemcompOpinion,");
            sbSql.Append(" @ProvemcompRemark,");
            sbSql.Append(" @ProvemCompadddot,");
            sbSql.Append(" @ProvemlandresereDocId,");
            sbSql.Append(" @ProvemlandresereQues,");
            sbSql.Append(" @ProvemlandresereRemark,");
            sbSql.Append(" @ProvemnoparticipaDocId,");
            sbSql.Append(" @ProvemnoparticipaQues,");
            sbSql.Append(" @ProvemnoparticipaRemark,");
            sbSql.Append(" @PrvolywarrantyDocId,");
            sbSql.Append(" @PrvolywarrantyQues,");
            sbSql.Append(" @PrvolywarrantyRemark,");
            sbSql.Append(" @ProvemlandadquaDocId,");
            sbSql.Append(" @ProvemlandadquaQues,");
            sbSql.Append(" @ProvemlandadquaRemark,");
            sbSql.Append(" @ProvemconformityDocId,");
            sbSql.Append(" @ProvemconformityQues,");
            sbSql.Append(" @ProvemconformityRemark,");
            sbSql.Append(" @ProvemconplanDocId,");
            sbSql.Append(" @ProvemconplanQues,");
            sbSql.Append(" @ProvemconplanRemark,");
            sbSql.Append(" @ProvemconDocId,");
            sbSql.Append(" @ProvemconQues,");
            sbSql.Append(" @ProvemconRemark,");
            sbSql.Append(" @ProvemPermanentfarland,");
            sbSql.Append(" @ProvemconclusDocId,");
            sbSql.Append(" @ProvemconclusOpinion,");
            sbSql.Append(" @ProvemconclusRemark,");
            sbSql.Append(" @ProvmconclusCompadddot,");
            sbSql.Append(" @ResilandsourceDocId,");
            sbSql.Append(" @ResilandsourceQues,");
            sbSql.Append(" @ResilandsourceOpinion,");
            sbSql.Append(" @ResilandsourceOde_ques,");
            sbSql.Append(" @ResilandsourceRemark,");
            sbSql.Append(" @ResiannualplanDocId,");
            sbSql.Append(" @ResiannualplanQues,");
            sbSql.Append(" @ResiannualplanOpinion,");
            sbSql.Append(" @ResiannualplanOde_ques,");
            sbSql.Append(" @ResiannualplanRemark,");
            sbSql.Append(" @ResiqualityDocId,");
            sbSql.Append(" @ResiqualityQues,");
            sbSql.Append(" @ResiqualityOpinion,");
            sbSql.Append(" @ResiqualityOde_ques,");
            sbSql.Append(" @ResiqualityRemark,");
            sbSql.Append(" @ResilandcertificateDocId,");
            sbSql.Append(" @ResilandcertificateQues,");
            sbSql.Append(" @ResilandcertificateOpinion,");
            sbSql.Append(" @ResilandcertificateOde_ques,");
            sbSql.Append(" @ResilandcertificateRemark,");
            sbSql.Append(" @ResilandcareDocId,");
            sbSql.Append(" @ResilandcareQues,");
            sbSql.Append(" @ResilandcareOpinion,");
            sbSql.Append(" @ResilandcareOde_ques,");
            sbSql.Append(" @ResilandcareRemark,");
            sbSql.Append(" @ResilandexsitDocId,");
            sbSql.Append(" @ResilandexsitQues,");
            sbSql.Append(" @ResilandexsitOpinion,");
            // Mirrors the Id entry of the column list, including the BaseDataField suffix, and
            // likewise carries no trailing comma.
            sbSql.Append(" @Id" + BaseDataField + "");
            sbSql.Append(")");
          
            // A SQLiteCommand is created directly, which ties this builder to the
            // System.Data.SQLite provider even though the signature uses the provider-neutral
            // DbConnection and DbCommand types.
            DbCommand comm = new SQLiteCommand();
            // The connection is only attached, not opened, so it must be open before the command
            // is executed.
            comm.Connection = aConn;
            comm.CommandText = sbSql.ToString();
            
            // The command comes back with an empty Parameters collection and no transaction set.
            return comm;
        }
    }
}
