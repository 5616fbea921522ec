/*
 * Wraps a city report row with text ready for display. CopyNew fills the inherited report fields
 * from an MCityReport. SetData then turns the raw RCpc and RCtr numbers into formatted strings,
 * and the selection flag is cleared. CopyDate instead copies another VCity field by field, taking
 * its formatted strings as they are rather than recomputing them. Every property setter stores its
 * value and then calls NotifyPropertyChanged with its own name, so bound views see each change.
 */
using System;

namespace Report.Model.ReportDB
{
    public class VCity : MCityReport
    {
        private string vProvinceName;
        private string vAccountName;
        private string vDateRange;
        private bool proSelected;
        private string vRCtr;
        private string vRCpc;

        public string VProvinceName
        {
            get { return vProvinceName; }
            set
            {
                vProvinceName = value;
                NotifyPropertyChanged(nameof(VProvinceName));
            }
        }

        public string VAccountName
        {
            get { return vAccountName; }
            set
            {
                vAccountName = value;
                NotifyPropertyChanged(nameof(VAccountName));
            }
        }

        public string VDateRange
        {
            get { return vDateRange; }
            set
            {
                vDateRange = value;
                NotifyPropertyChanged(nameof(VDateRange));
            }
        }

        public bool ProSelected
        {
            get { return proSelected; }
            set
            {
                proSelected = value;
                NotifyPropertyChanged(nameof(ProSelected));
            }
        }

        public string VRCtr
        {
            get { return vRCtr; }
            set
            {
                vRCtr = value;
                NotifyPropertyChanged(nameof(VRCtr));
            }
        }

        public string VRCpc
        {
            get { return vRCpc; }
            set
            {
                vRCpc = value;
                NotifyPropertyChanged(nameof(VRCpc));
            }
        }

        /// <summary>
        /// Reads RCpc and RCtr, so it must run after those are filled. Any exception is logged, and
        /// strings set before the failure stay in place.
        /// </summary>
        private void SetData()
        {
            try
            {
                VRCpc = this.RCpc.ToString("0.00");

                if (RCtr == 0)
                {
                    VRCtr = "0/10000";
                }
                else
                {
                    // Divides RCtr by CtrMultiples and multiplies by 100 to get a percentage. Any
                    // nonzero result below 0.01, negative values included, is shown as "0.01 %-".
                    var ctr = (double)this.RCtr / (double)Pro.Common.MyTools.CtrMultiples * 100;

                    if (ctr < 0.01)
                    {
                        VRCtr = "0.01 %-";
                    }
                    else
                    {
                        // Rounds to two decimals by formatting and parsing back, then caps at 100.
                        // For example, 5.236 is shown as "5.24 %" and 130 as "100 %".
                        ctr = Pro.Common.MyConvert.ToDouble(ctr.ToString("0.00"));
                        if (ctr > 100)
                        {
                            ctr = 100;
                        }

                        VRCtr = ctr.ToString() + " %";
                    }
                }
            }
            catch (Exception ex)
            {
                global::Report.Model.Log.MyLog.Log.Print.Error(ex);
            }
        }

        public void CopyNew(MCityReport model)
        {
            if (model == null) return;

            this.Copy(model);
            
            // Must follow Copy because SetData reads the RCpc and RCtr just copied. ProSelected is
            // then reset so a freshly loaded row starts unselected.
            SetData();

            this.ProSelected = false;
        }

        public void CopyDate(VCity model)
        {
            if (model == null) return;

            // Also copies the display strings and the selection flag, so the target mirrors the
            // source without calling SetData.
            this.ID = model.ID;
            this.CityID = model.CityID;
            this.CityName = model.CityName;
            this.ProvinceName = model.ProvinceName;

            this.PlanID = model.PlanID;
            this.PlanName = model.PlanName;

            this.GroupID = model.GroupID;
            this.GroupName = model.GroupName;

            this.RDate = model.RDate;
            this.RType = model.RType;

            this.RCost = model.RCost;
            this.RImpression = model.RImpression;
            this.RClick = model.RClick;
            this.RCtr = model.RCtr;
            this.RCpc = model.RCpc;

            this.VAccountName = model.VAccountName;

            this.VDateRange = model.VDateRange;
            this.VRCpc = model.VRCpc;
            this.VRCtr = model.VRCtr;
            this.VProvinceName = model.VProvinceName;
            this.ProSelected = model.ProSelected;
        }
    }
}
