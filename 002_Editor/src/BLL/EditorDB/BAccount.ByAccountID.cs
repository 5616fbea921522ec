using System;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 账户：the account row of an account's database (the upload check asks for it; no file held it)
    /// </summary>
    public partial class BAccount
    {
        /// <summary>
        /// 账户数据库中的账户行（UUID、ID）；没有时为null
        /// </summary>
        public static MAccount GetByAccountID(DBKey aKey)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                using (DbCommand comm = helper.Conn.CreateCommand())
                {
                    comm.CommandText = "SELECT UUID, ID FROM " + JW_Account.TableName + " LIMIT 1";
                    using (DbDataReader reader = comm.ExecuteReader())
                    {
                        if (!reader.Read())
                            return null;
                        MAccount account = new MAccount();
                        account.SqlSetUUID(reader["UUID"]);
                        account.SqlSetID(reader["ID"]);
                        return account;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
