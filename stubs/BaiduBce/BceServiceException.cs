// Stand-in for the Baidu BCE SDK (BaiduBce): the error the storage service answers with.
using System;

namespace BaiduBce
{
    public class BceServiceException : Exception
    {
        public BceServiceException(string message) : base(message)
        {
        }
    }
}
