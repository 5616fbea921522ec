using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Plan
{
    /// <summary>
    /// 升级计划报表表
    /// 更改内容：增加了字段SourceDesktop
    /// </summary>
    public class PlanReport_20180102 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE PlanReport ADD SourceDesktop INT NOT NULL DEFAULT 0 ";
                list.Add(sql);
                return list;
            }
            catch (Exception ex)
            {
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }

     

       
    }
}
