/*
 * Returns one MySQL statement, wrapped in a list, that adds a pgroup_type varchar(100) column to
 * customization_group.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Group
{
    /// <summary>
    /// 增加推广组字段
    /// </summary>
    public class GroupReport_20171222 : IUpdateCommand
    {
         public List<string> GetCommand(DBKey aKey)
         {
             try
             {
                 List<string> aList = new List<string>();

                 string sql1 = @"ALTER TABLE `customization_group` ADD COLUMN `pgroup_type` varchar(100) NOT NULL DEFAULT '' COMMENT '自定义推广组类型'";
   
                 aList.Add(sql1);
  
                 return aList;
             }
             catch (System.Exception ex)
             {
                 // On an exception the error is logged and null is returned, so no statement
                 // reaches the caller.
                 Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                 return null;
             }
         }
    }
}
