/*
 * Keeps an undo snapshot for an MSeniorBooth by copying each of its 21 editable values into a
 * matching Bak property, and later copying them back. UpdateBak takes the snapshot and RestoreBak
 * reverts the object to it, so UpdateBak must run first; otherwise RestoreBak writes whatever the
 * Bak properties already held. The two methods copy the same 21 properties in the same order and
 * change only the object passed in. Neither one reports failure to its caller.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Pro.Common;
using Entities = Editor.Domain.EditorDB.JW_SeniorBooth;

namespace Editor.BLL.EditorDB
{
   public partial class BSeniorBooth
    {
        /// <summary>
        /// 备份源数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorBooth aSource)
        {
            // Any exception from a property is logged and swallowed, so the caller cannot tell
            // whether the snapshot finished.
            try
            {
                // A null argument is ignored silently, with nothing logged.
                if (aSource != null)
                {
                    
					// Copies run one at a time, so if a later property throws, the earlier Bak
					// values are already overwritten and the snapshot is partial.
					aSource.TagBak = aSource.Tag;
					
					aSource.TitleBak = aSource.Title;
					
					aSource.ShowUrlBak = aSource.ShowUrl;
					
					aSource.TargetUrlBak = aSource.TargetUrl;
					
					aSource.SubpathH11Bak = aSource.SubpathH11;
					
					aSource.SubpathText1Bak = aSource.SubpathText1;
					
					aSource.Pic1ImgBak = aSource.Pic1Img;
					
					aSource.SubpathUrl1Bak = aSource.SubpathUrl1;
					
					aSource.SubpathH12Bak = aSource.SubpathH12;
					
					aSource.SubpathText2Bak = aSource.SubpathText2;
					
					aSource.Pic2ImgBak = aSource.Pic2Img;
					
					aSource.SubpathUrl2Bak = aSource.SubpathUrl2;
					
					aSource.SubpathH13Bak = aSource.SubpathH13;
					
					aSource.SubpathText3Bak = aSource.SubpathText3;
					
					aSource.Pic3ImgBak = aSource.Pic3Img;
					
					aSource.SubpathUrl3Bak = aSource.SubpathUrl3;
					
					aSource.PauseBak = aSource.Pause;
					
					aSource.RepeatBak = aSource.Repeat;
					
					// The three relation values are copied by plain assignment like the text and
					// URL values.
					aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
					
					aSource.AppLibRelationsBak = aSource.AppLibRelations;
					
					aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
					

                }
            }
            catch (Exception ex)
            {
                // The error is only written to the log; execution continues after the call.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 还原数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorBooth aSource)
        {
            try
            {
                // As in UpdateBak, a null argument does nothing.
                if (aSource != null)
                {
                    
					// Each line mirrors the matching line in UpdateBak, so adding a property needs
					// a change in both methods.
					aSource.Tag = aSource.TagBak;
					
					aSource.Title = aSource.TitleBak;
					
					aSource.ShowUrl = aSource.ShowUrlBak;
					
					aSource.TargetUrl = aSource.TargetUrlBak;
					
					aSource.SubpathH11 = aSource.SubpathH11Bak;
					
					aSource.SubpathText1 = aSource.SubpathText1Bak;
					
					aSource.Pic1Img = aSource.Pic1ImgBak;
					
					aSource.SubpathUrl1 = aSource.SubpathUrl1Bak;
					
					aSource.SubpathH12 = aSource.SubpathH12Bak;
					
					aSource.SubpathText2 = aSource.SubpathText2Bak;
					
					aSource.Pic2Img = aSource.Pic2ImgBak;
					
					aSource.SubpathUrl2 = aSource.SubpathUrl2Bak;
					
					aSource.SubpathH13 = aSource.SubpathH13Bak;
					
					aSource.SubpathText3 = aSource.SubpathText3Bak;
					
					aSource.Pic3Img = aSource.Pic3ImgBak;
					
					aSource.SubpathUrl3 = aSource.SubpathUrl3Bak;
					
					aSource.Pause = aSource.PauseBak;
					
					aSource.Repeat = aSource.RepeatBak;
					
					aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
					
					aSource.AppLibRelations = aSource.AppLibRelationsBak;
					
					aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
					

                }
            }
            catch (Exception ex)
            {
                // A throw here leaves the object partly reverted.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


	}

}
