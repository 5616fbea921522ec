using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// JW_Ios: the checks of one column (BIos.QueriesChecksEdits's ToValid and single-column edit), given the row or the
    /// column's value. The iOS row holds AndroidValidate's app name and picture and a download address,
    /// checked by its rules (IosdownloadUrl as AndroiddownloadUrl).
    /// </summary>
    public class IosValidate
    {
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            object value = aData;
            if (aData is MIos item && aField != null)
            {
                var property = typeof(MIos).GetProperty(aField);
                value = property == null ? null : property.GetValue(item);
            }
            string field = aField == nameof(MIos.IosdownloadUrl) ? nameof(MAndroid.AndroiddownloadUrl) : aField;
            return AndroidValidate.Validate(aKey, value, field) ?? ErrorManager.GetValidationResult();
        }
    }
}
