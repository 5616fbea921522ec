/*
 * Base for BOS services. It holds the request header and a service type, builds a BOS client from
 * the header's session credentials, and chooses the endpoint from the service type.
 */
using BaiduBce;
using BaiduBce.Services.Bos;
using BaiduBce.Auth;
using BaiduBce.Services.Bos.Model;

using Privonex.BaiduBosSdk.Util;
using Privonex.BaiduBosSdk.Model;
using Privonex.BaiduBosSdk.Enum;

using System;
using System.Runtime.CompilerServices;

namespace Privonex.BaiduBosSdk
{
    public class ParentService
    {
        internal BosApiHeader requestHeader;
        internal EServiceType serviceType;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ParentService(BosApiHeader reqHeader, EServiceType servicetype)
        {
            this.requestHeader = reqHeader;
            this.serviceType = servicetype;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BosClient getSessionTokenClient()
        {
            // A new client is built on every call and reads the header at that moment, so later
            // changes to the header apply to the next call.
            BceCredentials c = new DefaultBceSessionCredentials(requestHeader.AccessKeyId, requestHeader.SecretAccessKey, requestHeader.SessionToken);
            BosClient sessionTokenClient = new BosClient(
                        new BceClientConfiguration
                        {
                            Credentials = c,
                            Endpoint = getEndPoint(),
                            Region = AuthUtil.REGION_BJ
                        }
                    );
            return sessionTokenClient;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string getBucketName()
        {
            return requestHeader.BucketName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string getBucketKey()
        {
            return requestHeader.BucketKey;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string getEndPoint()
        {
            // Only ReportClient has an endpoint; any other value throws, and PutObject reports
            // that as SystemFailure.
            switch (serviceType)
            {
                case EServiceType.ReportClient:
                    return AuthUtil.TEST_SERVER;
                default:
                    throw new Exception("请配置BosApiHeader.servicetype值，“无效的值：" + serviceType);
            }
        }
    }
}
