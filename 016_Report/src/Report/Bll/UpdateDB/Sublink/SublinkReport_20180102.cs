using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB.Sublink
{
    /// <summary>
    /// Adds SourceDesktop and SourceMobile to the link table. Both are non-null with default 0, so
    /// existing rows stay valid.
    /// </summary>
    public class SublinkReport_20180102 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {

            try
            {
                List<String> list = new List<String>();
                // Both statements run in the caller's single transaction and fail together.
                var sql = @"ALTER TABLE Sublink ADD SourceDesktop INT NOT NULL DEFAULT 0 ";
                var sql2 = @"ALTER TABLE Sublink ADD SourceMobile INT NOT NULL DEFAULT 0 ";
                list.Add(sql);
                list.Add(sql2);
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
