using System;
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 电话的新增默认值、备份、重复标识和校验: the steps the import runs on a phone model before
    /// writing it, as BKeyword's.
    /// </summary>
    public partial class BPhone
    {
        /// <summary>
        /// 新增默认值: a new local phone of aKey's account through the first commit's SetAddDefaultBase (BPhone.cs:
        /// new UUID, no online ID, no online status, no local status), tagged Add so that it is uploaded.
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MPhone aModel)
        {
            SetAddDefaultBase(aKey, aModel);
            aModel.Tag = ETagType.Add;
            aModel.TagBak = ETagType.Add;
        }

        /// <summary>
        /// 备份: the online values (the Bak columns) take the model's current values.
        /// </summary>
        public static void UpdateBak(MPhone aModel)
        {
            aModel.TagBak = aModel.Tag;
            aModel.NumBak = aModel.Num;
            aModel.PauseBak = aModel.Pause;
            aModel.RepeatBak = aModel.Repeat;
        }

        /// <summary>
        /// 重复标识: the number's repeat key (as the keyword's word).
        /// </summary>
        public static void UpdateRepeat(MPhone aModel)
        {
            aModel.Repeat = BKeyword.GetRepeatKey(aModel.Num);
        }

    }
}
