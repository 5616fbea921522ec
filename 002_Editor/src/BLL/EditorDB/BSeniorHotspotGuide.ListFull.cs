using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.Bll.Validate.Template;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The list with report figures (by where, by UUIDs) that the grid load of BSeniorHotspotGuide.4 calls; the
    /// first commit's copies stand in BSeniorHotspotGuide.5, which stays out (its checks read columns the hotspot
    /// table lacks). When that piece comes in, this one goes.
    /// </summary>
    public partial class BSeniorHotspotGuide
    {
        public static List<MSeniorHotspotGuide> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                var aList = new List<MSeniorHotspotGuide>();
                //define
                var _DBHelper = new DBHelper(aKey);
                //using
                using (var _Cmd = IDB.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (var _Read = IDB.ExecuteReader(_Cmd))
                    {
                        // When the reader is null the method returns an empty list, not null.
                        if (_Read != null)
                        {
                            while (_Read.Read())
                            {
                                var _Item = new MSeniorHotspotGuide();
                                // ReaderToModel fills the record's own columns. The joined plan
                                // (P), group (G) and report (R) columns are read by name below. A
                                // DBNull value leaves the model default in place.
                                ReaderToModel(_Read, _Item, aColumns);
                                //复杂类型赋值
                                object vObj = null;
                                vObj = _Read["PName"];
                                if (vObj != DBNull.Value) { _Item.PName = vObj.ToString(); }
                                vObj = _Read["PPause"];
                                // Pause and online-status values are read as short and then cast
                                // to the enum. A stored number with no enum member still casts,
                                // without an error.
                                if (vObj != DBNull.Value) { _Item.PPause = (EPause)MyConvert.ToShort(vObj); }
                                vObj = _Read["GName"];
                                if (vObj != DBNull.Value) { _Item.GName = vObj.ToString(); }
                                vObj = _Read["GPause"];
                                if (vObj != DBNull.Value) { _Item.GPause = (EPause)MyConvert.ToShort(vObj); }
                                vObj = _Read["PPlanOnlineStatus"];
                                if (vObj != DBNull.Value) { _Item.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(vObj); }
                                vObj = _Read["GGroupOnlineStatus"];
                                if (vObj != DBNull.Value) { _Item.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(vObj); }
                                vObj = _Read["RCtr"];
                                if (vObj != DBNull.Value) { _Item.RCtr = MyConvert.ToDouble(vObj); }
                                vObj = _Read["RImpression"];
                                // The direct cast needs the provider to return Int64. SQLite
                                // integer columns come back as Int64. Any other type throws, and
                                // the whole call then returns null.
                                if (vObj != DBNull.Value) { _Item.RImpression = (long)vObj; }
                                vObj = _Read["RClick"];
                                if (vObj != DBNull.Value) { _Item.RClick = (long)vObj; }
                                vObj = _Read["RCpc"];
                                if (vObj != DBNull.Value) { _Item.RCpc = MyConvert.ToDouble(vObj); }
                                vObj = _Read["RCost"];
                                if (vObj != DBNull.Value) { _Item.RCost = MyConvert.ToDouble(vObj); }
                                // View values are derived from the fields above, so this call must
                                // come after every assignment.
                                _Item.SetViewValue();
                                aList.Add(_Item);
                            }
                        }
                    }
                }
                //return
                return aList;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and null is returned. Callers must tell null
                // (failure) apart from an empty list (no rows).
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据多个UUID查询
        /// </summary>
        /// <param name="aKey">数据库路径</param>
        /// <param name="aUUIDs">UUID集合</param>
        /// <param name="aRecordReportFilter">查询报表时段</param>
        /// <param name="aColumns">返回列,为null时返回全部</param>
        public static List<MSeniorHotspotGuide> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty id list gives an empty list rather than null, so null from this
                // method always means an exception was logged.
                if (aUUIDs == null || aUUIDs.Count == 0) { return new List<MSeniorHotspotGuide>(); }
                //define
                var _Wheres = new List<SqlWhere>();
                //where
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _Where = IDB.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aUUIDs[0]);
                    _Wheres.Add(_Where);
                }
                else
                {
                    SqlWhere _Where = IDB.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorHotspotGuide.UUID, aUUIDs);
                    _Wheres.Add(_Where);
                }
                //取值
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
