using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The list with report figures by UUIDs that the grid load of BSeniorGoodsCardSubChain.5 calls; the
    /// first commit's stands in BSeniorGoodsCardSubChain.6, which is written for columns the model lacks
    /// (CN_ModifiedTags, CN_PPause, EModifiedStatus, ...) and stays out. When that piece comes in, this
    /// one goes. Rows as .5's GetListUnion reads them, with the report columns of the full select.
    /// </summary>
    public partial class BSeniorGoodsCardSubChain
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSubChain> result = new List<MSeniorGoodsCardSubChain>();
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }
                List<SqlWhere> wheres = new List<SqlWhere> { iDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorGoodsCardSubChain.UUID), aUUIDs) };
                DBHelper dbh = new DBHelper(aKey);
                using (DbCommand cmd = iDal.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, wheres, null, null, aColumns))
                using (DbDataReader dr = iDal.ExecuteReader(cmd))
                {
                    while (dr != null && dr.Read())
                    {
                        MSeniorGoodsCardSubChain model = new MSeniorGoodsCardSubChain();
                        ReaderToModel(dr, model, aColumns);
                        object value = dr["PName"];
                        if (value != DBNull.Value) model.PName = value.ToString();
                        value = dr["PPause"];
                        if (value != DBNull.Value) model.PPause = (EPause)MyConvert.ToShort(value);
                        value = dr["GName"];
                        if (value != DBNull.Value) model.GName = value.ToString();
                        value = dr["GPause"];
                        if (value != DBNull.Value) model.GPause = (EPause)MyConvert.ToShort(value);
                        value = dr["PPlanOnlineStatus"];
                        if (value != DBNull.Value) model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value);
                        value = dr["GGroupOnlineStatus"];
                        if (value != DBNull.Value) model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(value);
                        value = dr["RCtr"];
                        if (value != DBNull.Value) model.RCtr = MyConvert.ToDouble(value);
                        value = dr["RImpression"];
                        if (value != DBNull.Value) model.RImpression = MyConvert.ToLong(value);
                        value = dr["RClick"];
                        if (value != DBNull.Value) model.RClick = MyConvert.ToLong(value);
                        value = dr["RCpc"];
                        if (value != DBNull.Value) model.RCpc = MyConvert.ToDouble(value);
                        value = dr["RCost"];
                        if (value != DBNull.Value) model.RCost = MyConvert.ToDouble(value);
                        model.SetViewValue();
                        result.Add(model);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
