// Stand-in for Privonex.Tracking.model.EProductCode (product codes of the maker's usage tracking
// SDK): the members that the callers name.
namespace Privonex.Tracking.model
{
    public enum EProductCode
    {
        None = 0,
        ReportShenmaClient = 1,
        ReportQH360Client = 2,
    }
}
