/*
 * Holds the text for a short navigation preview: a title with its URL and description, four tag
 * names, sixteen link-text fields, sixteen link-URL fields and a bottom URL. All fields are public
 * and start as null. SetDefaultValue turns every one of them into an empty string, so call it
 * before reading fields that may not have been filled.
 */
namespace Editor.Domain.Common
{
    public class ShortNavigationPreviewModel
    {
        public string Title;
        public string TitleURl;
        public string TitleDesc;
        public string TagName1;
        public string TagName2;
        public string TagName3;
        public string TagName4;
        //导航
        public string LinkWords1;
        public string LinkWords2;
        public string LinkWords3;
        public string LinkWords4;
        public string LinkWords5;
        public string LinkWords6;
        public string LinkWords7;
        public string LinkWords8;
        public string LinkWords9;
        public string LinkWords10;
        public string LinkWords11;
        public string LinkWords12;
        public string LinkWords13;
        public string LinkWords14;
        public string LinkWords15;
        public string LinkWords16;
        /// <summary>
        /// The URL fields use the same numbering, 1 to 16, as the text fields above.
        /// </summary>
        public string LinkUrl1;
        public string LinkUrl2;
        public string LinkUrl3;
        public string LinkUrl4;
        public string LinkUrl5;
        public string LinkUrl6;
        public string LinkUrl7;
        public string LinkUrl8;
        public string LinkUrl9;
        public string LinkUrl10;
        public string LinkUrl11;
        public string LinkUrl12;
        public string LinkUrl13;
        public string LinkUrl14;
        public string LinkUrl15;
        public string LinkUrl16;

        public string bottomUrl;

        /// <summary>
        /// Overwrites all forty fields, so calling it on a filled model clears any values already
        /// set. It sets empty strings, not null.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Title = "";
            this.TitleURl = "";
            this.TitleDesc = "";

            this.TagName1 = "";
            this.TagName2 = "";
            this.TagName3 = "";
            this.TagName4 = "";

            //导航
            this.LinkWords1 = "";
            this.LinkWords2 = "";
            this.LinkWords3 = "";
            this.LinkWords4 = "";
            this.LinkWords5 = "";
            this.LinkWords6 = "";
            this.LinkWords7 = "";
            this.LinkWords8 = "";
            this.LinkWords9 = "";
            this.LinkWords10 = "";
            this.LinkWords11 = "";
            this.LinkWords12 = "";
            this.LinkWords13 = "";
            this.LinkWords14 = "";
            this.LinkWords15 = "";
            this.LinkWords16 = "";
            this.LinkUrl1 = "";
            this.LinkUrl2 = "";
            this.LinkUrl3 = "";
            this.LinkUrl4 = "";
            this.LinkUrl5 = "";
            this.LinkUrl6 = "";
            this.LinkUrl7 = "";
            this.LinkUrl8 = "";
            this.LinkUrl9 = "";
            this.LinkUrl10 = "";
            this.LinkUrl11 = "";
            this.LinkUrl12 = "";
            this.LinkUrl13 = "";
            this.LinkUrl14 = "";
            this.LinkUrl15 = "";
            this.LinkUrl16 = "";

            // This is reset together with the rest, so no field is left null after this method
            // runs.
            this.bottomUrl = "";
        }
    }
}
