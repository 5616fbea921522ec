using Report.Bll.Log;
using Report.Bll.UpdateDB;
using Report.Model.Common;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;

namespace QuerywordPairPatch
{
    /// <summary>
    /// Search term step keyed at 0.0.0.36. Its two statements are fetched from StringLookup and run
    /// in order in the caller's transaction.
    /// </summary>
    internal class PairPatchCommand : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<String> list = new List<String>();
                var sql = StringResources.StringLookup.cpw2TH6x76(2538);
                var sql2 = StringResources.StringLookup.cpw2TH6x76(876);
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
