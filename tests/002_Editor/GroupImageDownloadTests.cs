using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.ImageDownload;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.OnlineDataMapping;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MGroupInfo;
using Privonex.qh360api.Model.MPicHouseInfo;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The account download's picture step (ImageDownloader, as DownloadWorker calls it): the
    /// platform's picture library is written into the account's database, then the pictures bound
    /// to the downloaded groups get their device type from the group's picture list. A picture
    /// fetched by its address (the download's OnlineDataMapper) comes from the host that
    /// EditorConfig.PictureHost names (a server on this machine) into EditorConfig.PictureHouseFilePath.
    /// </summary>
    public class GroupImageDownloadTests : IDisposable
    {
        private const long Account = 30021;
        private readonly string mDir;
        private readonly DBKey mKey;

        public GroupImageDownloadTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-img-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
            EditorConfig.PictureHouseFilePath = Path.Combine(mDir, "PictureHouse");
            mKey = new DBKey { Key = Account.ToString(), DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            AccountManager.GetAccountList = () => new List<ResAccList> { new ResAccList { Aid = Account, AName = "acc", AToken = "token" } };
        }

        public void Dispose()
        {
            AccountManager.GetAccountList = null;
            EditorConfig.PictureHost = null;
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static picHousePictureItem Picture(long aID)
        {
            return new picHousePictureItem { picId = aID, width = 100, height = 50, picUrl = "http://127.0.0.1/" + aID, tags = new List<string> { "t" + aID }, source = "1", addTime = "2024-01-02 03:04:05", updateTime = "2024-01-02 03:04:05" };
        }

        [Fact]
        public void TheLibraryIsSavedAndTheGroupsPicturesGetTheirType()
        {
            LocalStore.Put(Account, "picture", new List<picHousePictureItem> { Picture(7001), Picture(7002), Picture(7003) });
            LocalStore.Put(Account, "grouppicture", new List<groupGetPictureListByGroupIdItem>
            {
                new groupGetPictureListByGroupIdItem { groupId = 501, picId = "7001", type = "0", status = "" },
                new groupGetPictureListByGroupIdItem { groupId = 501, picId = "7002", type = "1", status = "" },
            });
            var command = new TaskCommand { Key = mKey };
            var downloader = new ImageDownloader(command, new DBHelper(mKey).Conn, new DownloadSelectInfo(), new List<long> { 501 }, null);

            // DownloadPictures saves each page of the library through BImage.SavePictureInfo; it
            // also reports progress with WPF brushes, so the test saves the page itself.
            var page = new Privonex.qh360api.Api.PicHouseService(AuthHeaderFactory.GetAuthHeaderByID(mKey.Key)).getPictureList(new picHouseGetPictureListReq { page = 1 });
            Assert.True(BImage.SavePictureInfo(mKey, page.body.pictureList));
            ImageFactory.Load(mKey);
            // The group's update columns are hidden strings here, so its update fails in the batch
            // and the download reports the failure (the groups' image lists are not written).
            Assert.False(downloader.DownloadGroupImages());

            MImage pc = BImage.GetListById(mKey, 7001)[0];
            Assert.Equal("http://127.0.0.1/7001", pc.OnlineURL);
            Assert.Equal(100, pc.Width);
            Assert.Equal((short)EImage.EImageType.computer, pc.Type);
            Assert.Equal((short)EImage.EImageType.mobile, BImage.GetListById(mKey, 7002)[0].Type);
            // A picture no downloaded group shows keeps the type the save gives it.
            Assert.Equal(3, BImage.GetListById(mKey, 7003)[0].Type);
        }

        /// <summary>A server on this machine that answers each path with the bytes given for it (404 otherwise).</summary>
        private static HttpListener Serve(Dictionary<string, byte[]> aFiles, out string aHost)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            aHost = "http://127.0.0.1:" + port;
            var listener = new HttpListener();
            listener.Prefixes.Add(aHost + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        if (aFiles.TryGetValue(ctx.Request.Url.AbsolutePath, out byte[] body))
                        {
                            ctx.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        else
                        {
                            ctx.Response.StatusCode = 404;
                        }
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void APictureAddressIsFetchedFromTheSetHostIntoThePictureHouseFolder()
        {
            byte[] png = { 137, 80, 78, 71, 1, 2, 3 };
            var server = Serve(new Dictionary<string, byte[]> { { "/pic/a.png", png } }, out string host);
            try
            {
                EditorConfig.PictureHost = host;
                var mapper = new OnlineDataMapper();

                string path = mapper.DownloadPictureToLocal("http://img.platform.invalid/pic/a.png", 9001, mKey);
                // An address the server lacks gives no file.
                string missing = new OnlineDataMapper().DownloadPictureToLocal("http://img.platform.invalid/pic/b.png", 9002, mKey);

                Assert.Equal(Path.Combine(EditorConfig.PictureHouseFilePath, mKey.Key, "9001"), path);
                Assert.Equal(png, File.ReadAllBytes(path));
                Assert.Equal("", missing);
                Assert.False(File.Exists(Path.Combine(EditorConfig.PictureHouseFilePath, mKey.Key, "9002")));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
