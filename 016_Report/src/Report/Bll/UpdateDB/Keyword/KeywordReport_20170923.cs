/*
 * Returns one MySQL statement, wrapped in a list, that adds a cmatrial varchar(500) column to
 * customization_keyword.
 */
using System;
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Keyword
{
    /// <summary>
    /// 给关键词添加一个创意意见
    /// </summary>
    public class KeywordReport_20170923 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                string sql1 = @"ALTER TABLE `customization_keyword` ADD COLUMN `cmatrial` varchar(500) NOT NULL default '' comment '创意模板创意意见';";

                aList.Add(sql1);
                return aList;
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and null is returned, so the caller receives
                // no statement to run.
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
