/*
 * Builds CsvHelper reader settings with invariant culture, a header row and a caller-chosen
 * delimiter, and logs read exceptions.
 */
using CsvHelper.Configuration;
using CsvHelper;
using System.Runtime.CompilerServices;
using System.Globalization;
using Report.Bll.Log;

namespace Report.Bll
{
    public static class CSVConfig
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CsvConfiguration GetConfig(string mFileDelimiter = ",")
        {
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                ReadingExceptionOccurred = (args) =>
                {
                    BllLog.Bll.Print.Error(args.Exception);
                    // Returning true makes CsvHelper still throw the exception after it is logged.
                    return true;
                },
                Delimiter = mFileDelimiter,
                HasHeaderRecord = true,
                MissingFieldFound = null,
                BadDataFound = null
            };
            return csvConfig;
        }
    }
}
