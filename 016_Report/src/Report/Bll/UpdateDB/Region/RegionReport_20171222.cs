using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Region
{
    /// <summary>
    /// 升级地域报表表
    /// 更改内容：RegionReport
    /// </summary>
    public class RegionReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE RegionReport ADD AccountId BIGINT NOT NULL DEFAULT 0 ";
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
