/*
 * Copies a caller-chosen subset of properties from one MSeniorGoodsCardSubChain onto another,
 * changing the first object in place. Each name in aValueColumns is matched against the constants
 * in TableColumn.CSeniorGoodsCardSubChain, and the matching property is assigned from aValue to
 * aSource. Names that match no case are skipped without notice, and a null object ends the call
 * before anything is copied. Names are handled in the order given, so if an exception stops the
 * loop, the properties already copied stay changed. Any exception is logged and swallowed, so the
 * caller gets no sign of failure and no return value to check.
 */
using Editor.DalInterface.EditorDB;

using Editor.Domain.EditorDB;

using System;







namespace Editor.BLL.EditorDB
{
    // 编辑装修商品卡副本[JW_SeniorGoodsCardSubChain]
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// Stops the JIT from inlining this method, so it keeps its own frame and shows up by name
        /// in stack traces, including the one logged in the catch block below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void Edit(MSeniorGoodsCardSubChain aSource, MSeniorGoodsCardSubChain aValue, params string[] aValueColumns)
        {

            // The try covers the null check and the whole loop. An error partway through leaves
            // aSource partly updated and is only logged, not reported to the caller.
            try
            {

                // If either object is null, the method returns before reading aValueColumns, so
                // nothing is copied and nothing is logged. The caller cannot tell this case apart
                // from a successful copy.
                if (aSource == null || aValue == null) return;
                // An empty aValueColumns copies nothing. If a caller passes an explicit null
                // array, the foreach throws NullReferenceException, and the catch below logs it. A
                // duplicated name assigns the same value twice, which gives the same result as
                // assigning it once.
                foreach (string aField in aValueColumns)
                {
                    // The switch compares strings exactly, so case matters. A name that differs
                    // from the constant in any way falls through every case, because there is no
                    // default. For example, passing the Title and Pause constants sets
                    // aSource.Title and aSource.Pause from aValue and leaves every other property
                    // unchanged.
                    switch (aField)
                    {
                        // UUID and ID are copied only when the caller lists them. Listing them
                        // gives aSource the other object's identifiers, so code that later finds
                        // rows by these values will treat it as that record.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID:  
                            aSource.UUID = aValue.UUID;   
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ID:
                            aSource.ID = aValue.ID;
                            break;

                        // The plan and group identifiers are copied one at a time, like every
                        // other property. Listing PlanUUID does not also copy PlanID, so a caller
                        // that wants both must list both.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanUUID:
                            aSource.PlanUUID = aValue.PlanUUID;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PlanID:
                            aSource.PlanID = aValue.PlanID;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID:
                            aSource.GroupUUID = aValue.GroupUUID;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupID:
                            aSource.GroupID = aValue.GroupID;
                            break;

                        // The four status fields are independent cases. Copying one status leaves
                        // the other three as they were on aSource.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ConflictsStatus:
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.RepeatStatus:
                            aSource.RepeatStatus = aValue.RepeatStatus;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.OnlineStatus:
                            aSource.OnlineStatus = aValue.OnlineStatus;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus:
                            aSource.LocalStatus = aValue.LocalStatus;
                            break;

                        // Each property and its Bak partner are separate cases. Listing Tag copies
                        // only Tag and leaves TagBak unchanged, and the same holds for every Bak
                        // pair below.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag:
                            aSource.Tag = aValue.Tag; ;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.TagBak: 
                            aSource.TagBak = aValue.TagBak; 
                            break;

                        // Title, ShowUrl and TargetUrl follow the same rule as Tag: the Bak
                        // property is copied only when its own column name is also in
                        // aValueColumns.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Title: 
                            aSource.Title = aValue.Title;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.TitleBak: 
                            aSource.TitleBak = aValue.TitleBak; 
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ShowUrl:
                            aSource.ShowUrl = aValue.ShowUrl;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ShowUrlBak: 
                            aSource.ShowUrlBak = aValue.ShowUrlBak; 
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.TargetUrl: 
                            aSource.TargetUrl = aValue.TargetUrl;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.TargetUrlBak: 
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                            break;

                        // This block covers the first product's title, headings, texts, price,
                        // link and image. Each one, and each Bak partner, must be listed by name
                        // to be copied.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle1:
                            aSource.ProTitle1 = aValue.ProTitle1;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle1Bak: 
                            aSource.ProTitle1Bak = aValue.ProTitle1Bak;
                            break;

                        // ProH11 and ProH12 are paired with ProText11 and ProText12. Each of
                        // these, and each Bak, is a separate case, so a heading can change without
                        // its text.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH11: 
                            aSource.ProH11 = aValue.ProH11;         
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH11Bak: 
                            aSource.ProH11Bak = aValue.ProH11Bak;   
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText11: 
                            aSource.ProText11 = aValue.ProText11;   
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText11Bak:
                            aSource.ProText11Bak = aValue.ProText11Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH12:
                            aSource.ProH12 = aValue.ProH12;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH12Bak:
                            aSource.ProH12Bak = aValue.ProH12Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText12:
                            aSource.ProText12 = aValue.ProText12;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText12Bak:
                            aSource.ProText12Bak = aValue.ProText12Bak;
                            break;

                        // Price, link and image for the first product are assigned directly from
                        // aValue, with no checks. Whatever aValue holds, including null for
                        // reference types, is written to aSource.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice1:
                            aSource.ProPrice1 = aValue.ProPrice1;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice1Bak:
                            aSource.ProPrice1Bak = aValue.ProPrice1Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl1:
                            aSource.ProUrl1 = aValue.ProUrl1;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl1Bak:
                            aSource.ProUrl1Bak = aValue.ProUrl1Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg1:
                            aSource.ProPicImg1 = aValue.ProPicImg1;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg1Bak:
                            aSource.ProPicImg1Bak = aValue.ProPicImg1Bak;
                            break;

                        // This block repeats the first-product block with the 2 suffixes, in the
                        // same order. Names from one product's block never change the other
                        // product's properties.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle2:
                            aSource.ProTitle2 = aValue.ProTitle2;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle2Bak:
                            aSource.ProTitle2Bak = aValue.ProTitle2Bak;
                            break;

                        // ProH21, ProH22, ProText21 and ProText22 mirror the first product's
                        // heading and text fields, each with its own Bak case.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH21:
                            aSource.ProH21 = aValue.ProH21;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH21Bak:
                            aSource.ProH21Bak = aValue.ProH21Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText21:
                            aSource.ProText21 = aValue.ProText21;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText21Bak:
                            aSource.ProText21Bak = aValue.ProText21Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH22:
                            aSource.ProH22 = aValue.ProH22;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH22Bak:
                            aSource.ProH22Bak = aValue.ProH22Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText22:
                            aSource.ProText22 = aValue.ProText22;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText22Bak:
                            aSource.ProText22Bak = aValue.ProText22Bak;
                            break;

                        // The second product's price, link and image are copied in the same way as
                        // the first product's, one listed name for each property.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice2:
                            aSource.ProPrice2 = aValue.ProPrice2;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice2Bak:
                            aSource.ProPrice2Bak = aValue.ProPrice2Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl2:
                            aSource.ProUrl2 = aValue.ProUrl2;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl2Bak:
                            aSource.ProUrl2Bak = aValue.ProUrl2Bak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg2:
                            aSource.ProPicImg2 = aValue.ProPicImg2;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg2Bak:
                            aSource.ProPicImg2Bak = aValue.ProPicImg2Bak;
                            break;

                        // Pause and Repeat each have a Bak partner that needs its own listed name.
                        // The Repeat case here is separate from the RepeatStatus case above.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Pause:
                            aSource.Pause = aValue.Pause;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PauseBak:
                            aSource.PauseBak = aValue.PauseBak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Repeat:
                            aSource.Repeat = aValue.Repeat;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.RepeatBak:
                            aSource.RepeatBak = aValue.RepeatBak;
                            break;

                        // Reason has no Bak case, so it is copied only when the Reason name itself
                        // is listed.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Reason:
                            aSource.Reason = aValue.Reason;
                            break;

                        // For the three relation fields, the Bak case comes before the plain case.
                        // The order of cases does not affect the result, because each name matches
                        // exactly one case.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PhoneLibRelationsBak:
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.PhoneLibRelations:
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.AppLibRelationsBak:
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.AppLibRelations:
                            aSource.AppLibRelations = aValue.AppLibRelations;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ImageLibRelationsBak:
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                            break;

                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ImageLibRelations:
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                            break;

                        // LastUpdateTime is copied from aValue only when it is listed. The method
                        // never sets a timestamp itself, so a caller that wants the update time
                        // changed must set it on aValue and list this column.
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime:  
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            break;
                }
                }//end foreach
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Execution then returns normally, and
                // any properties copied before the failure remain on aSource.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }
    }
}
