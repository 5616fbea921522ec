/*
 * Defines the result envelope the BOS service methods return instead of throwing. BosApiResult
 * pairs an outer status with an ApiResHeader and an optional typed body. ApiResHeader.SetCode
 * looks up the CodeAttribute on a ResHeaderError member to fill its own status and message, and
 * records an ApiResFailure for each non-success code. The outer status and the header status are
 * separate fields, so callers set both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Privonex.BaiduBosSdk.Base;
using Privonex.BaiduBosSdk.Enum;
using System.Runtime.CompilerServices;

namespace Privonex.BaiduBosSdk
{
    [Serializable]
    public class BosApiResult<T> where T :class,new()
    {
        /// <summary>
        /// Created in the constructor so callers can call header.SetCode without a null check.
        /// </summary>
        private ApiResHeader apiResHeader;

        /// <summary>
        /// Starts as Failure, so a result nobody marks as succeeded reads as failed; it is not
        /// synced with header.status.
        /// </summary>
        private EResultBosStatus _status;

        /// <summary>
        /// Stays null unless a caller sets body; the failure paths in BosFileService never set it.
        /// </summary>
        private T tk;
        public ApiResHeader header
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return apiResHeader; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { apiResHeader = value; }
        }
        public EResultBosStatus status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _status;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _status = value;
            }
        }
        public T body
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return tk;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tk = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BosApiResult()
        {
            apiResHeader = new ApiResHeader();
            _status = EResultBosStatus.Failure;
        }
    }
    [Serializable]
    public class ResultData<T> where T:class,new()
    {
        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        private List<T> data0;
        public List<T> data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return data0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { data0 = value; }
        }
    }
    /// <summary>
    /// Its status starts as Success, and failures stays null until SetCode records a non-success
    /// code.
    /// </summary>
    [Serializable]
    public class ApiResHeader
    {
        private List<ApiResFailure> failures0;
        private EResultBosStatus status0;
        private string desc0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApiResHeader()
        {
            status = EResultBosStatus.Success;
        }
        public List<ApiResFailure> failures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return failures0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { failures0 = value; }
        }
        public EResultBosStatus status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return status0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { status0 = value; }
        }
        public string desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return desc0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { desc0 = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCode(ResHeaderError code)
        {
            // The attribute attached to the enum member supplies the status, the message and the
            // position recorded below.
            var attribute = MyAttribute.GetAttribute<ResHeaderError, CodeAttribute>(code);
            this.status = attribute.Status;
            this.desc = attribute.Message;
            // Only non-success codes add an entry. Repeated calls add further entries, while
            // status and desc keep the values from the last call.
            if (status != EResultBosStatus.Success)
            {
                if (failures == null)
                {
                    // Created on first use, so a header that only ever saw success codes keeps
                    // failures as null.
                    failures = new List<ApiResFailure>();
                }
                // code holds the enum member's integer value, and position is the text of the
                // attribute's Positon.
                failures.Add(new ApiResFailure
                {
                    code = (int)code,
                    position = attribute.Positon.ToString(),
                    message = attribute.Message,
                });
            }
        }
    }
    [Serializable]
    public class ApiResFailure
    {
        private long code0;
        private string message0;
        private string position0;
        public long code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return code0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { code0 = value; }
        }
        public string message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return message0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { message0 = value; }
        }
        public string position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return position0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { position0 = value; }
        }
        /// <summary>
        /// For code 5, message "x" and position "P" this gives "code:5,message:x,position:P.".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            StringBuilder reStr = new StringBuilder();
            reStr.Append("code:");
            reStr.Append(code).Append(",");
            reStr.Append("message:");
            reStr.Append(message).Append(",");
            reStr.Append("position:");
            reStr.Append(position).Append(".");
            return reStr.ToString();
        }
    }
}
