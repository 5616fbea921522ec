/*
 * Declares a callback delegate that takes a DbDataReader and returns nothing.
 */
using System.Windows;
using Newtonsoft.Json;
using Pro.Common;
using Pro.Common.Log;
using Report.Model.CommEnum;
using Report.Model.SQL.Enum;

namespace Report.Model.SQL.Model
{
    public delegate void IDbDataReaderCallBack(System.Data.Common.DbDataReader aRead);
}
