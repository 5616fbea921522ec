// Stand-in for the Baidu object storage client (BaiduBce.Services.Bos.BosClient). There is no
// storage server here: objects are kept as files under LocalStoreFolder/<bucket>/<key>.
using System;
using System.IO;
using BaiduBce.Auth;
using BaiduBce.Services.Bos.Model;

namespace BaiduBce.Services.Bos
{
    public class BosClient
    {
        /// <summary>The folder that stands for the storage service (a setting).</summary>
        public static string LocalStoreFolder = Path.Combine(AppContext.BaseDirectory, "bos-store");

        private readonly BceClientConfiguration config;

        public BosClient(BceClientConfiguration config)
        {
            this.config = config;
        }

        public void PutObject(string bucketName, string key, FileInfo file, ObjectMetadata metadata)
        {
            CheckCredentials();
            string path = ObjectPath(bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            file.CopyTo(path, true);
            File.WriteAllText(path + ".content-type", metadata?.ContentType ?? "");
        }

        public Uri GeneratePresignedUrl(string bucketName, string key, int expirationInSeconds)
        {
            CheckCredentials();
            string path = ObjectPath(bucketName, key);
            if (!File.Exists(path))
            {
                throw new BceServiceException("NoSuchKey: " + bucketName + "/" + key);
            }
            return new Uri(path);
        }

        private void CheckCredentials()
        {
            var session = config?.Credentials as DefaultBceSessionCredentials;
            if (session == null || string.IsNullOrEmpty(session.AccessKeyId) || string.IsNullOrEmpty(session.SecretKey) || string.IsNullOrEmpty(session.SessionToken))
            {
                throw new BceServiceException("InvalidAccessKeyId");
            }
        }

        private static string ObjectPath(string bucketName, string key)
        {
            if (string.IsNullOrEmpty(bucketName)) throw new ArgumentNullException(nameof(bucketName));
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key));
            return Path.Combine(LocalStoreFolder, bucketName, key.Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
