using System.Reflection;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBooking: what .WordBatch's batch delete, restore and set-value read and no piece holds: the data access as they
    /// name it (_DataAccess, the class's one SeniorBooking DAL) and their row steps (IsConditionPass,
    /// IsSetValueConditionPass). A row step edits the chosen columns of one row, by the table's column names, and
    /// passes the row only when a value changed, as the other kinds' row steps do (BSeniorAtlas.WordAndImageEdit's WordDelete,
    /// BSeniorBanner.TrackUrlAndPara's _WordEditFun); the batch then re-validates, tags and writes it.
    /// </summary>
    public partial class BSeniorBooking
    {
        private static ISeniorBooking _DataAccess { get { return dalSeniorBooking; } }

        /// <summary>
        /// 批量删除: each chosen text column emptied; an already-empty column is no change.
        /// </summary>
        private static bool IsConditionPass(MSeniorBooking aModel, WordDeleteEditModel aData)
        {
            bool _Result = false;
            foreach (string _Column in aData.Coloums)
            {
                PropertyInfo _Property = typeof(JW_SeniorBooking).GetProperty(_Column);
                if (_Property == null || _Property.PropertyType != typeof(string) || string.IsNullOrEmpty((string)_Property.GetValue(aModel)))
                {
                    continue;
                }
                _Property.SetValue(aModel, "");
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// 批量恢复: each chosen column takes its backup (the column named with Bak, as RestoreBak pairs them).
        /// </summary>
        private static bool IsConditionPass(MSeniorBooking aModel, WordCommonEditModel aData)
        {
            bool _Result = false;
            foreach (string _Column in aData.Coloums)
            {
                PropertyInfo _Property = typeof(JW_SeniorBooking).GetProperty(_Column);
                PropertyInfo _Bak = typeof(JW_SeniorBooking).GetProperty(_Column + "Bak");
                if (_Property == null || _Bak == null || Equals(_Property.GetValue(aModel), _Bak.GetValue(aModel)))
                {
                    continue;
                }
                _Property.SetValue(aModel, _Bak.GetValue(aModel));
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// 批量赋值: each chosen text column takes CommonString; with IsSkipNull an empty column is left as it is.
        /// </summary>
        private static bool IsSetValueConditionPass(MSeniorBooking aModel, WordCommonEditModel aData)
        {
            bool _Result = false;
            foreach (string _Column in aData.Coloums)
            {
                PropertyInfo _Property = typeof(JW_SeniorBooking).GetProperty(_Column);
                if (_Property == null || _Property.PropertyType != typeof(string))
                {
                    continue;
                }
                string _Old = (string)_Property.GetValue(aModel);
                if (aData.IsSkipNull && string.IsNullOrEmpty(_Old))
                {
                    continue;
                }
                WordEditResult _Edit = WordEditHelper.WordEditCommon(_Old, aData.CommonString);
                if (!_Edit.Result)
                {
                    continue;
                }
                _Property.SetValue(aModel, _Edit.NewValue);
                _Result = true;
            }
            return _Result;
        }
    }
}
