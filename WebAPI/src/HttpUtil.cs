/*
 * Sends this client's HTTP API requests. Helper converts objects to and from JSON with
 * Newtonsoft.Json. APIHttpHelp joins a base address with a controller path and passes parameters
 * and request headers to HttpUtility. The base address comes from one of three places: the
 * functional host picked by the integer host type, the system-specific host picked by SystemType,
 * or the CD key host in CDKHostStr, all read from OESLibrary.ConfigInfo. Every request method
 * except the single-string Get calls GetHeaders on each call. Each such request therefore carries
 * a new timestamp, random nonce and signature.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using OESLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WebAPI
{
    /// <summary>
    /// JSON序列化和反序列化帮助类
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// JSON序列化
        /// </summary>
        public static string JsonSerializeObject(object obj)
        {
            // The '-' and ':' separators are quoted so they stay literal whatever the culture's
            // time separator is. DateTime values come out as e.g. "yyyy-MM-dd HH:mm:ss" in 24-hour
            // form.
            IsoDateTimeConverter dtConverter = new IsoDateTimeConverter();
            dtConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
            return JsonConvert.SerializeObject(obj, dtConverter);
        }

        /// <summary>
        /// JSON反序列化
        /// </summary>
        public static T JsonDeserializeObject<T>(string strJson)
        {
            return JsonConvert.DeserializeObject<T>(strJson);
        }
    }

    /// <summary>
    /// API访问帮助类
    /// </summary>
    public class APIHttpHelp
    {
        /// <summary>
        /// API服务器特征值
        /// </summary>
        private int APIHostType;
        /// <summary>
        /// Used only by the Right* methods through GetRightURL. The parameterless and int
        /// constructors leave it at this default.
        /// </summary>
        private SystemType _SystemType = SystemType.一七版从业;

        public APIHttpHelp() { }
        /// <summary>
        /// Sets only the host type. Any nonzero value makes GetAPIHostUrl use FunctionalAPIUrl2,
        /// and the system type stays at its default.
        /// </summary>
        public APIHttpHelp(int apihosttype)
        {
            APIHostType = apihosttype;
        }

        /// <summary>
        /// Sets only the system type. APIHostType stays 0, so Post and Get still go to
        /// FunctionalAPIUrl.
        /// </summary>
        public APIHttpHelp(SystemType sys)
        {
            _SystemType = sys;
        }

        /// <summary>
        /// API服务器URL字符
        /// </summary>
        private string GetAPIHostUrl()
        {
            // Host type 0 selects FunctionalAPIUrl; any other value, such as 2 from
            // ConnectionTest, selects FunctionalAPIUrl2. Both get "api/" appended before the
            // controller path.
            if (APIHostType == 0)
            {
                return OESLibrary.ConfigInfo.FunctionalAPIUrl + "api/";
            }
            else
            {
                return OESLibrary.ConfigInfo.FunctionalAPIUrl2 + "api/";
            }
        }


        /// <summary>
        /// Read from configuration when each instance is created, with "api/" appended. Being a
        /// public field, callers can replace it on an instance before calling CDKAPIGet or
        /// CDKAPIPost.
        /// </summary>
        public string CDKHostStr=OESLibrary.ConfigInfo.CDKeyAPIUrl+"api/";

        private string GetRightURL()
        {
            // Two of the system types share CSAPIUrl, and two others each have their own URL.
            // Every other value returns an empty string, so the request URL is just the controller
            // name. Unlike GetAPIHostUrl, no "api/" suffix is added here.
            switch (_SystemType)
            {
                case SystemType.从业:
                case SystemType.一七版从业:
                    return OESLibrary.ConfigInfo.CSAPIUrl;
                case SystemType.初级:
                    return OESLibrary.ConfigInfo.CJAPIUrl1;
                case SystemType.中级:
                    return OESLibrary.ConfigInfo.CJAPIUrl2;
                case SystemType.证券:
                case SystemType.基金:
                case SystemType.注会:
                default:
                    return string.Empty;

            }
        }


        /// <summary>
        /// POST 方式请求API数据
        /// </summary>
        public string Post(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpPost(GetAPIHostUrl() + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// GET 方式请求API数据
        /// </summary>
        public string Get(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpGet(GetAPIHostUrl() + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// POST 方式请求API数据
        /// </summary>
        public string RightAPIPost(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpPost(GetRightURL() + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// POST 方式请求API数据
        /// </summary>
        public string RightAPIPostJson(string APIController, Dictionary<string, string> parameters)
        {
            // The parameters are serialized into one JSON string and handed to HttpPost as the
            // body. RightAPIPost instead passes the dictionary itself.
            string result = HttpUtility.HttpPost(GetRightURL() + APIController, GetHeaders(),Helper.JsonSerializeObject(parameters));
            return result;
        }

        /// <summary>
        /// GET 方式请求API数据
        /// </summary>
        public string RightAPIGet(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpGet(GetRightURL() + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// POST 方式请求API数据
        /// </summary>
        public string CDKAPIPost(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpPost(CDKHostStr + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// GET 方式请求API数据
        /// </summary>
        public string CDKAPIGet(string APIController, Dictionary<string, string> parameters)
        {
            string result = HttpUtility.HttpGet(CDKHostStr + APIController, GetHeaders(), parameters);
            return result;
        }

        /// <summary>
        /// 以 Get 方式从服务器获取相关资料
        /// </summary>
        public string Get(string CtrlAndParas)
        {
            // Does not call GetHeaders. The caller supplies the controller together with any query
            // text as one string, and it is appended straight to the functional host URL.
            string result = HttpUtility.HttpGet(GetAPIHostUrl() + CtrlAndParas, null);
            return result;
        }

        /// <summary>
        /// 获取请求头
        /// </summary>
        /// <returns>请求头</returns>
        private Dictionary<string, string> GetHeaders()
        {
            // Seconds since the Unix epoch in UTC, rounded by Convert.ToInt64 to the nearest whole
            // second.
            TimeSpan ts = DateTime.UtcNow - DateTime.UnixEpoch;
            string timestamp = Convert.ToInt64(ts.TotalSeconds).ToString();

            byte[] nonceBytes = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(nonceBytes);
            }
            // Four random bytes read as a uint, reduced modulo 10000 and shifted by 1000, give a
            // nonce from 1000 to 10999. For example, 123456 gives 3456, then 4456.
            string nonce = (BitConverter.ToUInt32(nonceBytes, 0) % 10000 + 1000).ToString(); // 随机数

            string appKey = "YOUR_APP_KEY";
            string secret = "YOUR_APP_SECRET";
            // The signature source is the app key, timestamp, nonce and secret joined in that
            // order with no separators. The receiving side must rebuild it in the same order.
            string signature = appKey + timestamp + nonce + secret;

            using System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // The text is turned into bytes with Encoding.Default, which is UTF-8 on .NET, before
            // hashing.
            byte[] sourceByte = System.Text.Encoding.Default.GetBytes(signature);
            // The 16-byte MD5 hash is written as two lowercase hex digits per byte, giving a
            // 32-character signature.
            byte[] signatureByte = md5.ComputeHash(sourceByte);
            System.Text.StringBuilder signatureStr = new System.Text.StringBuilder();
            for (int i = 0; i < signatureByte.Length; i++)
            {
                signatureStr.Append(signatureByte[i].ToString("x2"));
            }
            signature = signatureStr.ToString();
            // Sends timestamp, nonce, app key and signature so the server can recompute the hash
            // from the same values. The secret itself is not sent.
            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers["Timestamp"] = timestamp;
            headers["Nonce"] = nonce;
            headers["AppKey"] = appKey;
            headers["Signature"] = signature;

            return headers;
        }
    }
}
