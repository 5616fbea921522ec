// Stand-in for Prilarix.Control.IPC.ReqGotoApp (the request to a companion program to switch to a
// product, sent as JSON over the local pipe).
namespace Prilarix.Control.IPC
{
    public class ReqGotoApp
    {
        public int ProductID { get; set; }
    }
}
