/*
 * Copies chosen property values from one MSeniorSupremeGoods instance onto another, so a caller
 * can apply only the columns it names instead of replacing the whole object. The static Edit
 * method, part of the partial BSeniorSupremeGoods class, walks the column names in the order
 * given. For each recognised name it assigns the matching property of aValue to the same property
 * of aSource, changing aSource in place. Nothing is returned, so the effect is seen only through
 * the caller's reference to aSource, and any exception along the way is logged rather than thrown.
 */
using System;
using Editor.Domain.EditorDB;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BSeniorSupremeGoods:类型BLL
    /// </summary>
    public partial class BSeniorSupremeGoods
    {
        #region 类型扩展

        /*-----------------------------------*-------------------------------------*/
        /// <summary>
        /// 根据属性名称更新item的属性值
        /// </summary>
        /// <param name="aSource">被改变的实体类</param>
        /// <param name="aValue">改变值的实体类</param>
        /// <param name="aValueColumns">具体改变的属性列</param>
        public static void Edit(MSeniorSupremeGoods aSource, MSeniorSupremeGoods aValue, params string[] aValueColumns)
        {
            // The whole body sits in one try block, so a failure while applying one column stops
            // the loop there. Columns earlier in aValueColumns stay applied on aSource and later
            // ones are skipped, leaving a partial update that the caller is not told about.
            try
            {
                //如果原变量为空或者复制变量为空则不执行
                if(aSource == null || aValue == null)
                {
                    // A null on either side makes the call a silent no-op: aSource is left
                    // untouched and no log entry is written, unlike the failure path below.
                    return;
                }
                //foreach循环遍历改变的列名，相应的赋予对应的属性值
                foreach(string columnName in aValueColumns)
                {
                    // Names are matched with the ordinal, case-sensitive comparison of a C# string
                    // switch. A name without a case, such as "title" or an unknown column, has no
                    // effect, and a repeated name just assigns the same value again. If
                    // aValueColumns is passed as an explicit null, the foreach throws and the
                    // catch logs it; an empty array changes nothing. For example, Edit(a, b,
                    // "Title", "ProPrice1") sets a.Title = b.Title and then a.ProPrice1 =
                    // b.ProPrice1.
                    switch (columnName)
                    {
					// Identity columns are copied like any other, so naming "UUID" or "ID"
					// overwrites aSource's keys with aValue's.
					case "UUID":
                            aSource.UUID = aValue.UUID;
					    break;
					case "ID":
                            aSource.ID = aValue.ID;
					    break;
					case "PlanUUID":
                            aSource.PlanUUID = aValue.PlanUUID;
					    break;
					case "PlanID":
                            aSource.PlanID = aValue.PlanID;
					    break;
					case "GroupUUID":
                            aSource.GroupUUID = aValue.GroupUUID;
					    break;
					case "GroupID":
                            aSource.GroupID = aValue.GroupID;
					    break;
					case "ConflictsStatus":
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
					    break;
					case "RepeatStatus":
                            aSource.RepeatStatus = aValue.RepeatStatus;
					    break;
					case "OnlineStatus":
                            aSource.OnlineStatus = aValue.OnlineStatus;
					    break;
					case "LocalStatus":
                            aSource.LocalStatus = aValue.LocalStatus;
					    break;
					case "Tag":
                            aSource.Tag = aValue.Tag;
					    break;
					case "TagBak":
                            aSource.TagBak = aValue.TagBak;
					    break;
					// Each data column has a separate "Bak" case, so copying "Title" leaves
					// TitleBak unchanged. Both names must be passed to update the pair together.
					case "Title":
                            aSource.Title = aValue.Title;
					    break;
					case "TitleBak":
                            aSource.TitleBak = aValue.TitleBak;
					    break;
					case "DescText":
                            aSource.DescText = aValue.DescText;
					    break;
					case "DescTextBak":
                            aSource.DescTextBak = aValue.DescTextBak;
					    break;
					case "ShowUrl":
                            aSource.ShowUrl = aValue.ShowUrl;
					    break;
					case "ShowUrlBak":
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
					    break;
					case "TargetUrl":
                            aSource.TargetUrl = aValue.TargetUrl;
					    break;
					case "TargetUrlBak":
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
					    break;
					case "PicTitle1":
                            aSource.PicTitle1 = aValue.PicTitle1;
					    break;
					case "PicTitle1Bak":
                            aSource.PicTitle1Bak = aValue.PicTitle1Bak;
					    break;
					case "PicTitle2":
                            aSource.PicTitle2 = aValue.PicTitle2;
					    break;
					case "PicTitle2Bak":
                            aSource.PicTitle2Bak = aValue.PicTitle2Bak;
					    break;
					case "PicTitle3":
                            aSource.PicTitle3 = aValue.PicTitle3;
					    break;
					case "PicTitle3Bak":
                            aSource.PicTitle3Bak = aValue.PicTitle3Bak;
					    break;
					// Product columns come in two numbered sets of title, price and url, each with
					// its own Bak case, while pictures have titles 1 to 3 and images 1 to 4.
					case "ProTitle1":
                            aSource.ProTitle1 = aValue.ProTitle1;
					    break;
					case "ProTitle1Bak":
                            aSource.ProTitle1Bak = aValue.ProTitle1Bak;
					    break;
					case "ProPrice1":
                            aSource.ProPrice1 = aValue.ProPrice1;
					    break;
					case "ProPrice1Bak":
                            aSource.ProPrice1Bak = aValue.ProPrice1Bak;
					    break;
					case "ProUrl1":
                            aSource.ProUrl1 = aValue.ProUrl1;
					    break;
					case "ProUrl1Bak":
                            aSource.ProUrl1Bak = aValue.ProUrl1Bak;
					    break;
					case "ProTitle2":
                            aSource.ProTitle2 = aValue.ProTitle2;
					    break;
					case "ProTitle2Bak":
                            aSource.ProTitle2Bak = aValue.ProTitle2Bak;
					    break;
					case "ProPrice2":
                            aSource.ProPrice2 = aValue.ProPrice2;
					    break;
					case "ProPrice2Bak":
                            aSource.ProPrice2Bak = aValue.ProPrice2Bak;
					    break;
					case "ProUrl2":
                            aSource.ProUrl2 = aValue.ProUrl2;
					    break;
					case "ProUrl2Bak":
                            aSource.ProUrl2Bak = aValue.ProUrl2Bak;
					    break;
					case "CheckMore":
                            aSource.CheckMore = aValue.CheckMore;
					    break;
					case "CheckMoreBak":
                            aSource.CheckMoreBak = aValue.CheckMoreBak;
					    break;
					case "PicImg1":
                            aSource.PicImg1 = aValue.PicImg1;
					    break;
					case "PicImg1Bak":
                            aSource.PicImg1Bak = aValue.PicImg1Bak;
					    break;
					case "PicImg2":
                            aSource.PicImg2 = aValue.PicImg2;
					    break;
					case "PicImg2Bak":
                            aSource.PicImg2Bak = aValue.PicImg2Bak;
					    break;
					case "PicImg3":
                            aSource.PicImg3 = aValue.PicImg3;
					    break;
					case "PicImg3Bak":
                            aSource.PicImg3Bak = aValue.PicImg3Bak;
					    break;
					case "PicImg4":
                            aSource.PicImg4 = aValue.PicImg4;
					    break;
					case "PicImg4Bak":
                            aSource.PicImg4Bak = aValue.PicImg4Bak;
					    break;
					case "Pause":
                            aSource.Pause = aValue.Pause;
					    break;
					case "PauseBak":
                            aSource.PauseBak = aValue.PauseBak;
					    break;
					case "Repeat":
                            aSource.Repeat = aValue.Repeat;
					    break;
					case "RepeatBak":
                            aSource.RepeatBak = aValue.RepeatBak;
					    break;
					// Reason has no Bak counterpart in this switch. The relation columns below
					// list their Bak case before the live one, which does not change behaviour,
					// since only the caller's order of names decides the order of assignment.
					case "Reason":
                            aSource.Reason = aValue.Reason;
					    break;
					case "PhoneLibRelationsBak":
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
					    break;
					case "PhoneLibRelations":
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
					    break;
					case "AppLibRelationsBak":
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
					    break;
					case "AppLibRelations":
                            aSource.AppLibRelations = aValue.AppLibRelations;
					    break;
					case "ImageLibRelationsBak":
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
					    break;
					case "ImageLibRelations":
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
					    break;
					// LastUpdateTime changes only when the caller names it; Edit does not stamp a
					// time on its own.
					case "LastUpdateTime":
					    aSource.LastUpdateTime = aValue.LastUpdateTime;
					    break;
                    }
                }
            }catch(Exception ex)
            {
                // The exception goes to the application logger and is then swallowed, so a caller
                // cannot tell from the call itself whether every requested column was applied.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /*-----------------------------------*-------------------------------------*/
        #endregion

    }
}
