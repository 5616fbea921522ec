/*
 * Declares MPCShortSublinksRpt on top of JW_PCShortSublinksRpt and adds nothing but string
 * constants, so code can refer to these column names without repeating literal text.
 */
namespace Editor.Domain.EditorDB
{
    using System.ComponentModel;

    using Pro.Common;

    using Jw.Common;
    using Privonex.MainSDK.V2;

    using Editor.Domain.Common;
    using Editor.Domain.CommEnum;


    
	public class MPCShortSublinksRpt: JW_PCShortSublinksRpt
	{
        // Column names of JW_PCShortSublinksRpt, as BPCShortSublinksRpt names them
        public const string Key_ID = "ID";
        /// <summary>
        /// These are plain names only; no formatting happens here, unlike the percentage text
        /// MPCShortSublinks builds for its CTR.
        /// </summary>
        public const string Key_Click = "Click";
        public const string Key_Cost = "Cost";
        public const string Key_Impression = "Impression";
        public const string Key_Cpc = "Cpc";
        public const string Key_Ctr = "Ctr";
        public const string Key_ReportDate = "ReportDate";
        public const string Key_DeviceType = "DeviceType";
        public const string Key_LastUpdateTime = "LastUpdateTime";

    }
}
