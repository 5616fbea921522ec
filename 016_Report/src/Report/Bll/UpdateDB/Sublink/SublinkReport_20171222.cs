using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Sublink
{
    /// <summary>
    /// Adds AccountId to the link table. Existing rows receive 0 because the column is declared
    /// non-null with default 0.
    /// </summary>
    public class SublinkReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                var sql = @"ALTER TABLE Sublink ADD AccountId BIGINT NOT NULL DEFAULT 0 ";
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
