/*
 * Returns one data-only update for customization_invalidate that fills in source_type on rows
 * where it is empty. It changes no schema.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Invalidate
{
    /// <summary>
    /// 补全无效来源字段
    /// </summary>
    public class InvalidateReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                // Rows that already hold a non-empty source_type are left alone. After one run,
                // running it again changes nothing, because no empty values remain.
                string sql1 = @"update customization_invalidate  set source_type='2' where source_type=''";

                aList.Add(sql1);

                return aList;
            }
            catch (System.Exception ex)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
