/*
 * Walks the presentation's slide id list and resolves each slide part from its relationship id,
 * logging any exception rather than rethrowing.
 */
using System;
using System.Windows;
using DocumentFormat.OpenXml.Packaging;
using Report.Bll.Log;

namespace Report.Bll.BCommons.SlideHelper
{
    /// <summary>
    ///     只是为了调试日志
    /// </summary>
    public class PdfOperate
    {
        /// <summary>
        ///     格式化
        /// </summary>
        /// <param name="presentationPart"></param>
        public static void PdfFormatXml(PresentationPart presentationPart)
        {
            try
            {
                // Null input returns without logging.
                if (presentationPart is null) return;
                foreach (var child in presentationPart.Presentation.SlideIdList.ChildElements)
                {
                    // A child that is not a SlideId becomes null under the as-cast, so reading
                    // RelationshipId throws and the catch logs it.
                    var Id = (child as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
                    //查找其PowerPoint幻灯片部分
                    var slidePart = (SlidePart)presentationPart.GetPartById(Id);
                }
            }
            catch (Exception e)
            {
                BllLog.Bll.Print.Error(e);
            }
        }
    }
}
