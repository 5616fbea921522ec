/*
 * Describes one uploaded object. PutObject fills it from the generated object id, the local
 * FileInfo, the header's bucket values and the configured endpoint.
 */
using System;
using System.Runtime.CompilerServices;

namespace Privonex.BaiduBosSdk.Model
{
    public class PutObjectRsp
    {
        /// <summary>
        /// The generated object name, 32 hex characters plus the extension; it is not the local
        /// file name.
        /// </summary>
        private string _fId;
        private string _fn;
        /// <summary>
        /// Taken from FileInfo.Extension, so it keeps its leading dot, for example ".pdf".
        /// </summary>
        private string _ft;
        /// <summary>
        /// The size in bytes of the local file, read after the upload.
        /// </summary>
        private Int64 _fl;
        /// <summary>
        /// CreationDate and LastModified are the local file's times from FileInfo, in local time,
        /// not the times the object was stored.
        /// </summary>
        private DateTime _fcd;
        private DateTime _fud;
        /// <summary>
        /// The service endpoint the client used, not a link to the object; GetObjectEndpoint
        /// produces a presigned URL.
        /// </summary>
        private string _ep;
        private string _bn;
        /// <summary>
        /// The prefix the object was stored under; the full object key is BucketKey + "/" + FileId.
        /// </summary>
        private string _bk;
        public string FileId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fId = value; }
        }
        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fn = value; }
        }
        public string FileExtension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ft = value; }
        }
        public Int64 FileLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fl = value; }
        }
        public DateTime CreationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fcd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fcd = value; }
        }
        public DateTime LastModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fud; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fud = value; }
        }

        public string EndPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ep; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ep = value; }
        }
        public string BucketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bn = value; }
        }
        public string BucketKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bk; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bk = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PutObjectRsp()
        {
        }
    }
}
