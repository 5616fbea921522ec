using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.Online.Upload;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The pre-upload check (UploadCheckData.Check, what the upload runs before it sends) on a real SQLite
    /// file: a plan's changed keyword is among the rows to upload; a keyword whose bid the price edit
    /// marked out of range is reported with the price check's error and left out; a new sublink is among
    /// the rows to add.
    /// </summary>
    public class UploadCheckTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public UploadCheckTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editor-upcheck-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30031", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private MKeyword Keyword(DBHelper aHelper, MPlan aPlan, long aGroup, string aWord)
        {
            var keyword = new MKeyword { Word = aWord, Price = 1.5, VisitUrl = "", MobileVisitUrl = "" };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = aPlan.UUID;
            keyword.GroupUUID = aGroup;
            keyword.Tag = ETagType.Default;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(aHelper.Conn, new List<MKeyword> { keyword }));
            return keyword;
        }

        [Fact]
        public void APlansChangedKeywordIsToUpload_AndABadRowIsReportedWithItsError()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Price = 2.0 } }));
            MKeyword changed = Keyword(helper, plan, group, "roses");
            MKeyword bad = Keyword(helper, plan, group, "tulips");
            Keyword(helper, plan, group, "lilies");
            BKeyword.PriceEdit(new TaskCommand(), mKey, new List<long> { changed.UUID }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 3 });
            BKeyword.PriceEdit(new TaskCommand(), mKey, new List<long> { bad.UUID }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 1000 });

            var errors = new List<UploadCheckErrorItem>();
            var command = new TaskCommand(mKey, "check", null);
            command.ReportValueEvent += (comm, value, max, data) =>
            {
                if (data is UploadCheckProgressItem item && item.isError == true)
                    lock (errors) errors.Add(item.ErrorData);
            };

            UploadCheckResult result = UploadCheckData.Check(command, new UploadSelectInfo { DataType = EDataType.Plan, UUID = new List<long> { plan.UUID } });

            UploadCheckItem toUpload = Assert.Single(result.Result[EUploadDataType.Keyword][ETagType.Update]);
            Assert.Equal(changed.UUID, toUpload.Uuid);
            Assert.Equal(group, toUpload.GroupUuid);
            Assert.Equal(plan.UUID, toUpload.PlanUuid);
            UploadCheckErrorItem error = Assert.Single(errors);
            Assert.Equal((long)ErrorCode.KeywordPriceError, error.Code);
            Assert.Equal("tulips", error.Name);
        }

        [Fact]
        public void ANewSublinkIsAmongThePlansRowsToAdd()
        {
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Summer" };
            BPlan.SetAddDefault(mKey, plan);
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Sandals", Price = 2.0 } }));
            var sublink = new MSublink { Desc = "New in", DescUrl = "http://www.example.com/new" };
            BSublink.SetAddDefault(mKey, sublink);
            sublink.PlanUUID = plan.UUID;
            sublink.GroupUUID = group;
            BSublink.UpdateRepeat(sublink);
            BSublink.UpdateBak(sublink);
            Assert.Equal(1, BSublink.Insert(helper.Conn, new List<MSublink> { sublink }));

            UploadCheckResult result = UploadCheckData.Check(new TaskCommand(mKey, "check", null), new UploadSelectInfo { DataType = EDataType.Plan, UUID = new List<long> { plan.UUID } });

            UploadCheckItem toAdd = Assert.Single(result.Result[EUploadDataType.Sublink][ETagType.Add]);
            Assert.Equal(sublink.UUID, toAdd.Uuid);
            Assert.Equal(group, toAdd.GroupUuid);
        }
    }
}
