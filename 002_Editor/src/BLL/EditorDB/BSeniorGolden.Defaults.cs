using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Reflection;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorGolden: SetAddDefault and IsMatch, which BSeniorGolden.EditByCondition's edit worker calls and no piece holds
    /// (the golden's main piece, BSeniorGolden.cs, is written for another golden model and stays out).
    /// </summary>
    public partial class BSeniorGolden
    {
        public static void SetAddDefault(DBKey aKey, MSeniorGolden aSource)
        {
            try
            {
                if (aSource == null)
                {
                    return;
                }
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 统一文字编辑: each selected text column takes the edit's text (an empty one is passed over when
        /// IsSkipNull); false when no column was set (as BGroup.CheckMatchAdv).
        /// </summary>
        public static bool IsMatch(MSeniorGolden aModel, WordCommonEditModel aData)
        {
            bool matched = false;
            foreach (string column in aData.Coloums)
            {
                PropertyInfo property = typeof(MSeniorGolden).GetProperty(column);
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
