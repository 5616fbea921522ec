/*
 * Returns two MySQL statements in a fixed order that add a non-null user_name column to
 * customization_user_account and then fill it from sem_username.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Account
{
    /// <summary>
    /// 增加账户名称字段
    /// </summary>
    public class AccountReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();
                string sql1 = @"ALTER TABLE `customization_user_account` ADD COLUMN `user_name`  varchar(190) NOT NULL DEFAULT '' AFTER `sem_area`;";
                // This must run after sql1 because it writes the new column. Every row gets its
                // sem_username in lower case, so 'AbC' becomes 'abc'.
                string sql2 = @"update customization_user_account set user_name = lower(sem_username);";
                aList.Add(sql1);
                aList.Add(sql2);
                return aList;
            }
            catch (System.Exception ex)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
