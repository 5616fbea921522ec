/*
 * Writes a list of strings as consecutive fields of the CsvWriter's current record. It returns
 * false when the list is null or a write throws, in which case the exception is logged, and
 * returns true otherwise.
 */
using CsvHelper;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Privonex.qh360api.Api;
using Pro.Common;
using Report.Bll.BLLManager;
using Report.Model.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Report.Bll.Export
{
    public class ExportReport
    {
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
                        // WriteField only appends to the current record; ending the row with
                        // NextRecord is up to the caller.
                        _CsvWriter.WriteField(list[index]);
                    }
                }
                else
                {
                    result = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                Report.Model.Log.MyLog.Log.Print.Error(ex);
                result = false;
            }
            return result;
        }
    }
}
