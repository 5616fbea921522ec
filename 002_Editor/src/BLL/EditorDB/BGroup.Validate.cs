using System;
using System.Collections.Generic;
using System.Reflection;
using App.Logging;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 推广组的编辑校验与统一文字编辑: the two steps that BGroup.ReadEditAdv1By runs on each row
    /// it reads.
    /// </summary>
    public partial class BGroup
    {
        /// <summary>
        /// 单条数据验证: the given columns of a group (all its checked columns when none are given
        /// and aValidAll); each error carries the group's UUID and its column.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MGroup aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> results = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore || aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return results;
                }
                if ((aColumns == null || aColumns.Count == 0) && aValidAll)
                {
                    aColumns = new List<string>() { nameof(MGroup.Price) };
                }
                if (aColumns != null && aColumns.Contains(nameof(MGroup.Price)))
                {
                    ValidResult valid = GroupPriceValidate.Validate(aItem.Price);
                    if (valid != null && valid.IsError)
                    {
                        results.Add(new ValidResult() { IsError = true, UUID = aItem.UUID, ColumnName = nameof(MGroup.Price), ErrorCode = valid.ErrorCode, Message = valid.Message });
                    }
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
            return results;
        }

        /// <summary>
        /// 统一文字编辑: each selected text column of the group takes the edit's text (an empty one
        /// is passed over when IsSkipNull); false when no column was set.
        /// </summary>
        public static bool CheckMatchAdv(MGroup aModel, WordCommonEditModel aData)
        {
            bool matched = false;
            foreach (string column in aData.Coloums)
            {
                PropertyInfo property = typeof(MGroup).GetProperty(column);
                if (property == null || property.PropertyType != typeof(string))
                {
                    continue;
                }
                if (aData.IsSkipNull && string.IsNullOrEmpty((string)property.GetValue(aModel)))
                {
                    continue;
                }
                property.SetValue(aModel, aData.CommonString);
                matched = true;
            }
            return matched;
        }
    }
}
