// Stand-in for the product's web services, for tests and the example: the functional API (/api/),
// the course sites (/cs/, /cj1/, /cj2/) and the serial-number server (/api/SerialNumber, /api/Activate).
// Seed data comes from data.json beside it; what the calls add is kept in memory. The serial-number
// part is a licence server stand-in: it refuses every request. Start it with --urls http://127.0.0.1:5080.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiServer
{
    public static class Program
    {
        private const string Secret = "YOUR_APP_SECRET";
        private const string KeyRefusal = "This stand-in issues, activates, changes and looks up no key.";
        private static readonly string[] Sites = { "cs", "cj1", "cj2" };
        private static readonly JObject seed = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
        private static readonly object sync = new object();
        private static readonly List<FeedbackReply> feedbacks = new List<FeedbackReply>();
        private static readonly List<t_updatelist> updates = new List<t_updatelist>();
        private static readonly Dictionary<string, List<Dictionary<string, string>>> grants = Sites.ToDictionary(s => s, s => new List<Dictionary<string, string>>());
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> accounts = Sites.ToDictionary(s => s, s => new Dictionary<string, Dictionary<string, string>>());
        private static int lastId;

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Grants an app on one course site. The grant list starts empty; only a test's own call adds to it.
        /// </summary>
        public static void GrantUserApp(string site, string operid, string kid, string appkey)
        {
            lock (sync)
            {
                grants[site].Add(new Dictionary<string, string> { ["operid"] = operid, ["kid"] = kid, ["appkey"] = appkey });
            }
        }

        public static WebApplication Build(string[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(args).Build();
            app.Use(async (context, next) =>
            {
                IHeaderDictionary h = context.Request.Headers;
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes((string)h["AppKey"] + (string)h["Timestamp"] + (string)h["Nonce"] + Secret));
                if (h["Signature"] != Convert.ToHexStringLower(hash))
                {
                    await Refuse("Signature does not match.").ExecuteAsync(context);
                    return;
                }
                try
                {
                    await next(context);
                }
                catch (Exception e)
                {
                    await Refuse(e.Message).ExecuteAsync(context);
                }
            });

            app.MapGet("/api/feedback/{type}", (string type) => Reply(null));
            app.MapPost("/api/feedback", async (HttpRequest request) =>
            {
                IFormCollection form = await request.ReadFormAsync();
                if (string.IsNullOrEmpty(form["Describe"]))
                {
                    return Refuse("Describe is empty.");
                }
                FeedbackReply report = new FeedbackReply { c_qid = int.Parse(form["QId"]), c_errortype = int.Parse(form["ErrorType"]), c_describe = form["Describe"], c_date = DateTime.Now, c_submiter = form["Submiter"], c_status = 0, c_system = int.Parse(form["System"]) };
                lock (sync)
                {
                    report.c_id = ++lastId;
                    feedbacks.Add(report);
                }
                return Reply(report.c_id);
            });
            app.MapPost("/api/feedback/ListByFid", async (HttpRequest request) =>
            {
                IFormCollection form = await request.ReadFormAsync();
                int system = int.Parse(form["System"]);
                string[] ids = ((string)form["fid"]).Split(',');
                lock (sync)
                {
                    return Reply(new { Table = feedbacks.Where(f => f.c_system == system && ids.Contains(f.c_id.ToString())).ToList() });
                }
            });
            app.MapPost("/api/UpdateList", async (HttpRequest request) =>
            {
                IFormCollection form = await request.ReadFormAsync();
                t_updatelist entry = new t_updatelist { c_qid = int.Parse(form["QId"]), c_questiontype = int.Parse(form["QstType"]), c_text = form["Text"], c_options = form["Options"], c_tips = form["Tips"], c_answer = form["Answer"], c_score = Number(form["Score"]), c_sortid = Number(form["SortId"]), c_updatetime = DateTime.Now, c_system = int.Parse(form["System"]) };
                lock (sync)
                {
                    entry.c_id = ++lastId;
                    updates.Add(entry);
                }
                return Reply(entry.c_id);
            });
            app.MapPost("/api/DeleteUpdateList", async (HttpRequest request) =>
            {
                int id = int.Parse((await request.ReadFormAsync())["Id"]);
                lock (sync)
                {
                    return Reply(updates.RemoveAll(u => u.c_id == id));
                }
            });
            app.MapGet("/api/UpdateList/uplist", (HttpRequest request) =>
            {
                DateTime after = DateTime.ParseExact(request.Query["updatetime"], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                int system = int.Parse(request.Query["system"]);
                lock (sync)
                {
                    return Reply(updates.Where(u => u.c_system == system && u.c_updatetime > after).ToList());
                }
            });
            app.MapGet("/api/ClientUpdate/Client", (HttpRequest request) =>
            {
                decimal version = decimal.Parse(request.Query["version"], CultureInfo.InvariantCulture);
                int system = int.Parse(request.Query["system"]), isNet = int.Parse(request.Query["isNet"]);
                JToken newest = seed["clients"].Where(c => (int)c["system"] == system && (int)c["isNet"] == isNet && (decimal)c["Version"] > version).OrderByDescending(c => (decimal)c["Version"]).FirstOrDefault();
                return Reply(newest?.ToObject<ClientVersionModel>());
            });
            app.MapGet("/api/ClientUpdate/Outline", (HttpRequest request) => Reply((string)seed["launch"][(string)request.Query["system"]]));
            app.MapGet("/api/Advertise", (HttpRequest request) =>
            {
                int top = int.Parse(request.Query["top"]), system = int.Parse(request.Query["system"]);
                return Reply(seed["ads"].Where(a => (int)a["system"] == system && (DateTime)a["endTime"] > DateTime.Now).Take(top).Select(a => a.ToObject<t_ads>()).ToList());
            });

            app.MapGet("/api/SerialNumber/network", (HttpRequest request) => Results.Text((string)request.Query["id"]));
            app.Map("/api/SerialNumber/{**rest}", () => Refuse(KeyRefusal));
            app.Map("/api/Activate/{**rest}", () => Refuse(KeyRefusal));

            foreach (string site in Sites)
            {
                List<VideoModel> videos = seed["videos"][site].ToObject<List<VideoModel>>();
                app.MapGet("/" + site + "/SectionVideo", (HttpRequest request) =>
                {
                    IQueryCollection q = request.Query;
                    if (q.ContainsKey("vid"))
                    {
                        return Reply(videos.FirstOrDefault(v => v.vid == (string)q["vid"]));
                    }
                    string courseid = q["courseid"], sectid = q["sectid"];
                    int page = int.Parse(q["page"]), pagesize = int.Parse(q["pagesize"]);
                    return Reply(new { Table = videos.Where(v => (courseid == "-1" || v.courseid == courseid) && (sectid == "-1" || v.sectid == sectid)).OrderBy(v => v.videoOrder, StringComparer.Ordinal).Skip((page - 1) * pagesize).Take(pagesize).ToList() });
                });
                app.MapGet("/" + site + "/UserAPP", (HttpRequest request) =>
                {
                    IQueryCollection q = request.Query;
                    lock (sync)
                    {
                        return Reply(grants[site].Where(g => g["operid"] == q["operid"] && g["kid"] == q["kid"] && g["appkey"] == q["appkey"]).ToList());
                    }
                });
                app.MapPost("/" + site + "/useroper", async (HttpRequest request) =>
                {
                    Dictionary<string, string> body = await request.ReadFromJsonAsync<Dictionary<string, string>>();
                    if (body["disposeType"] != "add")
                    {
                        return Refuse("Only disposeType add is handled.");
                    }
                    if (string.IsNullOrEmpty(body["Account"]))
                    {
                        return Refuse("Account is empty.");
                    }
                    lock (sync)
                    {
                        return accounts[site].TryAdd(body["cdKey"], body) ? Reply(null) : Refuse("This cdKey has an account already.");
                    }
                });
            }
            return app;
        }

        private static decimal Number(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : decimal.Parse(text, CultureInfo.InvariantCulture);
        }

        private static IResult Reply(object data)
        {
            return Results.Text(JsonConvert.SerializeObject(new ResponseModel { Data = data }), "application/json");
        }

        private static IResult Refuse(string why)
        {
            return Results.Text(JsonConvert.SerializeObject(new ResponseModel { Status = 1, ErrMsg = why }), "application/json");
        }
    }
}
