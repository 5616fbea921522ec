using System;
using System.Collections.Generic;
using System.IO;
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;
using Pro.Common;

namespace Editor.Application.Command
{
    /// <summary>
    /// 标签备份与还原：the tag backup's zip is kept by the cloud file service, and a restore writes
    /// the backed-up tags back onto the account's keywords.
    /// </summary>
    public class EditCommand
    {
        /// <summary>
        /// 备份标签: uploads the zip aZipPath under the file id aZipName (which also opens the zip
        /// on restore) with the backup's name aName as its description, for the account aKey.
        /// </summary>
        public static bool Tabs_BackUp(DBKey aKey, string aZipPath, string aZipName, string aName, EFileYunType aType, EPlatform aPlatform, EProduct aProduct, int aKeywordCount)
        {
            try
            {
                var _Req = new FileSoftData_SetReq
                {
                    accid = MyConvert.ToLong(aKey.Key),
                    fid = aZipName,
                    dc = aName,
                    ft = aType,
                    pf = (Jw.Common.EPlatform)aPlatform,
                    proid = (Jw.Common.EProduct)aProduct,
                };
                var _Result = TagExport.mFileService_V2.putSoftData(_Req, new FileInfo(aZipPath));
                return _Result != null && _Result.status == ResutStatus.ok;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("备份标签出现异常!", ex);
                return false;
            }
        }

        /// <summary>
        /// 还原标签: each row's tags (a JSON list of name and colour) become the keyword's tag list
        /// (the tags' UUIDs); a tag name the account does not have yet is added with its colour.
        /// </summary>
        public static bool Tabs_Reduction(DBKey aKey, List<MTabReductionGrid> aRows)
        {
            if (aRows == null || aRows.Count == 0)
            {
                return false;
            }
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                List<MTabs> _Tabs = BTabs.GetList(_DBHelper.Conn, null) ?? new List<MTabs>();
                foreach (MTabReductionGrid _Row in aRows)
                {
                    var _Ids = new List<string>();
                    foreach (TabNameAndTagColor _Pair in MyJson.Deserialize<List<TabNameAndTagColor>>(_Row.Tabs) ?? new List<TabNameAndTagColor>())
                    {
                        MTabs _Tab = _Tabs.Find(t => t.TabsName == _Pair.TabName);
                        if (_Tab == null)
                        {
                            _Tab = new MTabs { UUID = GuidFactory.GetGuid(aKey), TabsName = _Pair.TabName, TagColor = _Pair.TabColor };
                            BTabs.Insert(_DBHelper.Conn, new List<MTabs> { _Tab });
                            _Tabs.Add(_Tab);
                        }
                        _Ids.Add(_Tab.UUID.ToString());
                    }
                    BKeyword.Update(_DBHelper.Conn, new List<long> { MyConvert.ToLong(_Row.UUID) }, MyJson.SerializeObject(_Ids), "Tabs");
                }
                return true;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("还原标签出现异常!", ex);
                return false;
            }
        }
    }
}
