// Stand-in for Privonex.MainSDK.Common.ConvertResult<T> (turns a main SDK V2 result into the
// first version's shape: ok becomes Success; any other status keeps its code and text as the one
// failure of the header).
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.Common
{
    public static class ConvertResult<T>
    {
        public static Result<T> ConvertToV1(Privonex.MainSDK.V2.Result<T> r)
        {
            var v1 = new Result<T>();
            if (r == null)
            {
                v1.Status = EResutStatus.Error;
                return v1;
            }
            v1.Body = r.body;
            switch (r.status)
            {
                case ResutStatus.ok:
                    v1.Status = EResutStatus.Success;
                    break;
                case ResutStatus.network:
                    v1.Status = EResutStatus.API;
                    break;
                case ResutStatus.localHandlerError:
                    v1.Status = EResutStatus.Exception;
                    break;
                default:
                    v1.Status = EResutStatus.Error;
                    break;
            }
            if (r.head != null && v1.Status != EResutStatus.Success)
            {
                v1.Header = new ResutHeader { Falures = new[] { new ResutHeader.ResutFalure { Code = r.head.s, Mess = r.head.des } } };
            }
            return v1;
        }

        public static Result<T> ConvertToV1(Privonex.MainSDK.V2.Result r)
        {
            var typed = new Privonex.MainSDK.V2.Result<T> { status = r == null ? ResutStatus.fail : r.status, head = r?.head };
            return ConvertToV1(typed);
        }
    }
}
