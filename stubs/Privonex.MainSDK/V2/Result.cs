// Stand-in for Privonex.MainSDK.V2.Result and Result<T> (what every main SDK service call returns:
// a status, a header with the server's code and text, and a body).
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2
{
    public class Result
    {
        public ResutStatus status { get; set; }

        public ResultHeader head { get; set; }

        /// <summary>Marks the result failed with the given status, code and text.</summary>
        public void SetError(ResutStatus aStatus, long aCode, string aDes)
        {
            status = aStatus;
            head = new ResultHeader { s = aCode, des = aDes };
        }

        /// <summary>The server's text of a failed result.</summary>
        public string GetFirstErroMsg()
        {
            return head == null ? "" : head.des;
        }
    }

    public class Result<T> : Result
    {
        public T body { get; set; }
    }

    public class ResultHeader
    {
        /// <summary>The server's code.</summary>
        public long s { get; set; }

        /// <summary>The server's text.</summary>
        public string des { get; set; }

        /// <summary>The operation the server asks the program to take next (0: none).</summary>
        public int opr { get; set; }
    }
}
