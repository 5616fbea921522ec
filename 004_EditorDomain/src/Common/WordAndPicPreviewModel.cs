/*
 * Holds a text-and-image preview: a title, an image, three description lines and display, visit
 * and phone links, all empty until SetDefaultValue fills most with placeholders.
 */
namespace Editor.Domain.Common
{
     public partial class WordAndPicPreviewModel
    {
        public string Title = "";
        public string ImageUrl = "";
        public string Desc1 = "";
        public string Desc2 = "";
        public string Desc3 = "";
        public string ShowUrl = "";
        public string VisUrl = "";
        public string PhoneLink = "";
        /// <summary>
        /// Each Desc line gets its own placeholder text, both URLs share one link placeholder, and
        /// ImageUrl and PhoneLink keep their values.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = EMPTYPIC_TIP;
            Desc1 = EMPTYPIC_TIP_CONTINUE;
            Desc2 = EMPTYPIC_TIP_SECORD_CONTINUE;
            Desc3 = EMPTYPIC_TIP_THIRD_CONTINUE;
            ShowUrl = EMPTY_REPLACERLINK;
            VisUrl = EMPTY_REPLACERLINK;
        }
    }
}
