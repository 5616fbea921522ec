using System;
using System.IO;
using BaiduBce.Services.Bos;
using Privonex.BaiduBosSdk;
using Privonex.BaiduBosSdk.Enum;
using Xunit;

namespace Tests.PrivonexBaiduBosSdk
{
    public class BosFileServiceTests
    {
        private static BosApiHeader Header()
        {
            return new BosApiHeader { AccessKeyId = "ak", SecretAccessKey = "sk", SessionToken = "st", BucketName = "reports", BucketKey = "daily" };
        }

        [Fact]
        public void AnUploadedFileIsStoredUnderTheBucketKeyAndCanBeAddressed()
        {
            BosClient.LocalStoreFolder = Path.Combine(Path.GetTempPath(), "suite-bos-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, "plan,cost\nA,1.5\n");
            var service = new BosFileService(Header());

            var result = service.PutObject(new FileInfo(file));

            Assert.Equal(EResultBosStatus.Success, result.status);
            Assert.EndsWith(".csv", result.body.FileId);
            Assert.Equal("daily", result.body.BucketKey);
            string stored = Path.Combine(BosClient.LocalStoreFolder, "reports", "daily", result.body.FileId);
            Assert.Equal("plan,cost\nA,1.5\n", File.ReadAllText(stored));
            Assert.Equal("application/csv", File.ReadAllText(stored + ".content-type"));

            var endpoint = service.GetObjectEndpoint("reports", "daily/" + result.body.FileId, 3600);
            Assert.Equal(EResultBosStatus.Success, endpoint.status);
            Assert.Equal(stored, endpoint.body.EndPoint.LocalPath);
        }

        [Fact]
        public void AMissingHeaderValueIsRefusedAndAFailedCallReportsItsCode()
        {
            var header = Header();
            header.SessionToken = "";
            Assert.Throws<Exception>(() => new BosFileService(header));

            var missing = new BosFileService(Header()).PutObject(new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            Assert.Equal(EResultBosStatus.Failure, missing.status);
            Assert.Equal((long)ResHeaderError.SystemFailure, missing.header.failures[0].code);
            Assert.Equal("system error", missing.header.desc);
        }
    }
}
