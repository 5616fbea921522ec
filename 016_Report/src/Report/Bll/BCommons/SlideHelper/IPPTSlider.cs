/*
 * Contract for writing content into one Open XML slide part, where failure comes back as false
 * plus an error message.
 */
using DocumentFormat.OpenXml.Packaging;
using Report.Model;

namespace Report.Bll.BCommons.SlideHelper
{
    public interface IPPTSlider
    {
        bool UpdateData(SlidePart slidePart, object content, out string errMsg, FileExtension extension = FileExtension.PNG);
    }
}
