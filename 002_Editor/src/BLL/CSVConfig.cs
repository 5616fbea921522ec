/*
 * Builds a CsvHelper configuration for invariant-culture files with a header row and a
 * caller-chosen delimiter, which defaults to a comma.
 */
using CsvHelper;
using CsvHelper.Configuration;
using App.Logging;

namespace Editor.BLL
{
    public static class CSVConfig
    {
        public static CsvConfiguration GetConfig(string mFileDelimiter = ",")
        {
            CsvConfiguration Config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture);
            ///CSV文件解析发生异常时执行方法
            Config.ReadingExceptionOccurred += (args) =>
            {
                LogContext.GetLogger().Print.Error(args.Exception);
                // Returning true makes CsvHelper throw the exception after it is logged.
                return true;
            };

            //定界符
            Config.Delimiter = mFileDelimiter;
            Config.HasHeaderRecord = true;

            // Setting these callbacks to null means missing fields and bad data raise no error, so
            // such rows are still read.
            Config.MissingFieldFound = null;
            Config.BadDataFound = null;


            return Config;
        }
    }
}
