/*
 * Builds one MySQL statement that turns point_convert in customization_plan_report into a non-null
 * bigint(20) with default 0, and returns it as a one-item list from GetCommand.
 */
using System;
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Plan
{
    /// <summary>
    /// 修改计划报告表中point_convert字段的类型
    /// </summary>
    public class PlanReport_20170923 : IUpdateCommand
    {

        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                string sql = @"alter table customization_plan_report modify point_convert bigint(20) not null DEFAULT '0' COMMENT '转化数';";
                aList.Add(sql);

                return aList;
            }
            catch (System.Exception ex)
            {
                // If building the list throws, the error is logged and null is returned in place
                // of a list, so the caller gets no statements.
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

    }
}
