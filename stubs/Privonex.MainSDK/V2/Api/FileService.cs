// Stand-in for Privonex.MainSDK.V2.Api.FileService (the maker's cloud file service: a program keeps
// files such as its settings backup there for the signed-in user). The service can't be had: each
// user's files are kept under StoreFolder/<user id>/<file id>/ (environment PRIVONEX_FILESERVICE_STORE,
// else a folder under the temp folder), and a stored file's download address is served by a
// listener on this machine (127.0.0.1, port from PRIVONEX_FILESERVICE_PORT, else a free one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.File;
using Privonex.MainSDK.V2.MyModels.Search;

namespace Privonex.MainSDK.V2.Api
{
    public class FileService
    {
        public static string StoreFolder =
            Environment.GetEnvironmentVariable("PRIVONEX_FILESERVICE_STORE")
            ?? Path.Combine(Path.GetTempPath(), "privonex-fileservice");

        private const string EntryFile = "entry.json";

        private static readonly object sync = new object();

        private static string baseAddress;

        private class Entry
        {
            public string fid;
            public string dc;
            public string name;
            public long accid;
            public Jw.Common.EProduct proid;
            public Jw.Common.EPlatform pf;
            public EFileYunType ft;
            public DateTime created;
        }

        /// <summary>Stores a file for the signed-in user; answers its id and download address.</summary>
        public Result<YunFileDownUrlRsp> putSoftData(FileSoftData_SetReq args, FileInfo file)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<YunFileDownUrlRsp>();
            }
            if (file == null || !file.Exists)
            {
                return new Result<YunFileDownUrlRsp> { status = ResutStatus.fail, head = new ResultHeader { s = 400, des = "no file" } };
            }
            var entry = new Entry { fid = string.IsNullOrEmpty(args.fid) ? Guid.NewGuid().ToString("N") : Path.GetFileName(args.fid), dc = args.dc, accid = args.accid, name = file.Name, proid = args.proid, pf = args.pf, ft = args.ft, created = DateTime.Now };
            string dir = Path.Combine(StoreFolder, user.Uid.ToString(), entry.fid);
            Directory.CreateDirectory(dir);
            file.CopyTo(Path.Combine(dir, entry.name));
            System.IO.File.WriteAllText(Path.Combine(dir, EntryFile), JsonConvert.SerializeObject(entry));
            return new Result<YunFileDownUrlRsp> { status = ResutStatus.ok, head = new ResultHeader(), body = new YunFileDownUrlRsp { fid = entry.fid, ed = Address(user.Uid, entry) } };
        }

        /// <summary>
        /// The signed-in user's files of the asked product (when given), platform, kind and account
        /// (when given), newest first, all on page 1.
        /// </summary>
        public Result<iSearchData<FileSoftData_ItemRsp>> getSoftData(FileSoftData_QueryReq args)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<iSearchData<FileSoftData_ItemRsp>>();
            }
            var list = Entries(user.Uid)
                .Where(e => (args.proid == default(Jw.Common.EProduct) || e.proid == args.proid) && e.pf == args.pf && e.ft == args.ft && (args.accid == 0 || e.accid == args.accid))
                .OrderByDescending(e => e.created)
                .Select(e => new FileSoftData_ItemRsp { fid = e.fid, dc = e.dc, ed = Address(user.Uid, e), cdd = e.created.ToString("yyyy-MM-dd HH:mm:ss") })
                .ToList();
            int total = list.Count;
            if (args.page > 1)
            {
                list = new List<FileSoftData_ItemRsp>();
            }
            return new Result<iSearchData<FileSoftData_ItemRsp>> { status = ResutStatus.ok, head = new ResultHeader(), body = new iSearchData<FileSoftData_ItemRsp> { list = list, page_info = new PageInfo { total_page = 1, total_number = total } } };
        }

        /// <summary>Gives one of the signed-in user's files a new description.</summary>
        public Result updateSoftDataDesc(FileSoftDataDescriptEdit_Req args)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            string file = Path.Combine(StoreFolder, user.Uid.ToString(), Path.GetFileName(args.fid ?? ""), EntryFile);
            if (!System.IO.File.Exists(file))
            {
                return new Result { status = ResutStatus.fail, head = new ResultHeader { s = 404, des = "no file" } };
            }
            var entry = JsonConvert.DeserializeObject<Entry>(System.IO.File.ReadAllText(file));
            entry.dc = args.dc;
            System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(entry));
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        /// <summary>The space, in bytes, that the signed-in user's files of the asked kinds take.</summary>
        public Result<FileSoftDataLength_Rsp> getSoftDataLength(FileSoftDataLength_Req args)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<FileSoftDataLength_Rsp>();
            }
            var kinds = args.fts ?? new List<EFileYunType>();
            long length = Entries(user.Uid).Where(e => kinds.Contains(e.ft))
                .Select(e => new FileInfo(Path.Combine(StoreFolder, user.Uid.ToString(), e.fid, e.name)))
                .Where(f => f.Exists).Sum(f => f.Length);
            return new Result<FileSoftDataLength_Rsp> { status = ResutStatus.ok, head = new ResultHeader(), body = new FileSoftDataLength_Rsp { lg = length } };
        }

        /// <summary>Deletes the signed-in user's files by id.</summary>
        public Result delSoftDataFile(FileSoftData_DelReq args)
        {
            var user = StandInService.CurrentUser();
            if (user == null)
            {
                return StandInService.NotSignedIn<object>();
            }
            foreach (string fid in args.fids ?? new List<string>())
            {
                string dir = Path.Combine(StoreFolder, user.Uid.ToString(), Path.GetFileName(fid));
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            return new Result { status = ResutStatus.ok, head = new ResultHeader() };
        }

        private static List<Entry> Entries(long uid)
        {
            string userDir = Path.Combine(StoreFolder, uid.ToString());
            if (!Directory.Exists(userDir))
            {
                return new List<Entry>();
            }
            return Directory.GetDirectories(userDir)
                .Select(d => Path.Combine(d, EntryFile))
                .Where(System.IO.File.Exists)
                .Select(f => JsonConvert.DeserializeObject<Entry>(System.IO.File.ReadAllText(f)))
                .ToList();
        }

        private static string Address(long uid, Entry entry)
        {
            return BaseAddress() + uid + "/" + entry.fid + "/" + Uri.EscapeDataString(entry.name);
        }

        /// <summary>Starts the listener that serves the stored files (once per process).</summary>
        private static string BaseAddress()
        {
            lock (sync)
            {
                if (baseAddress == null)
                {
                    int port;
                    int.TryParse(Environment.GetEnvironmentVariable("PRIVONEX_FILESERVICE_PORT"), out port);
                    baseAddress = Stubs.LoopbackFileHost.Start(parts => parts.Length == 3
                        ? Path.Combine(StoreFolder, Path.GetFileName(parts[0]), Path.GetFileName(parts[1]), Path.GetFileName(Uri.UnescapeDataString(parts[2])))
                        : null, port);
                }
                return baseAddress;
            }
        }
    }
}
