/*
 * Uploads local files to BOS and creates presigned URLs for stored objects. Each call gets a new
 * session-token client from ParentService, built from the request header and the endpoint for the
 * service type. Results come back wrapped in BosApiResult: ArgumentNullException maps to
 * SoftFailure, while BceServiceException and any other exception map to Failure. The exception is
 * logged through BaiduBosSdkLog. The constructor checks the header up front.
 */
using BaiduBce;
using BaiduBce.Auth;
using BaiduBce.Services.Bos;
using BaiduBce.Services.Bos.Model;

using Privonex.BaiduBosSdk.Enum;
using Privonex.BaiduBosSdk.Model;
using Privonex.BaiduBosSdk.Util;

using System;

using System.IO;
using System.Runtime.CompilerServices;

namespace Privonex.BaiduBosSdk
{
    public class BosFileService : ParentService
    {
        /// <summary>
        /// The base constructor stores the header with the ReportClient service type before the
        /// checks run. A null or empty string in any of the five fields throws on the first one
        /// found, and a null reqHeader throws NullReferenceException. ExpirationTime is not
        /// checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BosFileService(BosApiHeader reqHeader) : base(reqHeader, EServiceType.ReportClient)
        {
            if(string.IsNullOrEmpty(reqHeader.AccessKeyId))
            {
                throw new Exception("参数reqHeader.akId不能为空");
            }
            if (string.IsNullOrEmpty(reqHeader.SecretAccessKey))
            {
                throw new Exception("参数reqHeader.sak不能为空");
            }
            if (string.IsNullOrEmpty(reqHeader.SessionToken))
            {
                throw new Exception("参数reqHeader.st不能为空");
            }
            if (string.IsNullOrEmpty(reqHeader.BucketName))
            {
                throw new Exception("参数reqHeader.bn不能为空");
            }
            if (string.IsNullOrEmpty(reqHeader.BucketKey))
            {
                throw new Exception("参数reqHeader.bk不能为空");
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BosApiResult<PutObjectRsp> PutObject(FileInfo fileInfo)
        {
            try
            {
                var bucketName = getBucketName();
                var bucketKey = getBucketKey();
                // A GUID with its dashes removed keeps 32 hex characters, and the original
                // extension is added. With bucket key "reports" and file "a.pdf" the key becomes
                // "reports/<32 hex>.pdf", so uploads of files with the same name do not replace
                // each other.
                var bucketObjectId = Guid.NewGuid().ToString().Replace("-", "") + fileInfo.Extension;
                var bucketObjectKey = string.Format("{0}/{1}", bucketKey, bucketObjectId);

                ObjectMetadata objectMetadata = new ObjectMetadata();
                // Replace drops the dot, so ".pdf" gives AuthUtil.ContentTypeText followed by
                // "pdf".
                objectMetadata.ContentType = AuthUtil.ContentTypeText + fileInfo.Extension.Replace(".", "");

                // Exceptions from here, or from building the client, go to the catch blocks below.
                getSessionTokenClient().PutObject(bucketName, bucketObjectKey, fileInfo, objectMetadata);
                // FileId is the generated name, while FileName keeps the local name. EndPoint is
                // the same value the client was configured with.
                var rtBody = new PutObjectRsp
                {
                    BucketKey = bucketKey,
                    BucketName = bucketName,
                    FileId = bucketObjectId,
                    FileName = fileInfo.Name,
                    FileExtension = fileInfo.Extension,
                    FileLength = fileInfo.Length,
                    CreationDate = fileInfo.CreationTime,
                    LastModified = fileInfo.LastWriteTime,
                    EndPoint = getEndPoint()
                };
                BosApiResult<PutObjectRsp> reBody = new BosApiResult<PutObjectRsp>();
                // Both statuses are set because the outer status defaults to Failure and is
                // independent of the header.
                reBody.status = EResultBosStatus.Success;
                reBody.header.SetCode(ResHeaderError.Success);
                reBody.body = rtBody;
                return reBody;
            }
            catch (ArgumentNullException ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("早期出现参数异常", ex);
                BosApiResult<PutObjectRsp> reBody = new BosApiResult<PutObjectRsp>();
                reBody.status = EResultBosStatus.SoftFailure;
                reBody.header.SetCode(ResHeaderError.ArgumentNullException);
                return reBody;
            }
            catch (BceServiceException ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("中途出现Bce异常", ex);
                BosApiResult<PutObjectRsp> reBody = new BosApiResult<PutObjectRsp>();
                reBody.status = EResultBosStatus.Failure;
                reBody.header.SetCode(ResHeaderError.ArgumentNullException);
                return reBody;
            }
            catch (Exception ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("后期出现未知异常", ex);
                BosApiResult<PutObjectRsp> reBody = new BosApiResult<PutObjectRsp>();
                reBody.status = EResultBosStatus.Failure;
                reBody.header.SetCode(ResHeaderError.SystemFailure);
                return reBody;
            }
        }
        /// <summary>
        /// Uses the bucket and key passed in rather than those in the header. For an upload these
        /// are PutObjectRsp.BucketName and PutObjectRsp.BucketKey + "/" + FileId.
        /// expirationInSeconds goes straight to GeneratePresignedUrl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BosApiResult<GetObjectEndpointRsp> GetObjectEndpoint(string _bucketName,string _bucketKey,int expirationInSeconds)
        {
            try
            {
                var uri = getSessionTokenClient().GeneratePresignedUrl(_bucketName, _bucketKey, expirationInSeconds);
                var rtBody = new GetObjectEndpointRsp
                {
                    EndPoint = uri
                };
                BosApiResult<GetObjectEndpointRsp> reBody = new BosApiResult<GetObjectEndpointRsp>();
                reBody.status = EResultBosStatus.Success;
                reBody.header.SetCode(ResHeaderError.Success);
                reBody.body = rtBody;
                return reBody;
            }
            catch (ArgumentNullException ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("早期出现参数异常", ex);
                BosApiResult<GetObjectEndpointRsp> reBody = new BosApiResult<GetObjectEndpointRsp>();
                reBody.status = EResultBosStatus.SoftFailure;
                reBody.header.SetCode(ResHeaderError.ArgumentNullException);
                return reBody;
            }
            catch (BceServiceException ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("中途出现Bce异常", ex);
                BosApiResult<GetObjectEndpointRsp> reBody = new BosApiResult<GetObjectEndpointRsp>();
                reBody.status = EResultBosStatus.Failure;
                reBody.header.SetCode(ResHeaderError.ArgumentNullException);
                return reBody;
            }
            catch (Exception ex)
            {
                BaiduBosSdkLog.BaiduBosSdk.Print.Error("后期出现未知异常", ex);
                BosApiResult<GetObjectEndpointRsp> reBody = new BosApiResult<GetObjectEndpointRsp>();
                reBody.status = EResultBosStatus.Failure;
                reBody.header.SetCode(ResHeaderError.SystemFailure);
                return reBody;
            }
        }
    }
}
