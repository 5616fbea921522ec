/*
 * Returns two MySQL statements in a fixed order that add a custom_plan column after linkurl in
 * customization_plan and then clear any NULL values in it.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Plan
{
    /// <summary>
    /// 增加计划名称字段
    /// </summary>
    public class PlanReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                string sql1 = @"ALTER TABLE `customization_plan` ADD COLUMN `custom_plan`  varchar(100) NOT NULL DEFAULT '' AFTER `linkurl`;";
                // This must follow sql1 because it reads the new column. Any custom_plan still
                // NULL becomes an empty string, which keeps rows consistent with the column's NOT
                // NULL default.
                string sql2 = @"update customization_plan set custom_plan='' where custom_plan is NULL";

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
