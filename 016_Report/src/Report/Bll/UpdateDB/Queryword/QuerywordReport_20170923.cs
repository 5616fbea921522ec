using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Queryword
{
    /// <summary>
    /// 升级搜索词报表表
    /// 更改内容：QuerywordReport
    /// </summary>
    public class QuerywordReport_20170923 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {                
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE QuerywordReport ADD MobileConvertBackRate DOUBLE NOT NULL DEFAULT 0 ";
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
