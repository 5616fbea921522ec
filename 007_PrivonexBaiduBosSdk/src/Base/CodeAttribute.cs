using System;
using Privonex.BaiduBosSdk.Enum;

namespace Privonex.BaiduBosSdk.Base
{
    /// <summary>
    /// Status, message and position that a ResHeaderError member stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CodeAttribute : Attribute
    {
        public CodeAttribute(PositonEnum positon, EResultBosStatus status, string message)
        {
            Positon = positon;
            Status = status;
            Message = message;
        }

        public PositonEnum Positon { get; private set; }

        public EResultBosStatus Status { get; private set; }

        public string Message { get; private set; }
    }
}
