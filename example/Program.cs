/*
 * Points every service address in ConfigInfo at one base URL, the first argument or the local
 * default, then calls a sample of APIMethods in turn and prints each result. It files one feedback
 * and reads its replies back by the returned id, lists the videos of one system, and ends with a
 * registration attempt whose refusal is caught and printed.
 */
using System;
using System.Data;
using System.Linq;
using Model;
using OESLibrary;
using WebAPI;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0].TrimEnd('/') + "/" : "http://127.0.0.1:5080/";
            ConfigInfo.FunctionalAPIUrl = ConfigInfo.FunctionalAPIUrl2 = ConfigInfo.CDKeyAPIUrl = url;
            ConfigInfo.CSAPIUrl = url + "cs/";
            ConfigInfo.CJAPIUrl1 = url + "cj1/";
            ConfigInfo.CJAPIUrl2 = url + "cj2/";

            Console.WriteLine("ConnectionTest: " + APIMethods.ConnectionTest());
            Console.WriteLine("GetLaunchMessage: " + APIMethods.GetLaunchMessage(SystemType.一七版从业));
            foreach (t_ads ad in APIMethods.GetAdvertise(2, SystemType.一七版从业))
            {
                Console.WriteLine("GetAdvertise: " + ad.id + " " + ad.title + " until " + ad.endTime.ToString("yyyy-MM-dd"));
            }

            int id = APIMethods.AddFeedBack(1001, 1, "答案有误", "example", SystemType.一七版从业);
            Console.WriteLine("AddFeedBack: " + id);
            DataSet replies = APIMethods.GetFeedbackReply(SystemType.一七版从业, id.ToString());
            foreach (DataRow row in replies.Tables[0].Rows)
            {
                Console.WriteLine("GetFeedbackReply: " + row["c_id"] + " " + row["c_describe"] + " status " + row["c_status"]);
            }

            DataTable videos = APIMethods.GetAllVideoBySystemType(SystemType.初级);
            Console.WriteLine("GetAllVideoBySystemType: " + string.Join(", ", videos.Rows.Cast<DataRow>().Select(r => r["vid"] + " " + r["course"])));

            try
            {
                APIMethods.TryToRegist("abcd-1234", "PC-01", 2);
            }
            catch (ApplicationException e)
            {
                Console.WriteLine("TryToRegist refused: " + e.Message);
            }
        }
    }
}
