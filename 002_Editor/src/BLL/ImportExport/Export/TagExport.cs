/*
 * Backs up keyword tag data as comma-separated text and restores it from cloud backups through one
 * shared file service. GetHeader and GetLine produce a six-column layout, with plan and group
 * names taken from two static caches. The single-file branch of DecompressionFile reads that same
 * layout back by position. GetBackUpInfo pages through the remote backup list and downloads any
 * archive not yet in the local data folder, where IsLocalHave and DecompressionFile expect it as a
 * zip named after the item's dc value. Other methods edit or delete remote entries, report online
 * storage size and check or delete local files.
 */
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Pro.Common;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Prilarix.Common;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.MyModels.File;
using Privonex.MainSDK.V2.MyModels.Search;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.Api;
using App.Logging;
using Editor.BLL.EditorDB;
using Jw.Common;
using Pro.Common.HttpRequest;
namespace Editor.BLL.ImportExport.Export
{
    public class TagExport
    {
        /// <summary>
        /// Plan names keyed by plan UUID. GetLine only reads this map, so a keyword whose plan UUID
        /// has no entry is written with an empty plan name. Being static, it is shared by every
        /// call in the process.
        /// </summary>
        public static Dictionary<long, string> mPlanCache = new Dictionary<long, string>();
        /// <summary>
        /// Group names keyed by group UUID. GetLine reads it the same way, and a missing entry
        /// yields an empty group name.
        /// </summary>
        public static Dictionary<long, string> mGroupCache = new Dictionary<long, string>();

        /// <summary>
        /// Single service instance used by every online call here: listing, description edits,
        /// deletes and the storage-size query.
        /// </summary>
        public static FileService mFileService_V2 = new FileService();
        /// <summary>
        /// 获取备份文件的表头
        /// </summary>
        /// <returns></returns>
        public static string GetHeader()
        {
            // The column order must match GetLine and the positional reads in the single-file
            // branch of DecompressionFile, which take plan, group, word, UUID, ID and tags from
            // indexes 0 to 5. Reordering one without the others shifts every restored field.
            StringBuilder sbHead = new StringBuilder(30);
            sbHead.Append("方案名称");
            sbHead.Append(",");
            sbHead.Append("组名称");
            sbHead.Append(",");
            sbHead.Append("词语");
            sbHead.Append(",");
            sbHead.Append("UUID");
            sbHead.Append(",");
            sbHead.Append("ID");
            sbHead.Append(",");
            sbHead.Append("所有标签序列");
            return sbHead.ToString();
        }

        public static string GetLine(MKeyword aKeyword)
        {
            // Names default to empty strings, so a keyword missing from either cache still
            // produces a full six-field row. The row has no line terminator; the caller adds it.
            string planName = "";
            string groupName = "";
            //在缓存里面寻找方案
            if (mPlanCache.ContainsKey(aKeyword.PlanUUID))
            {
                planName = mPlanCache[aKeyword.PlanUUID];
            }
            //在缓存里寻找组
            if (mGroupCache.ContainsKey(aKeyword.GroupUUID))
            {
                groupName = mGroupCache[aKeyword.GroupUUID];
            }
            StringBuilder sbLine = new StringBuilder(30);
            sbLine.Append(planName);
            sbLine.Append(",");
            sbLine.Append(groupName);
            sbLine.Append(",");
            sbLine.Append(aKeyword.Word);
            sbLine.Append(",");
            sbLine.Append(aKeyword.UUID);
            sbLine.Append(",");
            sbLine.Append(aKeyword.ID);
            sbLine.Append(",");
            // the tags are a JSON list with commas and quotes: one quoted field
            sbLine.Append("\"" + (aKeyword.Tabs ?? "").Replace("\"", "\"\"") + "\"");
            return sbLine.ToString();
        }

        /// <summary>
        /// 剔除本地备份文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool DeleteFiles(string file)
        {
            // A locked file is left in place and the method still returns true. False comes only
            // from an exception while checking or deleting, and that exception is logged.
            try
            {
                if (File.Exists(file))
                {
                    if (!IsFileInUse(file))
                    {
                        File.Delete(file);
                    }
                }
                return true;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("剔除本地备份文件失败", ee);
                return false;
            }
        }

        /// <summary>
        /// 获取备份文件
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aProduct"></param>
        /// <param name="fSoftDataItems"></param>
        /// <returns></returns>
        public static bool GetBackUpInfo(DBKey aKey, Privonex.MainSDK.V2.MyEnums.EProduct aProduct, Privonex.MainSDK.V2.MyEnums.EPlatform aPlatform, Privonex.MainSDK.V2.MyEnums.EFileYunType yType, out List<FileSoftData_ItemRsp> fSoftDataItems)
        {
            // Starts false so every early exit reports failure. The out list is created before
            // anything else, so callers always get a non-null list, which may hold the pages
            // fetched before a failure.
            bool rBool = false;
            fSoftDataItems = new List<FileSoftData_ItemRsp>();
            try
            {
                int aPageIndex = 1;
                // The account id is the key's Key value converted to long. The cast carries
                // aPlatform by its numeric value into the other EPlatform type. The first request
                // has an empty search and asks for page 1.
                FileSoftData_QueryReq getData = new FileSoftData_QueryReq()
                {
                    accid = aKey.Key.ToLong(),
                    ft = yType,
                    pf = (Jw.Common.EPlatform)aPlatform
                };
                ((iSearch)getData).search = "";
                ((iSearch)getData).page = aPageIndex;
                var getSoft = mFileService_V2.getSoftData(getData);
                // A null response or null body on any page aborts with false. A null list inside
                // the body throws in AddRange, and the catch also turns that into false.
                if (getSoft == null) return rBool;
                var rData = getSoft.body;
                if (rData == null) return rBool;

                fSoftDataItems.AddRange(rData.list);

                // Page 1 is already read, so the loop runs from page 2 to total_page. With
                // total_page 3 it fetches pages 2 and 3; with total_page 1 it makes no further
                // requests.
                aPageIndex++;
                for (; aPageIndex <= rData.page_info.total_page; aPageIndex++)
                {
                    ((iSearch)getData).page = aPageIndex;
                    getSoft = mFileService_V2.getSoftData(getData);
                    if (getSoft == null) return rBool;
                    rData = getSoft.body;
                    if (rData == null) return rBool;

                    fSoftDataItems.AddRange(rData.list);
                }

                //正常情况下 fSoftDataItems.Count == rData.page_info.total_number
                if (fSoftDataItems.Count != rData.page_info.total_number) return false;

                //将本地没有的数据下载下来
                foreach (var fItem in fSoftDataItems)
                {
                    // Items already on disk as <dc>.zip are skipped, so repeat calls only fetch
                    // archives that are missing locally. The file is named by dc, and ed is used
                    // as the download URL.
                    if (IsLocalHave(fItem.dc)) continue;
                    GetFile(System.IO.Path.Combine(EditorConfig.DelEditorDBDataPath, fItem.dc + ".zip"), fItem.ed);
                }
                return true;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("获取备份文件失败", ee);
                return rBool;
            }
        }

        /// <summary>
        /// 更新数据库 更新条数信息
        /// </summary>
        /// <param name="aTabsInfo"></param>
        /// <returns></returns>
        public static bool UpdataTabsinfo(MTabsREduction aTabsInfo)
        {
            bool rBool = false;
            try
            {
                // A null model returns false without calling the service.
                if (aTabsInfo == null) return rBool;

                // Sends BackUpName as the new description (dc) for the remote entry identified by
                // BackUpUUID (fid).
                var update = new FileSoftDataDescriptEdit_Req()
                {
                    dc = aTabsInfo.BackUpName,
                    fid = aTabsInfo.BackUpUUID
                };

                var updateRes = mFileService_V2.updateSoftDataDesc(update);
                // Only an OK status yields true. A null response throws here, and the catch turns
                // that into false as well.
                if (updateRes.status == ResutStatus.OK)
                {
                    rBool = true;
                }
                return rBool;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("更新数据库描述号失败", ee);
                return rBool;
            }
        }

        /// <summary>
        /// 删除在线文件
        /// </summary>
        /// <param name="aTabsInfo"></param>
        /// <returns></returns>
        public static bool DelTabsInfo(MTabsREduction aTabsInfo)
        {
            bool rBool = false;
            try
            {
                if (aTabsInfo == null) return rBool;
                // Asks the service to delete exactly one remote entry, named by BackUpUUID. The
                // local zip and the extracted folder are not touched here.
                FileSoftData_DelReq file = new FileSoftData_DelReq();
                file.fids = new List<string>();
                file.fids.Add(aTabsInfo.BackUpUUID);
                var getsoft = mFileService_V2.delSoftDataFile(file);
                if (getsoft.status == ResutStatus.OK) rBool = true;
                return rBool;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("剔除本地备份文件失败", ee);
                return rBool;
            }
        }

        /// <summary>
        /// 检测本地是否存在备份文件
        /// </summary>
        /// <param name="aBackUpUUID"></param>
        /// <returns></returns>
        public static bool IsLocalHave(string aBackUpUUID)
        {
            bool rBool = false;
            try
            {
                // Callers in this class pass an item's dc value. The path must match the one
                // GetBackUpInfo downloads to and DecompressionFile extracts from.
                if (File.Exists(System.IO.Path.Combine(EditorConfig.DelEditorDBDataPath, aBackUpUUID + ".zip"))) rBool = true;
                return rBool;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("检测本地是否存在备份文件失败", ee);
                return rBool;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="saveFilePath">下载下来保存的文件名称</param>
        /// <param name="url">下载连接</param>
        /// <returns></returns>
        public static bool GetFile(string saveFilePath, string url)
        {
            try
            {
                // Issues a GET with the content type left off. There are three logged false
                // outcomes: a failed request (with its error message), a success with no data, and
                // a write error. Only a written file returns true.
                var reqData = HttpRequestBase.HttpWebRequestFile(new RequestParament(url, Pro.Common.HttpRequest.Enum.RequestMethod.GET) { disContentType = true }, 3);
                if (reqData.State == Pro.Common.HttpRequest.EWebStatus.Success)
                {
                    if (reqData.Data != null)
                    {
                        //进行保存
                        try
                        {
                            // WriteAllBytes creates the file or replaces an existing file at that
                            // path.
                            File.WriteAllBytes(saveFilePath, reqData.Data);
                            return true;
                        }
                        catch (Exception ee)
                        {
                            LogContext.GetLogger().Print.Error("文件下载失败", ee);
                            return false;
                        }
                    }
                    LogContext.GetLogger().Print.Error("文件下载失败");
                    return false;
                }
                LogContext.GetLogger().Print.Error("文件下载失败" + reqData.ErrorMessage);
                return false;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("文件下载失败", ee);
                return false;
            }
        }

        /// <summary>
        /// Returns true once the database refresh finishes. Any exception is logged and gives
        /// false, and aListModels then holds whatever rows were already added.
        /// </summary>
        public static bool DecompressionFile(DBKey aKey, FileSoftData_ItemRsp aUrl, out List<MTabReductionGrid> aListModels)
        {
            aListModels = new List<MTabReductionGrid>();
            try
            {
                List<MTabReductionGrid> rlist = new List<MTabReductionGrid>();
                string locfile = System.IO.Path.Combine(EditorConfig.DelEditorDBDataPath, aUrl.dc + ".zip");
                // The zip is named by dc, but the extraction folder is named by fid. If that
                // folder already exists, nothing is extracted and its current contents are reused.
                string toDirName = System.IO.Path.Combine(EditorConfig.DelEditorDBDataPath, aUrl.fid);
                if (!Directory.Exists(toDirName))
                {
                    // fid is also passed as the third argument to the extraction helper. A failed
                    // extraction returns false with an empty list.
                    if (!MyCompression.UnMakeZipFile(locfile, toDirName, aUrl.fid)) return false;
                }

                string[] files = Directory.GetFiles(toDirName);
                MyCSVReader csvReader = new MyCSVReader();

                // More than one file means the three-table layout (keyword.txt, tabkeyword2tab.txt
                // and tab.txt, read as GB2312). Exactly one file means the six-column export, read
                // as UTF-16. An empty folder skips both and goes straight to the query with no
                // IDs.
                if (files.Length > 1)
                {
                    List<string> files2 = files.ToList();
                    // Find returns null when no name ends with keyword.txt, and opening a null
                    // path throws into the catch.
                    string keyFile = files2.Find(p => p.EndsWith("keyword.txt"));
                    //获取csv文件里面的数据.额
                    using (StreamReader sr = new StreamReader(keyFile, Encoding.GetEncoding("gb2312")))
                    {
                        List<string> sHeader = null;
                        List<string> sLine = new List<string>();
                        while (true)
                        {
                            string str = sr.ReadLine();

                            // Reading stops at the first empty line or at end of file, so rows
                            // after a blank line are ignored.
                            if (string.IsNullOrEmpty(str))
                            {
                                break;
                            }
                            string[] s = csvReader.GetReadLine(str);
                            if (s == null && s.Length == 0) continue;

                            // The first parsed line is the header. Later fields are found by
                            // column name, so column order in the file does not matter, and a
                            // missing column leaves that property unset.
                            if (sHeader == null)
                            {
                                sHeader = s.ToList();
                                continue;
                            }

                            MTabReductionGrid aGridModel = new MTabReductionGrid();

                            //自增id
                            if (sHeader.Contains("id"))
                            {
                                aGridModel.ID = s[sHeader.IndexOf("id")];
                            }

                            //词语
                            if (sHeader.Contains("关键词"))
                            {
                                aGridModel.KeywordName = s[sHeader.IndexOf("关键词")];
                            }

                            if (sHeader.Contains("所有标签序列"))
                            {
                                // Tabs holds this column's raw value for now. The next pass uses
                                // it as a keywordId key and replaces it.
                                aGridModel.Tabs = s[sHeader.IndexOf("所有标签序列")];
                            }

                            aListModels.Add(aGridModel);
                        }
                    }

                    string tabKeyword2TabFile = files2.Find(p => p.EndsWith("tabkeyword2tab.txt"));
                    // Maps keywordId to its list of tabsId values. The map stays null until a row
                    // is read, and that null check marks the first row as the header.
                    Dictionary<string, List<string>> keywordTabList = null;

                    //获取csv文件里面的数据.额
                    using (StreamReader sr = new StreamReader(tabKeyword2TabFile, Encoding.GetEncoding("gb2312")))
                    {
                        List<string> sHeader = new List<string>();
                        while (true)
                        {
                            string str = sr.ReadLine();

                            if (string.IsNullOrEmpty(str))
                            {
                                break;
                            }
                            string[] s = csvReader.GetReadLine(str);
                            if (s == null && s.Length == 0) continue;

                            if (keywordTabList == null)
                            {
                                sHeader = s.ToList();
                                keywordTabList = new Dictionary<string, List<string>>();
                            }
                            else
                            {
                                // Data rows count only when the header has both keywordId and
                                // tabsId.
                                if (sHeader.Contains("keywordId"))
                                {
                                    if (sHeader.Contains("tabsId"))
                                    {
                                        // Rows with the same keywordId accumulate. For example,
                                        // keywordId 12 with tabsId 3 and then 7 gives 12 -> [3,
                                        // 7].
                                        if (!keywordTabList.ContainsKey(s[sHeader.IndexOf("keywordId")]))
                                        {
                                            keywordTabList[s[sHeader.IndexOf("keywordId")]] = new List<string>();
                                        }
                                        keywordTabList[s[sHeader.IndexOf("keywordId")]].Add(s[sHeader.IndexOf("tabsId")]);
                                    }
                                }
                            }
                        }
                        foreach (var item in aListModels)
                        {
                            // A keyword whose Tabs value matches a keywordId gets the comma-joined
                            // tab IDs, such as "3,7". A keyword with no match keeps its original
                            // value.
                            if (keywordTabList.ContainsKey(item.Tabs))
                            {
                                string okw = string.Join(",", keywordTabList[item.Tabs]);
                                item.Tabs = okw;

                            }
                        }
                    }

                    string tabsFile = files2.Find(p => p.EndsWith("tab.txt"));
                    // Maps tabsId to that tab's name and colour.
                    Dictionary<string, TabNameAndTagColor> tabDic = null;
                    //获取csv文件里面的数据.额
                    using (StreamReader sr = new StreamReader(tabsFile, Encoding.GetEncoding("gb2312")))
                    {
                        List<string> sHeader = new List<string>();
                        while (true)
                        {
                            string str = sr.ReadLine();

                            if (string.IsNullOrEmpty(str))
                            {
                                break;
                            }
                            string[] s = csvReader.GetReadLine(str);
                            if (s == null && s.Length == 0) continue;

                            // keywordTabList was already set by the previous pass, so the first
                            // row here falls to the tabDic == null branch and becomes this table's
                            // header.
                            if (keywordTabList == null)
                            {
                                sHeader = s.ToList();
                                keywordTabList = new Dictionary<string, List<string>>();
                            }
                            else if (tabDic == null)
                            {
                                sHeader=s.ToList();
                                tabDic = new Dictionary<string, TabNameAndTagColor>();
                            }
                            else
                            {
                                // Rows count only when the header has tabsId, 名称 and 颜色.
                                if (sHeader.Contains("tabsId"))
                                {
                                    if (sHeader.Contains("名称"))
                                    {
                                        if (sHeader.Contains("颜色"))
                                        {
                                            // The first row for a tabsId wins; later rows with the
                                            // same id are skipped.
                                            if (!tabDic.ContainsKey(s[sHeader.IndexOf("tabsId")]))
                                            {
                                                TabNameAndTagColor aTag = new TabNameAndTagColor();
                                                aTag.TabName = s[sHeader.IndexOf("名称")];
                                                aTag.TabColor = s[sHeader.IndexOf("颜色")];
                                                tabDic[s[sHeader.IndexOf("tabsId")]] = aTag;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //最后一次应交
                        foreach (var item in aListModels)
                        {
                            List<TabNameAndTagColor> aSelectDataBases = new List<TabNameAndTagColor>();
                            // Splits the comma-joined IDs from the previous pass and keeps only
                            // IDs present in tabDic. For example, "3,7,9" with only 3 and 7 known
                            // yields two entries.
                            List<string> oTabs = item.Tabs.Split(new char[] { ',' }).ToList();

                            TabNameAndTagColor aTag = null;
                            foreach (var oTabsItem in oTabs)
                            {
                                if (tabDic.TryGetValue(oTabsItem, out aTag))
                                {
                                    aSelectDataBases.Add(aTag);
                                }
                            }                           
                            // Tabs ends up as serialized JSON of the matching name and colour
                            // objects, which GetLine later writes as one quoted field. A keyword
                            // with no known tags gets an empty list serialized.
                            item.Tabs = Prilarix.Common.MyJson.SerializeObject(aSelectDataBases);
                        }
                    }
                }
                else if (files.Length == 1)
                {
                    //获取csv文件里面的数据.额
                    using (StreamReader sr = new StreamReader(files[0], Encoding.Unicode))
                    {
                        List<string> sHeader = null;
                        List<string> sLine = new List<string>();
                        while (true)
                        {
                            string str = sr.ReadLine();

                            if (string.IsNullOrEmpty(str))
                            {
                                break;
                            }
                            string[] s = csvReader.GetReadLine(str);
                            if (s == null && s.Length == 0) continue;

                            if (sHeader == null)
                            {
                                sHeader = s.ToList();
                                continue;
                            }

                            // The header row was skipped above. Fields are read by position in
                            // GetHeader's order, and a row with fewer than six fields throws into
                            // the catch, so the method returns false.
                            MTabReductionGrid aGridModel = new MTabReductionGrid();

                            //方案名称
                            aGridModel.PlanName = s[0];

                            //组名称
                            aGridModel.GroupName = s[1];

                            //词语
                            aGridModel.KeywordName = s[2];

                            //UUID
                            aGridModel.UUID = s[3];

                            //自增id
                            aGridModel.ID = s[4];

                            //所有标签序列
                            aGridModel.Tabs = s[5];
                            aListModels.Add(aGridModel);
                        }
                    }
                }

                List<SqlWhere> sqlWheres = new List<SqlWhere>();
                List<string> aValues = new List<string>();
                // dic matches query results back to rows by numeric ID. If two rows share an ID,
                // only the later one stays in dic and is refreshed from the database.
                Dictionary<long, MTabReductionGrid> dic = new Dictionary<long, MTabReductionGrid>();
                //从数据库查询数据 方案名称 组名称 词语 UUID 自增id
                if (aListModels != null && aListModels.Count > 0)
                {
                    foreach (var kItem in aListModels)
                    {
                        dic[kItem.ID.ToLong()] = kItem;
                        aValues.Add(kItem.ID);
                    }
                }
                // All collected IDs go into one IN condition on the keyword table's ID column.
                sqlWheres.Add(new SqlWhere { ColumnName = "ID", Connection = ESqlConnectionSign.And, TableName = JW_Keyword.TableName, Search = ESqlSearchSign.In, Value = aValues.ToArray() });
                SqlColumn[] sqlColumns = new SqlColumn[]
               {
               new SqlColumn(){ TableName=JW_Keyword.TableName,ColumnName="Word"},
               new SqlColumn(){TableName=JW_Keyword.TableName,ColumnName="UUID"},
               new SqlColumn(){TableName=JW_Keyword.TableName,ColumnName="ID"} };
                // Besides the selected Word, UUID and ID, the returned items carry PName and
                // GName, which are copied below.
                var qryList = BKeyword.GetListUnion(aKey, sqlWheres, null, null, sqlColumns);
                foreach (var item in qryList)
                {
                   // Every returned ID should be in dic because the query filtered on those IDs.
                   // The indexer throws for an ID that is not there, and the catch turns that into
                   // false.
                   var qitem= dic[item.ID] ;
                    if (qitem !=null)
                    {
                        // Database values overwrite the file's plan, group, word and UUID. Rows
                        // whose ID is not returned keep their file values, so in the table layout
                        // those rows have no plan or group name.
                        qitem.PlanName = item.PName;
                        qitem.GroupName = item.GName;
                        qitem.KeywordName = item.Word;
                        qitem.UUID = item.UUID.ToString();
                    }
                }
                return true;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("解压方法失败", ee);
            }
            return false;
        }

        /// <summary>
        /// 获取在线数据库所占用空间大小
        /// </summary>
        /// <returns></returns>
        public static double GetOnlineFileSize()
        {
            double lg = 0d;
            try
            {
                // Asks for the combined stored length of four backup file types in one request.
                FileSoftDataLength_Req sLong = new FileSoftDataLength_Req() { fts = new List<EFileYunType>() { EFileYunType.FtDataKeyword, EFileYunType.FtDataBatch, EFileYunType.FtDataReDig, EFileYunType.FtDataLibrary } };
                var lengthRsp = mFileService_V2.getSoftDataLength(sLong);
                // A null response or a status other than OK leaves the size at 0, as does any
                // exception.
                if (lengthRsp == null || lengthRsp.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.OK) return lg;
                lg = lengthRsp.body.lg;
            }
            catch (Exception ee)
            {
                LogContext.GetLogger().Print.Error("获取在线数据库所占用空间大小失败", ee);
            }
            // The byte count is converted to long and then to megabytes. For example, 5,242,880
            // bytes gives 5.0.
            return TagExport.ByteConvertToMB(lg.ToLong(0));
        }

        /// <summary>
        /// 检测文件是否被占用
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsFileInUse(String fileName)
        {
            // Starts as true so that any failure to open counts as in use.
            bool inUse = true;

            FileStream fs = null;
            try
            {
                // FileShare.None makes the open fail while another handle holds the file. A
                // missing file or denied access also throws, so those cases report true as well.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read,
FileShare.None);
                inUse = false;

            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    // The stream is closed at once, so the check itself leaves no lock on the
                    // file.
                    fs.Close();
                }
            }
            return inUse;//true表示正在使用,false没有使用
        }
        public static double ByteConvertToMB(long aSize)
        {
            // Divides by 1024 twice in floating point, so 1,572,864 bytes gives 1.5.
            return aSize / 1024d / 1024d;
        }
    }
}
