/*
 * Returns one MySQL statement, wrapped in a list, that adds a pgroup varchar(500) column to
 * customization_creative.
 */
using System;
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Creative
{
    /// <summary>
    /// 给创意添加一个推广组
    /// </summary>
    public class CreativeReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                // Because the column is NOT NULL with an empty-string default, existing creative
                // rows receive '' and need no value supplied.
                string sql1 = @"ALTER TABLE `customization_creative` ADD COLUMN `pgroup` varchar(500) NOT NULL default '' comment '自定义推广组';";

                aList.Add(sql1);
                return aList;
            }
            catch (Exception ex)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
