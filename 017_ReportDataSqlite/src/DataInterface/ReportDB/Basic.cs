using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Report.DataInterface.Basic;
using Report.Model.Common;
using Report.Model.MHitline;
using Report.Model.ReportDB;
using Report.Model.ReportDB.Base;

namespace Report.DataInterface.ReportDB.Basic
{
    /// <summary>
    /// 报告表接口: a table that is also read as a report, summed over a date range.
    /// </summary>
    public interface IReportTable<T> : ITable<T>
    {
        /// <summary>
        /// 拼接 rpt 查询语句
        /// </summary>
        DbCommand GetSelectSingleCommand(DbConnection aConn, BaseReportFileFilter fileFilter, List<long> IDs, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns);
    }

    public interface IPlan : IReportTable<MPlan> { }
    public interface IKeyword : IReportTable<MKeyword> { }
    public interface ISublinkRpt : IReportTable<MSublinkRpt> { }
    public interface IFengwuRpt : IReportTable<MFengwuRpt> { }
    public interface IAccountRpt : IReportTable<MAccountRpt> { }
    public interface IGroup : IReportTable<MGroup> { }
    public interface IIdeaRpt : IReportTable<MIdeaRpt> { }
    public interface IAccountRegion : IReportTable<MAccountRegion> { }
    public interface ICityReport : IReportTable<MCityReport> { }
    public interface IInvalidClick : IReportTable<MInvalidClick> { }
    public interface ISingleQueryword : IReportTable<MSingleQueryword> { }
    public interface IQueryword : ITable<MQueryword> { }
    public interface ITemplate : IReportTable<MTemplate> { }
    public interface IQuality : ITable<MQuality> { }
    public interface IPlanHitline : ITable<MPlanHitline> { }
    public interface IAccountHitline : ITable<MAccountHitline> { }
    public interface IPlatformHitline : ITable<MPlatformHitline> { }
}
