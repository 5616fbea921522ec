/*
 * Holds one email's contents as public fields, filled in by callers: the ToMails, CCMails and
 * BCMails string lists, a title, a body and an attachment list.
 */
using System.Collections.Generic;

namespace Report.Bll.BCommons
{
    public class EmailInboxModel
    {
        public EmailInboxModel()
        {
            // Each list and string starts empty rather than null, so callers can add to or read
            // them without null checks.
            this.Attachments = new List<string>();
            this.BCMails = new List<string>();
            this.CCMails = new List<string>();

            this.EmailBoday = "";
            this.EmailTitle = "";

            this.ToMails = new List<string>();
        }

        public List<string> BCMails;
        public List<string> CCMails;
        public List<string> ToMails;

        public string EmailTitle;
        public string EmailBoday;
        public List<string> Attachments;
    }
}
