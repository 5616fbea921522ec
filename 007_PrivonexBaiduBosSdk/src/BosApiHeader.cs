/*
 * Carries the credentials and bucket location for BOS requests. ParentService builds session
 * credentials from the access key, secret and session token, and BosFileService takes the bucket
 * name and key from here when uploading. BosFileService's constructor rejects the header if any of
 * its five strings is null or empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace Privonex.BaiduBosSdk
{
    public class BosApiHeader
    {
        private string _akId;
        private string _sak;
        private string _st;
        private string _bn;
        private string _bk;
        private DateTime _epd;
        /// <summary>
        /// Passed with SecretAccessKey and SessionToken to DefaultBceSessionCredentials each time a
        /// client is built.
        /// </summary>
        public string AccessKeyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _akId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _akId = value; }
        }
        public string SecretAccessKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sak; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sak = value; }
        }
        public string SessionToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _st; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _st = value; }
        }
        public string BucketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bn = value; }
        }
        /// <summary>
        /// Used as a folder-like prefix for uploads: an object is stored under BucketKey + "/" + a
        /// generated id.
        /// </summary>
        public string BucketKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bk; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bk = value; }
        }
        public DateTime ExpirationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _epd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _epd = value; }
        }
        /// <summary>
        /// Every string starts as empty rather than null, so a fresh header still fails
        /// BosFileService's checks until each value is set; ExpirationTime starts at the current
        /// local time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BosApiHeader()
        {
            this.AccessKeyId = string.Empty;
            this.SecretAccessKey = string.Empty;
            this.SessionToken = string.Empty;
            this.BucketName = string.Empty;
            this.BucketKey = string.Empty;
            this.ExpirationTime = DateTime.Now;
        }
    }
}
