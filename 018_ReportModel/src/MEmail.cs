/*
 * Holds the settings and content of one outgoing email: sender account, host and port, SSL and
 * HTML flags, subject, body, recipient lists and attachment strings. Copy produces an independent
 * duplicate of these.
 */
namespace Report.Model
{
    using System.Collections.Generic;

    public class MEmail
    {

        public string Boday { get; set; }
        public List<string> Attachments = new List<string>();
        public List<string> CCMails = new List<string>();
        public List<string> BCMails = new List<string>();
        public bool IsBodyHtml { get; set; }
        public bool IsEnableSsl { get; set; }
        public string SendEmailAddr { get; set; }
        public string SendEmailPassword { get; set; }
        public string SendHost { get; set; }
        public string SendManTitle { get; set; }
        public int SendPort { get; set; }
        public string Subject { get; set; }
        public List<string> ToMails = new List<string>();


        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public MEmail Copy()
        {

            MEmail model = new MEmail();

            model.SendEmailAddr = SendEmailAddr;
            model.SendEmailPassword = SendEmailPassword;
            model.SendManTitle = SendManTitle;

            // Recipients go into the copy's own new lists, so later changes to either object's
            // lists do not affect the other. Attachments is not copied and starts empty in the
            // copy.
            model.ToMails.AddRange(ToMails);
            model.CCMails.AddRange(CCMails);
            model.BCMails.AddRange(BCMails);

            model.SendHost = SendHost;
            model.Subject = Subject;
            model.Boday = Boday;
            model.IsBodyHtml = IsBodyHtml;
            model.SendPort = SendPort;
            model.IsEnableSsl = IsEnableSsl;

            return model;
        }

    }
}
