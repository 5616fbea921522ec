/*
 * Extends the inherited JW_SeniorIos record with report figures, related names, pause and online
 * states, and a set of display properties that raise NotifyPropertyChanged when assigned. The raw
 * values are plain auto-properties, and their display text is filled only when SetViewValue runs.
 * SetViewValue calls SetView_Rpt, SetView_Union and SetView_ImageCell in turn, then formats the
 * inherited status, update time, pause and ID. Copy takes another instance's base data, report
 * figures and union fields, then rebuilds the display values from them. Every method logs its own
 * exceptions instead of throwing, so a failure leaves the earlier display values in place.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace Editor.Domain.EditorDB
{
    public class MSeniorIos : Editor.Domain.EditorDB.JW_SeniorIos
    {
		/// <summary>
		/// The raw report figures below are auto-properties with no change notification. Assigning
		/// one does not update its VR display string until SetViewValue or SetView_Rpt runs.
		/// </summary>
		public long  RClick{get; set;}

		public double  RCost{get; set;}

		public long  RImpression{get; set;}

		public double  RCpc{get; set;}

		public double  RCtr{get; set;}



        private string vrClick;
        /// <summary>
        /// Each VR property holds the formatted text for the matching R figure and notifies on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public string VRClick
        {
            get { return this.vrClick; }
            set
            {
                this.vrClick = value;
                this.NotifyPropertyChanged(nameof(VRClick));
            }
        }

        private string vrCost;
        public string VRCost
        {
            get { return this.vrCost; }
            set
            {
                this.vrCost = value;
                this.NotifyPropertyChanged(nameof(VRCost));
            }
        }

        private string vrImpression;
        public string VRImpression
        {
            get { return this.vrImpression; }
            set
            {
                this.vrImpression = value;
                this.NotifyPropertyChanged(nameof(VRImpression));
            }
        }

        private string vrCpc;
        public string VRCpc
        {
            get { return this.vrCpc; }
            set
            {
                this.vrCpc = value;
                this.NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        private string vrCtr;
        public string VRCtr
        {
            get { return this.vrCtr; }
            set
            {
                this.vrCtr = value;
                this.NotifyPropertyChanged(nameof(VRCtr));
            }
        }



        /// <summary>
        /// Converts the five report figures to display strings. Click and impression counts use the
        /// default integer format. Cost and CPC use "0.00", so a cost of 3.456 shows as 3.46, with
        /// the decimal separator taken from the current culture.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetView_Rpt()
        {
            try
            {
                this.VRClick = this.RClick.ToString();
                this.VRCost = this.RCost.ToString("0.00");
                this.VRImpression = this.RImpression.ToString();
                this.VRCpc = this.RCpc.ToString("0.00");


                // A CTR of exactly zero skips the division and shows "0.00%". Non-zero values
                // follow the other branch, which prints without fixed trailing zeros, so the two
                // paths can differ in style.
                if (this.RCtr == 0 ) {
                    this.VRCtr = "0.00%";
                }
                else {
                    // The stored CTR is divided by the shared MyTools.CtrMultiples factor and then
                    // multiplied by 100 to get a percentage.
                    double jisuanzhi = this.RCtr / MyTools.CtrMultiples * 100;
                    // Any result below 0.01 shows as "<0.01%", and that includes negative values.
                    // For example, a computed 0.004 gives "<0.01%".
                    if (jisuanzhi < 0.01)
                    {
                        this.VRCtr = "<0.01%";
                    }
                    else {
                        // This rounds to two decimals by going through "0.00" text and back. The
                        // final ToString then uses the default format, so a computed 37.5 is
                        // expected to show as "37.5%" and not "37.50%".
                        jisuanzhi = MyConvert.ToDouble(jisuanzhi.ToString("0.00"));
                        // Results above 100 are capped, so a computed 250 shows as "100%".
                        if (jisuanzhi > 100) {
                            jisuanzhi = 100;
                        }
                        this.VRCtr = jisuanzhi.ToString() + "%";
                    }
                }

            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }



        /// <summary>
        /// Copies only the raw report figures from aModel. The VR display strings are left
        /// unchanged until the view is rebuilt. A null aModel does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyRpt(Editor.Domain.EditorDB.MSeniorIos aModel)
        {
            try {
                if ( aModel != null ) {
                    this.RClick = aModel.RClick;
                    this.RCost = aModel.RCost;
                    this.RImpression = aModel.RImpression;
                    this.RCpc = aModel.RCpc;
                    this.RCtr = aModel.RCtr;
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }



		/// <summary>
		/// These raw name, pause and online-status fields feed SetView_Union. CopyUnion copies
		/// them.
		/// </summary>
		public string  GName{get; set;}

		public Editor.Domain.CommEnum.EPause  GPause{get; set;}

		public string  PName{get; set;}

		public Editor.Domain.CommEnum.EPause  PPause{get; set;}

		public Editor.Domain.CommEnum.EOnlineStatus  PPlanOnlineStatus{get; set;}

		public Editor.Domain.CommEnum.EOnlineStatus  GGroupOnlineStatus{get; set;}



        private string vgName;
        public string VGName
        {
            get { return this.vgName; }
            set
            {
                this.vgName = value;
                this.NotifyPropertyChanged(nameof(VGName));
            }
        }
        private string vgPause;
        public string VGPause
        {
            get { return this.vgPause; }
            set
            {
                this.vgPause = value;
                this.NotifyPropertyChanged(nameof(VGPause));
            }
        }
        private string vpName;
        public string VPName
        {
            get { return this.vpName; }
            set
            {
                this.vpName = value;
                this.NotifyPropertyChanged(nameof(VPName));
            }
        }
        private string vpPause;
        public string VPPause
        {
            get { return this.vpPause; }
            set
            {
                this.vpPause = value;
                this.NotifyPropertyChanged(nameof(VPPause));
            }
        }
        private string vpPlanOnlineStatus;
        public string VPPlanOnlineStatus
        {
            get { return this.vpPlanOnlineStatus; }
            set
            {
                this.vpPlanOnlineStatus = value;
                this.NotifyPropertyChanged(nameof(VPPlanOnlineStatus));
            }
        }
        private string vgGroupOnlineStatus;
        public string VGGroupOnlineStatus
        {
            get { return this.vgGroupOnlineStatus; }
            set
            {
                this.vgGroupOnlineStatus = value;
                this.NotifyPropertyChanged(nameof(VGGroupOnlineStatus));
            }
        }


        /// <summary>
        /// This is a two-state flag: 0 when GGroupOnlineStatus is Group_Effective and 1 otherwise.
        /// Both SetView_Union and CopyUnion set it.
        /// </summary>
        private int vgGroupOnlineStatusColor;
        public int VGGroupOnlineStatusColor
        {
            get { return this.vgGroupOnlineStatusColor; }
            set
            {
                this.vgGroupOnlineStatusColor = value;
                this.NotifyPropertyChanged(nameof(VGGroupOnlineStatusColor));
            }
        }



        /// <summary>
        /// Builds the union display text. Names are copied through, and the pause and online-status
        /// enums are turned into text by GetAttachBinderData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetView_Union()
        {
            try
            {
                // A null GName becomes an empty string here, so VGName is never null after this
                // runs. PName below is handled the same way.
                if (string.IsNullOrEmpty(this.GName))
                {
                    this.VGName = string.Empty;
                }
                else
                {
                    this.VGName = this.GName;
                }

                this.VGPause = this.GPause.GetAttachBinderData();
                if (string.IsNullOrEmpty(this.PName))
                {
                    this.VPName = string.Empty;
                }
                else
                {
                    this.VPName = this.PName;
                }

                this.VPPause = this.PPause.GetAttachBinderData();
                this.VPPlanOnlineStatus = this.PPlanOnlineStatus.GetAttachBinderData();
                this.VGGroupOnlineStatus = this.GGroupOnlineStatus.GetAttachBinderData();
                // This uses the same 0/1 rule as CopyUnion, so the colour flag stays consistent
                // whichever method ran last.
                if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective ) {
                    this.VGGroupOnlineStatusColor = 0;
                }
                else {
                    this.VGGroupOnlineStatusColor = 1;
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// Copies the raw union fields and sets VGGroupOnlineStatusColor at once. The other union
        /// display strings wait until SetView_Union runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyUnion(Editor.Domain.EditorDB.MSeniorIos aModel)
        {
            try {
                if ( aModel != null ) {
                    this.GName = aModel.GName;
                    this.GPause = aModel.GPause;
                    this.PName = aModel.PName;
                    this.PPause = aModel.PPause;
                    this.PPlanOnlineStatus = aModel.PPlanOnlineStatus;
                    this.GGroupOnlineStatus = aModel.GGroupOnlineStatus;
                    if (this.GGroupOnlineStatus == EOnlineStatus.Group_Effective)
                    {
                        this.VGGroupOnlineStatusColor = 0;
                    }
                    else
                    {
                        this.VGGroupOnlineStatusColor = 1;
                    }
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }



        /// <summary>
        /// VErrorImage holds the validation messages joined one per line. VTagImage holds the
        /// inherited Tag as an int.
        /// </summary>
        private string vErrorImage;
        public string VErrorImage
        {
            get { return this.vErrorImage; }
            set
            {
                this.vErrorImage = value;
                this.NotifyPropertyChanged(nameof(VErrorImage));
            }
        }

        

        private int vTagImage;
        public int VTagImage
        {
            get { return this.vTagImage; }
            set
            {
                this.vTagImage = value;
                this.NotifyPropertyChanged(nameof(VTagImage));
            }
        }

        

        /// <summary>
        /// Collects error messages from three sources: the JSON list in LocalStatus,
        /// ConflictsStatus and RepeatStatus. Each code is resolved through
        /// ErrorManager.GetValidationResult.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetView_ImageCell()
        {
            try {
                StringBuilder sbError = new StringBuilder(1024);
                // LocalStatus is read as a JSON array of LocalStatusModel. A null result or an
                // empty list adds no messages.
                List<LocalStatusModel> listlocal = JsonHelper.Deserialize<List<LocalStatusModel>>(this.LocalStatus);
                if ( listlocal != null && listlocal.Count > 0 )
                {
                    foreach ( LocalStatusModel cell in listlocal)
                    {
                        string tempValidationResult = ErrorManager.GetValidationResult(cell.ErrorCode).Message;
                        sbError.AppendLine(tempValidationResult);
                    }
                }
                // A status of 0 adds nothing, and any other code adds its message. With one local
                // error and a conflict, the text has two lines, each ending in a line break.
                if (this.ConflictsStatus != 0 )
                {
                    string tempValidationResult = ErrorManager.GetValidationResult(this.ConflictsStatus).Message;
                    sbError.AppendLine(tempValidationResult);
                }
                if (this.RepeatStatus != 0)
                {
                    string tempValidationResult = ErrorManager.GetValidationResult(this.RepeatStatus).Message;
                    sbError.AppendLine(tempValidationResult);
                }
                // With no errors at all, this is an empty string rather than null. If
                // deserialisation throws, this line and the Tag line are skipped and the previous
                // values remain.
                this.VErrorImage = sbError.ToString();
                this.VTagImage = (int) this.Tag;
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        
        

        /// <summary>
        /// Copies the already-formatted image-cell display values, not the inherited fields they
        /// come from. Inside Copy, SetViewValue recomputes both values anyway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyImageCell(Editor.Domain.EditorDB.MSeniorIos aModel)
        {
            try {
                if ( aModel != null ) {
                    this.VErrorImage = aModel.VErrorImage;
                    this.VTagImage = aModel.VTagImage;
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }



        /// <summary>
        /// The selection flag notifies on change. None of the copy or view methods here touch it.
        /// </summary>
        private bool proSelected;
        public bool ProSelected
        {
            get { return this.proSelected; }
            set
            {
                this.proSelected = value;
                this.NotifyPropertyChanged(nameof(ProSelected));
            }
        }

        /// <summary>
        /// Modfs is created lazily. The getter never returns null, because a null list, including
        /// one assigned through the setter, is replaced with a new empty list on the next read. The
        /// setter raises no notification.
        /// </summary>
        private List<ModfColumn> modfs;
        public List<ModfColumn> Modfs
        {
            get
            {
                if (this.modfs == null)
                {
                    this.modfs = new List<ModfColumn>();
                }
                return this.modfs;
            }
            set { this.modfs = value; }
        }

        

        /// <summary>
        /// This colour flag is set by SetViewValue: 0 when OnlineStatus is Template_Effective and 1
        /// otherwise.
        /// </summary>
        private int vOnlineStatusColor;
        public int VOnlineStatusColor
        {
            get { return this.vOnlineStatusColor; }
            set
            {
                this.vOnlineStatusColor = value;
                this.NotifyPropertyChanged(nameof(VOnlineStatusColor));
            }
        }
        private string vLastUpdateTime;
        public string VLastUpdateTime
        {
            get { return this.vLastUpdateTime; }
            set
            {
                this.vLastUpdateTime = value;
                this.NotifyPropertyChanged(nameof(VLastUpdateTime));
            }
        }


        private string vID;
        public string VID
        {
            get { return this.vID; }
            set
            {
                this.vID = value;
                this.NotifyPropertyChanged(nameof(VID));
            }
        }

        private string vOnlineStatus;
        public string VOnlineStatus
        {
            get { return this.vOnlineStatus; }
            set
            {
                this.vOnlineStatus = value;
                this.NotifyPropertyChanged(nameof(VOnlineStatus));
            }
        }

        private string vContent;
        public string VContent
        {
            get { return this.vContent; }
            set
            {
                this.vContent = value;
                this.NotifyPropertyChanged(nameof(VContent));
            }
        }

        private string vPause;
        public string VPause
        {
            get { return this.vPause; }
            set
            {
                this.vPause = value;
                this.NotifyPropertyChanged(nameof(VPause));
            }
        }



        /// <summary>
        /// Rebuilds the display properties from the current raw and inherited values. It should run
        /// after the raw fields are set or copied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetViewValue()
        {
            try
            {
                // Each helper catches its own exceptions. A failure in one helper does not stop
                // the rest of SetViewValue.
                this.SetView_Rpt();
                this.SetView_Union();
                this.SetView_ImageCell();

                if (this.OnlineStatus == EOnlineStatus.Template_Effective)
                {
                    this.VOnlineStatusColor = 0;
                }
                else
                {
                    this.VOnlineStatusColor = 1;
                }

                // The time is formatted with the format string held in
                // DafaultValueConfig.UpdateTimeFormat.
                this.VLastUpdateTime = this.LastUpdateTime.ToString(DafaultValueConfig.UpdateTimeFormat);
                this.VOnlineStatus = this.OnlineStatus.GetAttachBinderData();
                // VContent gets the same text for every instance, because it comes from the fixed
                // EDataType.SeniorIos value and not from any field.
                this.VContent = EDataType.SeniorIos.GetAttachBinderData();
                this.VPause = this.Pause.GetAttachBinderData();

                // An ID of 0 shows a fixed placeholder text. Any other ID shows its number, for
                // example "1024".
                if (this.ID == 0)
                {
                    this.VID = "未同步";
                }
                else
                {
                    this.VID = this.ID.ToString();
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Performs a full copy from aModel. The order matters, because SetViewValue reads
        /// inherited members such as OnlineStatus, ID, Tag and LocalStatus, so base.Copy must run
        /// before the view is rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Copy(Editor.Domain.EditorDB.MSeniorIos aModel)
        {
            try {
                if ( aModel != null ) {
                    // Whatever base.Copy brings over must be in place first. The Copy helpers
                    // below then fill in the members declared in this class.
                    base.Copy(aModel);
                    this.CopyRpt(aModel);
                    this.CopyUnion(aModel);
                    this.CopyImageCell(aModel);
                    // This rebuild overwrites the image-cell values that CopyImageCell just
                    // copied, replacing them with values computed from this instance's own fields.
                    this.SetViewValue();
                }
            }
            catch ( Exception ex )
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Copies only through base.Copy. Report figures, union fields and every display property
        /// stay as they were, and no view rebuild happens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BaseCopy(Editor.Domain.EditorDB.MSeniorIos aModel)
        {
            try
            {
                if (aModel != null)
                {
                    base.Copy(aModel);
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// The constructor leaves every field at its default. Display strings stay null until
        /// SetViewValue runs, and Modfs is created on first read.
        /// </summary>
        public MSeniorIos()
        {
        }
    }
}
