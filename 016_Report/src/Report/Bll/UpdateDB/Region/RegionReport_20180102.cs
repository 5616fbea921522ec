using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Region
{
    /// <summary>
    /// Adds SourceDesktop to the region table with default 0. Rows written earlier keep 0.
    /// </summary>
    public class RegionReport_20180102 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE RegionReport ADD SourceDesktop INT NOT NULL DEFAULT 0 ";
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
