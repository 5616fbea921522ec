using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.ReportClient
{
    /// <summary>
    /// Adds SourceDesktop to the client table. It is non-null, and existing rows read 0.
    /// </summary>
    public class ReportClient_20180102 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE ReportClient ADD SourceDesktop INT NOT NULL DEFAULT 0 ";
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
