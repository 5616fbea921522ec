using System;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// Text links and windows through their validators' model entries and the windows' ToValid (what the
    /// batch edits file in a row's LocalStatus), on an account database whose account row names the domain.
    /// </summary>
    public class LinksWindowsValidateTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public LinksWindowsValidateTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-lw-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30013", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO JW_Account (Domain) VALUES (@d);";
                comm.Parameters.Add(new SQLiteParameter("@d", "example.com"));
                comm.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TextLinksNeedTwoDistinctLabelsAndLongEnoughTexts()
        {
            var links = new MLinks
            {
                Dece1 = "Roses", Text1 = "Fresh roses delivered today", Url1 = "http://www.example.com/1",
                Dece2 = "Lilies", Text2 = "Fresh lilies delivered today", Url2 = "http://www.example.com/2",
            };
            Assert.False(LinksValidate.Validate(mKey, links).IsError);

            links.Dece2 = "Roses";
            ValidResult twice = LinksValidate.Validate(mKey, links);
            Assert.Equal(14004, twice.ErrorCode);
            Assert.StartsWith("第2项", twice.Message);

            links.Dece2 = "Lilies";
            links.Text2 = "Too short";
            Assert.Equal(14001, LinksValidate.Validate(mKey, links).ErrorCode);

            // the second link emptied: only one is sent
            links.Dece2 = ""; links.Text2 = ""; links.Url2 = "";
            Assert.Equal(14002, LinksValidate.Validate(mKey, links).ErrorCode);
        }

        [Fact]
        public void WindowsNeedFourWithImagesAndTheirErrorsCarryTheRow()
        {
            var windows = new MWindows { UUID = 77 };
            for (int i = 1; i <= 4; i++)
            {
                typeof(MWindows).GetProperty("Title" + i).SetValue(windows, "Window " + i);
                typeof(MWindows).GetProperty("Description" + i).SetValue(windows, "Shop now");
                typeof(MWindows).GetProperty("Url" + i).SetValue(windows, "http://www.example.com/" + i);
                typeof(MWindows).GetProperty("Image" + i).SetValue(windows, "http://img.example.com/" + i + ".png");
            }
            Assert.False(WindowsValidate.Validate(mKey, windows).IsError);
            Assert.Empty(global::Editor.BLL.EditorDB.BWindows.ToValid(mKey, windows));

            windows.Image3 = "";
            ValidResult image = WindowsValidate.Validate(mKey, windows);
            Assert.Equal(11005, image.ErrorCode);
            Assert.StartsWith("第3个", image.Message);
            ValidResult filed = Assert.Single(global::Editor.BLL.EditorDB.BWindows.ToValid(mKey, windows));
            Assert.Equal(77, filed.UUID);
            Assert.Equal(11005, filed.ErrorCode);
            // a row marked for deletion is not checked
            windows.Tag = ETagType.Delete;
            Assert.Empty(global::Editor.BLL.EditorDB.BWindows.ToValid(mKey, windows));

            windows.Tag = ETagType.Default;
            windows.Image3 = "http://img.example.com/3.png";
            windows.Title4 = "Window 1";
            Assert.Equal(11006, WindowsValidate.Validate(mKey, windows).ErrorCode);
        }
    }
}
