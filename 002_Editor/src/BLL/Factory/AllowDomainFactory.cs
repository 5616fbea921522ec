using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.EditorDB.TableName;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 账户允许的推广域名：the domains that an account's addresses must belong to, read from the
    /// account row of its database (JW_Account.Domain for the computer side, MobileDomain for the
    /// mobile side). An account without domains gives an empty list, which callers take as "no
    /// restriction".
    /// </summary>
    public class AllowDomainFactory
    {
        /// <summary>
        /// 计算机端允许域名
        /// </summary>
        public static List<string> GetPCAllowDomain(DBKey aKey)
        {
            return GetAllowDomain(aKey, CAccount.Domain);
        }

        /// <summary>
        /// 移动端允许域名
        /// </summary>
        public static List<string> GetMobileAllowDomain(DBKey aKey)
        {
            return GetAllowDomain(aKey, CAccount.MobileDomain);
        }

        /// <summary>
        /// The domains kept in one column of the account row; several domains in one value are
        /// separated by commas, semicolons or white space.
        /// </summary>
        private static List<string> GetAllowDomain(DBKey aKey, string aColumn)
        {
            List<string> result = new List<string>();
            try
            {
                DbConnection conn = DalFactory.DBManager.DBConn.GetConn(aKey);
                if (conn == null)
                {
                    return result;
                }
                DbCommand command = conn.CreateCommand();
                command.CommandText = "SELECT " + aColumn + " FROM " + EditorDBTable.JW_Account + " LIMIT 1;";
                object value = command.ExecuteScalar();
                if (value == null || value == DBNull.Value)
                {
                    return result;
                }
                foreach (string item in value.ToString().Split(new[] { ',', ';', ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    result.Add(item.Trim());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
    }
}
