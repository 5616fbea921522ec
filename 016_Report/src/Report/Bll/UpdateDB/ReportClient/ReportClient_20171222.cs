using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.ReportClient
{
    /// <summary>
    /// 升级官网接口的客户端数据表
    /// 更改内容：客户端报表增加AccountId
    /// </summary>
    public class ReportClient_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE ReportClient ADD AccountId BIGINT NOT NULL DEFAULT 0 ";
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
