using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Report.DataInterface.Basic;
using Report.Model;
using Report.Model.MReportClient;

namespace Report.DataInterface.ReportDB.Local
{
    public interface IReportAccount : ITable<MReportAccount> { }
    public interface IReportTask : ITable<MReportTask> { }
    public interface IReportFile : ITable<MReportFile>
    {
        /// <summary>
        /// 报告文件查询: the files of a device type and report type whose dates fall in the range.
        /// </summary>
        DbCommand GetSelectFullCommand(DbConnection aConn, DeviceType aDeviceType, ReportCatagory aReportType, DateTime aStartDate, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups);
    }
}
