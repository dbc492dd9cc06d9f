/*
 * Runs APIMethods against the in-process server from ServerFixture, shared by every test in the
 * class, and checks each result against the server's seed data or against state the test itself
 * creates. Tests that move a ConfigInfo address to a closed port rely on Dispose, which xUnit
 * calls after each test, to point every address back at the fixture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using OESLibrary;
using WebAPI;
using Xunit;

namespace BackEnd.Tests
{
    public class APIMethodsTests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly ServerFixture server;

        public APIMethodsTests(ServerFixture server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            ServerFixture.Point(server.Url);
        }

        [Fact]
        public void UserAppKeyOnlyWhenGranted()
        {
            // The test expects 初级 to be answered by the cj1 site, where the grant is added; grants
            // live for the fixture's lifetime, so the first assertion holds only before any grant
            // in this process.
            Assert.False(APIMethods.GetUserAppKey(SystemType.初级, "7", "8", "app"));
            ApiServer.Program.GrantUserApp("cj1", "7", "8", "app");
            Assert.True(APIMethods.GetUserAppKey(SystemType.初级, "7", "8", "app"));
        }

        [Fact]
        public void Videos()
        {
            DataTable table = APIMethods.GetAllVideoBySystemType(SystemType.初级);
            // Compared in order, so the seeded cj1 videos and their ordering must match exactly.
            Assert.Equal(new[] { "cj1-1", "cj1-2" }, table.Rows.Cast<DataRow>().Select(r => (string)r["vid"]));

            VideoModel video = APIMethods.GetVideoProfileByVid(SystemType.一七版从业, "cs-3");
            Assert.Equal("基础知识", video.course);
            Assert.Equal("21", video.sectid);
            Assert.Equal(1, video.isCharge);
            // An unknown vid gives null rather than an exception.
            Assert.Null(APIMethods.GetVideoProfileByVid(SystemType.一七版从业, "none"));
        }

        [Fact]
        public void WechatAccountOncePerKey()
        {
            Assert.True(APIMethods.CreateWechatAccount(SystemType.中级, "K-1", "123", "tb", "wx1"));
            // The server keeps one account per cdKey for the fixture's lifetime, so the second
            // call with K-1 is refused and surfaces as ApplicationException carrying the server's
            // ErrMsg.
            ApplicationException e = Assert.Throws<ApplicationException>(() => APIMethods.CreateWechatAccount(SystemType.中级, "K-1", "123", "tb", "wx2"));
            Assert.Equal("This cdKey has an account already.", e.Message);
        }

        [Fact]
        public void KeyCallsAreRefused()
        {
            // The server refuses every key call; the query and create methods turn that into null
            // or false, while UpdateCDKeyProfiles and TryToRegist throw.
            Assert.Null(APIMethods.CreateCDKey());
            Assert.Null(APIMethods.CreateCDKeyBatch("memo"));
            Assert.Null(APIMethods.CreateCDKeyWithParas("tb", "qq", "1", "初级", false, false, false, "", false, false));
            Assert.Null(APIMethods.QueryCDKeyInfoByQQ("qq"));
            Assert.Null(APIMethods.QueryCDKeyInfoByTaobao("tb"));
            Assert.Null(APIMethods.QueryCDKeyInfoByKeyword("k"));
            Assert.Null(APIMethods.GetInfoByKidAndCDK("1", "key"));
            Assert.Null(APIMethods.GetInfoByKidAndCDK(null, "key"));
            Assert.False(APIMethods.ClearPCBinding("1", "key"));
            Assert.Throws<ApplicationException>(() => APIMethods.UpdateCDKeyProfiles("1", "key", "tb", "qq", "1", "初级", "", false, false));
            Assert.Throws<ApplicationException>(() => APIMethods.TryToRegist("key", "PC", 2));
        }

        [Fact]
        public void CDKServerConnection()
        {
            Assert.True(APIMethods.CDKServerConnectionTest());
            // ClosedUrl gives a port with nothing listening, so the test must report false instead
            // of throwing; Dispose restores the address.
            ConfigInfo.CDKeyAPIUrl = ServerFixture.ClosedUrl();
            Assert.False(APIMethods.CDKServerConnectionTest());
        }

        [Fact]
        public void ConnectionFallsBackToSecondHost()
        {
            Assert.True(APIMethods.ConnectionTest());
            ConfigInfo.FunctionalAPIUrl = ServerFixture.ClosedUrl();
            // With the first host closed the call still succeeds through FunctionalAPIUrl2; only
            // when both point at the closed port does it report false.
            Assert.True(APIMethods.ConnectionTest());
            ConfigInfo.FunctionalAPIUrl2 = ConfigInfo.FunctionalAPIUrl;
            Assert.False(APIMethods.ConnectionTest());
        }

        [Fact]
        public void FeedbackIsStoredAndListed()
        {
            int first = APIMethods.AddFeedBack(11, 1, "答案错误", "tester", SystemType.从业);
            int second = APIMethods.AddFeedBack(12, 2, "解析不清", "tester", SystemType.从业);
            // The 中级 entry checks that the listing filters by system as well as by id.
            APIMethods.AddFeedBack(13, 1, "其他系统", "tester", SystemType.中级);
            DataSet ds = APIMethods.GetFeedbackReply(SystemType.从业, first + "," + second);
            Assert.Equal(new[] { "答案错误", "解析不清" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["c_describe"]));
            // An empty description is refused by the server, and AddFeedBack then gives 0.
            Assert.Equal(0, APIMethods.AddFeedBack(14, 1, "", "tester", SystemType.从业));
        }

        [Fact]
        public void UpdateListRoundTrip()
        {
            // A minute back, so the new entry's update time falls after it.
            DateTime since = DateTime.Now.AddMinutes(-1);
            int id = APIMethods.AddToUpdateList("21", 4, "1+1=?", "A.2+0", "1+1", "A", 2.5, 3, SystemType.初级);
            t_updatelist entry = APIMethods.GetUpdateList(since, SystemType.初级, "1.0").Single(u => u.c_id == id);
            // The ASCII plus signs come back as full-width ＋, so the round trip replaces each one.
            Assert.Equal("1＋1=?", entry.c_text);
            Assert.Equal("A.2＋0", entry.c_options);
            Assert.Equal(2.5m, entry.c_score);
            // Expects the count of removed entries, 1 for this id.
            Assert.Equal(1, APIMethods.DeleteUpdateList(id.ToString()));
            Assert.DoesNotContain(APIMethods.GetUpdateList(since, SystemType.初级, "1.0"), u => u.c_id == id);
        }

        [Fact]
        public void UpdateFileList()
        {
            // From 1.0 the newest seeded client for this system and environment is 1.2.
            ClientVersionModel update = APIMethods.GetUpdateFileList(SystemType.一七版从业, "1.0", EnvironmentType.单机);
            Assert.Equal(1.2m, update.Version);
            Assert.Equal(new[] { "OES.exe", "Question.db" }, update.fileList.Select(f => f.FileName));
            // From 1.2 nothing is newer, and the call gives an empty model with Version 0 and no
            // file list rather than null.
            ClientVersionModel none = APIMethods.GetUpdateFileList(SystemType.一七版从业, "1.2", EnvironmentType.单机);
            Assert.Equal(0m, none.Version);
            Assert.Null(none.fileList);
        }

        [Fact]
        public void LaunchMessageAndAdvertise()
        {
            Assert.Equal("初级：冲刺班视频已更新。", APIMethods.GetLaunchMessage(SystemType.初级));
            List<t_ads> ads = APIMethods.GetAdvertise(2, SystemType.一七版从业);
            // Only unexpired ads of the system count and at most top, here 2, are taken, so the
            // seed must yield ids 2 and 3 first.
            Assert.Equal(new[] { "2", "3" }, ads.Select(a => a.id));
        }
    }
}
