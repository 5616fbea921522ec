/*
 * Handles per-user storage for keyword rank tasks. SaveKeywordUrls adds the host form of each
 * found link to the rank object's IdeaUrls list. WriteUserIndexFile and ReadUserIndexFile build
 * the same path under the application base directory, with DBKey.UserIndex as an extra folder when
 * it is set, and exchange one text file in Encoding.Default. Both build that path in the same
 * steps, so a change to one must be copied to the other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Editor.BLL.CheckRank;
using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using AppLogging;
using ResourceStrings;

namespace KeywordRankTasks
{
    internal class UserIndexStorage
    {

        /// <summary>
        /// 更新已经搜索的url
        /// </summary>
        /// <param name="ik"></param>
        /// <param name="urls"></param>
        public static void SaveKeywordUrls(MKeywordRank ik, List<string> urls)
        {
            try
            {
                var u = urls;
                // URLs are collected only when the list has entries and IsSecoundURL is set;
                // otherwise the code goes on to build an equality filter on GroupId.
                if (u != null && u.Count > 0 && ik.IsSecoundURL)
                {
                    foreach (var link in urls)
                    {
                        var url = UrlAdValidation.GetHostUrl(link, true);
                        // Empty host results are skipped, and the Contains check keeps each host
                        // once: two links that map to the same host URL add one entry.
                        if (!string.IsNullOrEmpty(url) && !ik.IdeaUrls.Contains(url))
                        {
                            ik.IdeaUrls.Add(url);
                        }
                    }
                   
                    // Returning here skips the filter-building steps below.
                    return;
                }
                SqlWhere where = new SqlWhere();
                where.ColumnName = ResourceStrings.StringTable.pJoQUjjrTna(61932);
                where.Connection = ESqlConnectionSign.And;
                where.Search = ESqlSearchSign.Equal;
                where.Value = ik.GroupId;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller gets no sign of failure.
                LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(63756), ex);
            }
        }

        /// <summary>
        /// 保存内容到当前用户目录下的文件
        /// </summary>
        /// <param name="result"></param>
        public static void WriteUserIndexFile(string result)
        {
            string getIPPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStrings.StringTable.pJoQUjjrTna(34820));
            getIPPath = Path.Combine(getIPPath, "");
            // With no UserIndex, the file sits straight under the base folder and is shared by
            // every session without an index.
            if (!string.IsNullOrEmpty(DBKey.UserIndex))
            {
                getIPPath = Path.Combine(getIPPath, DBKey.UserIndex);
            }
            getIPPath = Path.Combine(getIPPath, ResourceStrings.StringTable.pJoQUjjrTna(63782));
            // This method has no try block, so a failed directory creation or write throws to the
            // caller, unlike ReadUserIndexFile.
            if (!Directory.Exists(getIPPath))
            {
                Directory.CreateDirectory(getIPPath);
            }          
            getIPPath = Path.Combine(getIPPath, ResourceStrings.StringTable.pJoQUjjrTna(63806));
            // The whole file is overwritten; the encoding must match the one used by
            // ReadUserIndexFile.
            File.WriteAllText(getIPPath, result, Encoding.Default);
        }

        /// <summary>
        /// 读取当前用户目录下的文件内容
        /// </summary>
        /// <returns></returns>
        public static string ReadUserIndexFile()
        {
            try
            {
                string getIPPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStrings.StringTable.pJoQUjjrTna(34820));
                getIPPath = Path.Combine(getIPPath, "");
                if (!string.IsNullOrEmpty(DBKey.UserIndex))
                {
                    getIPPath = Path.Combine(getIPPath, DBKey.UserIndex);
                }
                getIPPath = Path.Combine(getIPPath, ResourceStrings.StringTable.pJoQUjjrTna(63782));
                // Reading still creates the directory, so a first read leaves an empty folder
                // behind.
                if (!Directory.Exists(getIPPath))
                {
                    Directory.CreateDirectory(getIPPath);
                }                
                getIPPath = Path.Combine(getIPPath, ResourceStrings.StringTable.pJoQUjjrTna(63806));
                if (File.Exists(getIPPath))
                {
                    return File.ReadAllText(getIPPath, Encoding.Default);
                }               
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ResourceStrings.StringTable.pJoQUjjrTna(63836), ex);
            }
            // Null covers both a missing file and a caught exception, so callers cannot tell the
            // two apart.
            return null;
        }
    }
}
