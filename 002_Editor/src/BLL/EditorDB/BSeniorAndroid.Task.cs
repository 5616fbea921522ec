using System;
using System.Collections.Generic;
using System.Data.Common;

using Editor.Bll.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAndroid.cs calls and no piece holds: the one-row read by UUID on a given connection, the reader
    /// hand-over on a built command (in BSeniorAndroidMulti.Task's form), and the column checks its ToValid names
    /// (ValidPName ... ValidUUID), each through the component's check SeniorAndroidValidate by column name.
    /// </summary>
    public partial class BSeniorAndroid
    {
        public static MSeniorAndroid GetByIndex(DbConnection aConn, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                List<SqlWhere> aWheres = new List<SqlWhere> { mIDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAndroid.UUID), aUUID) };
                using (DbCommand tCommand = mIDal.GetSelectCommand(aConn, aWheres, null, null, aColumns))
                using (DbDataReader aReader = mIDal.ExecuteReader(tCommand))
                {
                    if (aReader != null && aReader.Read())
                    {
                        MSeniorAndroid tModel = new MSeniorAndroid();
                        ReaderToModel(aReader, tModel, aColumns);
                        return tModel;
                    }
                }
                return null;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return null;
            }
        }

        public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (DbDataReader tReader = mIDal.ExecuteReader(_Comm))
                {
                    if (tReader != null)
                    {
                        aCallback.Invoke(tReader);
                    }
                }
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
            }
        }

        private static void ValidColumn(ref List<ValidResult> aResults, MSeniorAndroid aItem, string aColumn, object aValue)
        {
            ValidResult aResult = SeniorAndroidValidate.Validate(null, aValue, aColumn);
            if (aResult != null && aResult.IsError)
            {
                aResult.UUID = aItem.UUID;
                aResult.ColumnName = aColumn;
                lock (aResults)
                {
                    aResults.Add(aResult);
                }
            }
        }

        private static void ValidPName(ref List<ValidResult> aResults, MSeniorAndroid aItem, string aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.PName), aValue);
        }

        private static void ValidPPause(ref List<ValidResult> aResults, MSeniorAndroid aItem, EPause aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.PPause), aValue);
        }

        private static void ValidGName(ref List<ValidResult> aResults, MSeniorAndroid aItem, string aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.GName), aValue);
        }

        private static void ValidGPause(ref List<ValidResult> aResults, MSeniorAndroid aItem, EPause aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.GPause), aValue);
        }

        private static void ValidPPlanOnlineStatus(ref List<ValidResult> aResults, MSeniorAndroid aItem, EOnlineStatus aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.PPlanOnlineStatus), aValue);
        }

        private static void ValidGGroupOnlineStatus(ref List<ValidResult> aResults, MSeniorAndroid aItem, EOnlineStatus aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.GGroupOnlineStatus), aValue);
        }

        private static void ValidUUID(ref List<ValidResult> aResults, MSeniorAndroid aItem, long aValue, bool aValidAll)
        {
            ValidColumn(ref aResults, aItem, nameof(MSeniorAndroid.UUID), aValue);
        }
    }
}
