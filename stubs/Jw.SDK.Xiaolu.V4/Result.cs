// Stand-in for Jw.SDK.Xiaolu.V4.Result, Result<T>, ResultHeader and ResutStatus (what every call
// of the maker's V4 account and tracking SDK returns: a status, a header with the server's code
// and text, and the data). The callers name the statuses in two spellings; each pair is one value.
namespace Jw.SDK.Xiaolu.V4
{
    public enum ResutStatus
    {
        None = 0,
        Successd = 1,
        成功 = Successd,
        Failed = 2,
        失败 = Failed,
    }

    public class ResultHeader
    {
        /// <summary>The server's code.</summary>
        public int Code { get; set; }

        /// <summary>The server's text.</summary>
        public string Msg { get; set; }

        /// <summary>The operation the server asks the program to take next (0: none).</summary>
        public int Opr { get; set; }
    }

    public class Result
    {
        public ResutStatus Status { get; set; }

        public ResultHeader Header { get; set; }

        /// <summary>The server's code of a failed call (0 when there is no header).</summary>
        public int GetErroCode()
        {
            return Header == null ? 0 : Header.Code;
        }

        /// <summary>The server's text of a failed call ("" when there is no header).</summary>
        public string GetFirstErroMsg()
        {
            return Header == null ? "" : Header.Msg ?? "";
        }

        internal static T Fail<T>(int code, string msg) where T : Result, new()
        {
            return new T { Status = ResutStatus.Failed, Header = new ResultHeader { Code = code, Msg = msg } };
        }

        internal static T Ok<T>() where T : Result, new()
        {
            return new T { Status = ResutStatus.Successd, Header = new ResultHeader() };
        }
    }

    public class Result<T> : Result
    {
        public T Data { get; set; }
    }
}
