// Stand-in for Privonex.MQSDK.Model.Response.Res_Task_Info (a task that the maker's message
// service hands to a program: its id, its kind, and its payload as JSON).
namespace Privonex.MQSDK.Model.Response
{
    public class Res_Task_Info
    {
        public string id { get; set; }

        public int type { get; set; }

        public object extension { get; set; }
    }
}
