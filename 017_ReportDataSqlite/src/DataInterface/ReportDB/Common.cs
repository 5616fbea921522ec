using Report.DataInterface.Basic;
using Report.Model;
using Report.Model.ReportDB;

namespace Report.DataInterface.ReportDB.Common
{
    public interface IReportDay : ITable<MReportDay> { }
    public interface IDBVersion : ITable<MDBVersion> { }
}
