using Report.Bll.Log;
using Report.Bll.UpdateDB;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace QuerywordTriplePatch
{
    /// <summary>
    /// Latest search term step, keyed at 0.0.0.54. Its three statements are fetched from
    /// StringLookup and run in list order. If any one fails, the whole upgrade for that database
    /// rolls back.
    /// </summary>
    internal class TriplePatchCommand : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<String> list = new List<String>();
                var sql = StringResources.StringLookup.cpw2TH6x76(1152);
                var sql2 = StringResources.StringLookup.cpw2TH6x76(1984);
                var sql3 = StringResources.StringLookup.cpw2TH6x76(2122);
                list.Add(sql);
                list.Add(sql2);
                list.Add(sql3);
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
