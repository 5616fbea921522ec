// Stand-in for Privonex.MainSDK.V2.MyModels.State.QueueStatus (asks the maker's billing service
// for the state of an order).
namespace Privonex.MainSDK.V2.MyModels.State
{
    public class QueueStatus
    {
        public string uniqueid { get; set; }
        public string removeid { get; set; }
    }

    /// <summary>The state of an order (no caller reads a member).</summary>
    public class ResQueueStatus
    {
    }
}
