using CsvHelper;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Privonex.qh360api.Api;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Bll.CUSTManager;
using Report.Bll.CUSTManager.Base;
using Report.Bll.Export.visit;
using Report.Bll.Models;
using Report.Bll.Models.CreativeView;
using Report.Bll.Models.HourlyReport;
using Report.DataInterface.Const;
using Report.DataInterface.DAO.AD;
using Report.DataInterface.DAO.CUST;
using Report.DataInterface.DAO.Device;
using Report.DataInterface.DAO.Geo;
using Report.DataSqlite.DAO.AD;
using Report.DataSqlite.DAO.Custom;
using Report.Model.AD;
using Report.Model.Base;
using Report.Model.Common;
using Report.Model.CUST;
using Report.Model.Device;
using Report.Model.Export;
using Report.Model.Geo;
using Report.Model.Log.MyLog;
using Report.Model.OriginalModel;
using Report.Model.PageModel.Creative;
using Report.Model.PageModel.Custom;
using Report.Model.View;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Report.Bll.Export
{
    public class ExportReport
    {
        /// <summary>
        /// Writes each string as one field of the current CSV record. The caller ends the record,
        /// since no row terminator is written here.
        /// </summary>
        public static bool SaveDataToCSV(List<string> contentList, CsvWriter _CsvWriter)
        {
            bool result = true;
            try
            {
                List<string> list = contentList;
                if (list != null)
                {
                    for (int index = 0; index < list.Count; index++)
                    {
                        _CsvWriter.WriteField(list[index]);
                    }
                }
                else
                {
                    // A null list writes nothing and returns false. An empty list writes nothing
                    // and returns true.
                    result = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // A writer exception is logged and reported as false. Fields written before the
                // failure stay in the current record.
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                result = false;
            }
            return result;
        }
    }
}
