/*
 * Returns one MySQL statement that adds a global_token varchar(300) column to
 * customization_user_account. The column is non-null and empty by default.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Account
{
    /// <summary>
    /// 给用户表中添加国服授权码
    /// </summary>
    public class AccountReport_20180102 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                string sql = @"ALTER TABLE `customization_user_account` ADD COLUMN `global_token` varchar(300) NOT NULL default '' comment '国服授权码';";
                aList.Add(sql);
                return aList;
            }
            catch (System.Exception ex)
            {
                // On an exception the error is logged and null is returned instead of a list.
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
