/*
 * Two static helpers change one card record in place during a batch edit. ImageEditFun resolves a
 * group id from the new image path and points the record at it. It then runs two PrivonexHelper
 * checks around the tag updates and returns false when a step fails. URLEditFun runs only when a
 * required column name is present. It hands the record's ID-card group texts and hand file to
 * MyTools.HAUcH0o4hl2af4xWBV0, chosen by column id and by the old and new page state, and then
 * lets IN0yjp1aCT0TziCc3VA decide the result. Both work on the passed model, and ImageEditFun
 * keeps some of its changes even when it returns false.
 */
using System;
using System.Data.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 图片修改

        /// <summary>
        /// 图片修改
        /// </summary>
        /// <param name="Model">证件库中的记录</param>
        /// <param name="aData">批量修改的数据</param>
        /// <returns></returns>
        public static bool ImageEditFun(MSeniorCard Model, ImageEditModel aData)
        {
            var aReturn = false;
            // The old id is kept so it can be put back if the PrivonexHelper check fails, and so
            // its tag can be edited later.
            var oldFileUUID = Model.FileUUID;
            // These fields are cleared before the lookup, so when no group id is found the method
            // returns false with FileUUID empty and IsDefaultImg still 1.
            Model.FileUUID = "";
            Model.Sp.IsDefaultImg = 1;
            // The nested object and its Sp are created when absent, so the frame counters below
            // can be reset without a null check.
            if (Model.V7275R316raw0wo == null)
            {
                Model.V7275R316raw0wo = new MSeniorCard.V7275R316();
            }

            if (Model.V7275R316raw0wo.Sp == null)
            {
                Model.V7275R316raw0wo.Sp = new MSeniorCardSP();
            }

            var groupUuid = LIO6Snsc5FY2Fz4JVU3.RCImageTagHelper.GetGroupUUIDByImagePath(aData.ImagePath);
            if (string.IsNullOrEmpty(groupUuid))
            {
                return false;
            }

            // Once a group id is found, the record points at the new group, is marked as not
            // default, and its frame counters restart at 0.
            Model.FileUUID = groupUuid;
            Model.Sp.IsDefaultImg = 0;
            Model.V7275R316raw0wo.Sp.FrameTotalNum = 0;
            Model.V7275R316raw0wo.Sp.FrameCurrent = 0;

            var dll = PrivonexHelper.L37ORpWrVzzzIqvT6EEpZVpD(aData.ImagePath);
            if (dll)
            {
                aReturn = true;
            }

            // A failed check restores only FileUUID; IsDefaultImg stays 0 and the frame counters
            // stay 0.
            if (!aReturn)
            {
                Model.FileUUID = oldFileUUID;
                return aReturn;
            }

            var tagAdded = LIO6Snsc5FY2Fz4JVU3.RCImageTagHelper.AddTag(groupUuid, aData.ImagePath, false);
            // At this point FileUUID holds the non-empty groupUuid, so the old tag is edited only
            // when the old id is longer than 12 characters and Uwkcp9UAHu(groupUuid) is true; a
            // null old id, or one of 12 characters or fewer, never gets its tag edited.
            var editOldTag = oldFileUUID != null && oldFileUUID.Length > 12 && (LIO6Snsc5FY2Fz4JVU3.RCImageTagHelper.Uwkcp9UAHu(groupUuid) || Model.FileUUID == "");
            if (editOldTag)
            {
                LIO6Snsc5FY2Fz4JVU3.RCImageTagHelper.EditTag(oldFileUUID, aData.OldFilePath, false);
            }

            if (Model.V7275R316raw0wo != null)
            {
                Pro.Common.MyTools.SL7sD9pjq9sk4hFMisu(Model.V7275R316raw0wo.Sp);
            }

            // This check runs after the tags have been touched, and a false here still fails the
            // whole call; otherwise aReturn, which is already true, is returned.
            if (!PrivonexHelper.LP5SKgwehCesQpdZmTqOfrX1(Model, aData.ImagePath, groupUuid, Model.SeniorCardUUID))
            {
                return false;
            }

            return aReturn;
        }

        #endregion

        #region 证件图片切换，高级模式

        /// <summary>
        /// 证件组切换单双页,批量修改中
        /// </summary>
        /// <param name="model">记录</param>
        /// <param name="aPara">单双页参数</param>
        public static bool URLEditFun(MSeniorCard model, URLEditModel aPara)
        {
            // When the required column name is absent, the model is left untouched and the method
            // returns false.
            if (aPara.Coloums.Contains(m2Y4SYoEWMNQzVySagI7.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(58972)))
            {
                // Column 97 passes the real, translate and shenpi group texts, column 98 passes
                // the hand file, and any other id passes nothing here.
                switch (aPara.ColoumID)
                {
                    case 97:
                        {
                            var realText = IDCardFile.GetIDCardGroupText(model.IDCardFileReal);
                            MyTools.HAUcH0o4hl2af4xWBV0(aPara, realText);
                            var translateText = IDCardFile.GetIDCardGroupText(model.IDCardFileTranslate);
                            MyTools.HAUcH0o4hl2af4xWBV0(aPara, translateText);
                            var shenpiText = IDCardFile.GetIDCardGroupText(model.IDCardFileShenpi);
                            MyTools.HAUcH0o4hl2af4xWBV0(aPara, shenpiText);
                        }
                        break;
                    case 98:
                        {
                            var handFile = MSeniorCard.GetHandFile(model);
                            MyTools.HAUcH0o4hl2af4xWBV0(aPara, handFile);
                        }
                        break;
                    default:
                        break;
                }
                // A move from "0" or "1" to "2" passes all four values, and a move from "2" to "0"
                // or "1" passes only the hand file; any other pair adds nothing. Example: ColoumID
                // 97 with old "1" and new "2" passes each group text twice and the hand file once.
                switch (aPara.OldState)
                {
                    case "1":
                    case "0":
                        {
                            if ((aPara.NewState == "2"))
                            {
                                {
                                    var realText = IDCardFile.GetIDCardGroupText(model.IDCardFileReal);
                                    MyTools.HAUcH0o4hl2af4xWBV0(aPara, realText);
                                    var translateText = IDCardFile.GetIDCardGroupText(model.IDCardFileTranslate);
                                    MyTools.HAUcH0o4hl2af4xWBV0(aPara, translateText);
                                    var shenpiText = IDCardFile.GetIDCardGroupText(model.IDCardFileShenpi);
                                    MyTools.HAUcH0o4hl2af4xWBV0(aPara, shenpiText);
                                }
                                {
                                    var handFile = MSeniorCard.GetHandFile(model);
                                    MyTools.HAUcH0o4hl2af4xWBV0(aPara, handFile);
                                }
                            }
                        }
                        break;
                    case "2":
                        {
                            if (aPara.NewState == "1" || aPara.NewState == "0")
                            {
                                var handFile = MSeniorCard.GetHandFile(model);
                                MyTools.HAUcH0o4hl2af4xWBV0(aPara, handFile);
                            }
                        }
                        break;
                    default:
                        break;
                }
                // The result is whatever IN0yjp1aCT0TziCc3VA returns for the record and the new
                // state.
                return NXH04o4h0egZ89W9AiHyP4vO.Y3I5K379SvNs1QppyRt.IN0yjp1aCT0TziCc3VA(model, aPara.NewState);
            }

            return false;
        }

        #endregion
    }
}
