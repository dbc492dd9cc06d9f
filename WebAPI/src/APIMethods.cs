/*
 * Wraps the remote HTTP endpoints this client uses: per-system user and video queries, CD key
 * creation, lookup, update and activation, feedback, question corrections, client update data,
 * adverts and connectivity checks. Each method builds a string dictionary of parameters, creates
 * its own APIHttpHelp and sends the request. The constructor chosen (SystemType, int or none)
 * decides which base address the request goes to. The reply is parsed as a ResponseModel envelope,
 * which counts as success only when Status and ErrCode are both 0. On success, Data is turned back
 * into JSON text with ToString and parsed again into the target type. How a failure is reported
 * differs by method: an ApplicationException carrying ErrMsg, null, an empty object, 0 or false.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Data;

namespace WebAPI
{
    public static class APIMethods
    {
        /// <summary>
        /// Returns true when the system-specific UserAPP endpoint returns at least one row for the
        /// operator, kid and app key. An error envelope raises ApplicationException with the
        /// server's ErrMsg. The bare catch rethrows, so transport and JSON exceptions reach the
        /// caller unchanged.
        /// </summary>
        public static bool GetUserAppKey(SystemType sys, string operid, string kid, string appkey)
        {
            try
            {
                APIHttpHelp http = new APIHttpHelp(sys);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // Null or empty operid and kid are sent as "0", so both keys are always present.
                // The appkey is passed through as given.
                dict["operid"] = string.IsNullOrEmpty(operid) ? "0" : operid;
                dict["kid"] = string.IsNullOrEmpty(kid) ? "0" : kid;
                dict["appkey"] = appkey;

                string strJson = http.RightAPIGet("UserAPP", dict);
                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    // Data is serialized back to JSON and parsed as a DataTable. A null table or
                    // one with zero rows both count as "no key" and return false.
                    DataTable dt = Helper.JsonDeserializeObject<DataTable>(result.Data.ToString());
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    throw new ApplicationException(result.ErrMsg);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches videos across all courses and sections by sending -1 for both ids. It requests
        /// only page 1 with a page size of 1000, so anything past the first page is not read.
        /// Returns the first table of the DataSet, or null when there are no tables or the envelope
        /// reports an error.
        /// </summary>
        public static DataTable GetAllVideoBySystemType(SystemType sys)
        {
            try
            {
                APIHttpHelp http = new APIHttpHelp(sys);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["page"] = "1";
                dict["pagesize"] = "1000";
                dict["courseid"] = "-1";
                dict["sectid"] = "-1";
                
                string strJson = http.RightAPIGet("SectionVideo", dict);
                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    DataSet ds = Helper.JsonDeserializeObject<DataSet>(result.Data.ToString());
                    if (ds.Tables.Count > 0)
                    {
                        return ds.Tables[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Queries the same SectionVideo endpoint as GetAllVideoBySystemType, but sends only a vid.
        /// Every failure is folded into a null result: null Data, an error envelope, or any
        /// exception caught below.
        /// </summary>
        public static Model.VideoModel GetVideoProfileByVid(SystemType sys, string vid)
        {
            try
            {
                APIHttpHelp http = new APIHttpHelp(sys);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["vid"] = vid;

                string strJson = http.RightAPIGet("SectionVideo", dict);
                Model.ResponseModel result =Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    // A successful envelope with no payload means no profile, so null is returned
                    // before ToString would be called on it.
                    if (result.Data == null)
                    {
                        return null;
                    }
                    else
                    {
                        return Helper.JsonDeserializeObject<Model.VideoModel>(result.Data.ToString());
                    }
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the parameterless constructor, so the request goes to CDKHostStr rather than a
        /// system-specific host. There is no try block, so HTTP and JSON exceptions propagate. An
        /// error envelope yields null.
        /// </summary>
        public static Model.CDKeayCreatingFeedback CreateCDKeyBatch(string memo)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["message"] = memo;

            string strJson = http.CDKAPIPost("SerialNumber/batchcdkey", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<Model.CDKeayCreatingFeedback>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the dictionary as a JSON body through RightAPIPostJson to the host for sys, with
        /// disposeType fixed to "add". It returns true on success and otherwise throws
        /// ApplicationException with ErrMsg, so it never returns false.
        /// </summary>
        public static bool CreateWechatAccount(SystemType sys, string cdk, string qq, string taobao, string account)
        {
            APIHttpHelp http = new APIHttpHelp(sys);
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["disposeType"] = "add";
            dict["cdKey"] = cdk;
            dict["taobaoName"] = taobao;
            dict["QQNumber"] = qq;
            dict["Account"] = account;

            string strJson = http.RightAPIPostJson("useroper", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return true;
            }
            else
            {
                throw new ApplicationException(result.ErrMsg);
            }
        }

        /// <summary>
        /// Posts kid and cdkey to the CD key host and reports only whether the envelope signals
        /// success. Exceptions from the request or parsing are not caught here.
        /// </summary>
        public static bool ClearPCBinding(string kid, string cdk)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["kid"] = kid;
            dict["cdkey"] = cdk;

            string strJson = http.CDKAPIPost("SerialNumber/deletemachince", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends an empty parameter dictionary. The server alone decides the key that comes back.
        /// An error envelope yields null.
        /// </summary>
        public static Model.CDKeayCreatingFeedback CreateCDKey()
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();

            string strJson = http.CDKAPIGet("SerialNumber/cdkey", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<Model.CDKeayCreatingFeedback>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up serial records by QQ number through SerialNumber/info. Returns null both when
        /// the envelope reports an error and when Data is null, so callers cannot tell these apart.
        /// </summary>
        public static List<Model.SerialModel> QueryCDKeyInfoByQQ(string qq)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["qq"] = qq;
            // The other two filters are sent as empty strings, so the request always carries all
            // three keys. The same pattern is repeated in the taobao and keyword variants below.
            dict["taobao"] = string.Empty;
            dict["keyword"] = string.Empty;

            string strJson = http.CDKAPIGet("SerialNumber/info", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                if (result.Data == null)
                {
                    return null;
                }
                return Helper.JsonDeserializeObject<List<Model.SerialModel>>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same endpoint and null handling as QueryCDKeyInfoByQQ, with only the taobao filter
        /// filled in.
        /// </summary>
        public static List<Model.SerialModel> QueryCDKeyInfoByTaobao(string taobao)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["qq"] = string.Empty;
            dict["taobao"] = taobao;
            dict["keyword"] = string.Empty;

            string strJson = http.CDKAPIGet("SerialNumber/info", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                if (result.Data == null)
                {
                    return null;
                }
                return Helper.JsonDeserializeObject<List<Model.SerialModel>>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same endpoint and null handling as QueryCDKeyInfoByQQ, with only the keyword filter
        /// filled in.
        /// </summary>
        public static List<Model.SerialModel> QueryCDKeyInfoByKeyword(string keyword)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["qq"] = string.Empty;
            dict["taobao"] = string.Empty;
            dict["keyword"] = keyword;

            string strJson = http.CDKAPIGet("SerialNumber/info", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                if (result.Data == null)
                {
                    return null;
                }
                return Helper.JsonDeserializeObject<List<Model.SerialModel>>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Posts the full profile of one key to SerialNumber/updatecdkey. It returns true only when
        /// the payload text is exactly "1"; "0" or any other text gives false. An error envelope
        /// throws ApplicationException with ErrMsg, and the catch rethrows everything else
        /// unchanged.
        /// </summary>
        public static bool UpdateCDKeyProfiles(string kid, string cdkey, string taobao, string qq, string ordernum, string keyCourse, string memo, bool disablePC, bool disableWX)
        {
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["kid"] = kid;
                dict["cdKey"] = cdkey;
                dict["qq"] = qq;
                dict["taobao"] = taobao;

                dict["ordernum"] = ordernum;
                dict["message"] = memo;
                // remark is always sent empty and system always "0", whatever the caller passes.
                // memo goes out under the "message" key.
                dict["remark"] = string.Empty;
                dict["system"] = "0";
                dict["keyCourse"] = keyCourse;

                // Booleans are encoded as "1" for true and "0" for false. The same encoding is
                // used in CreateCDKeyWithParas.
                dict["disablePC"] = disablePC ? "1" : "0";
                dict["disableWX"] = disableWX ? "1" : "0";

                string strJson = http.CDKAPIPost("SerialNumber/updatecdkey", dict);
                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return result.Data.ToString().Equals("1");
                }
                else
                {
                    throw new ApplicationException(result.ErrMsg);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates one key with its order details and option flags, each flag sent as "1" or "0".
        /// Returns the parsed feedback, or null on an error envelope.
        /// </summary>
        public static Model.CDKeayCreatingFeedback CreateCDKeyWithParas(string taobao, string qq, string ordernum, string keyCourse, bool isQQtoKey, bool isRegisterWeb, bool isRegisterPHP, string remark, bool disablePC, bool disableWX)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["system"] = "0";
            dict["taobao"] = taobao;
            dict["qq"] = qq;
            dict["ordernum"] = ordernum;
            dict["keyCourse"] = keyCourse;
            dict["remark"] = remark;
            dict["isQQtoKey"] = isQQtoKey ? "1" : "0";
            dict["isRegisterWeb"] = isRegisterWeb ? "1" : "0";
            dict["isRegisterPHP"] = isRegisterPHP ? "1" : "0";

            dict["disablePC"] = disablePC ? "1" : "0";
            dict["disableWX"] = disableWX ? "1" : "0";

            // The request goes through Post, so it targets the functional host from GetAPIHostUrl
            // (host type 0 here) and not CDKHostStr. This differs from the other SerialNumber
            // calls.
            string strJson = http.Post("SerialNumber/nextcdkey", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<Model.CDKeayCreatingFeedback>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Activates a key for a machine through Activate/pc and returns the resulting serial
        /// record. An error envelope throws ApplicationException with ErrMsg, which lets the caller
        /// show the server's reason.
        /// </summary>
        public static Model.SerialModel TryToRegist(string cdk, string machinecode, int systype)
        {
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                // The key is normalised before sending, e.g. " ab12-cd " becomes "AB12-CD". A null
                // cdk throws here, before any request is made.
                cdk = cdk.Trim().ToUpper();

                Dictionary<string, string> dict = new Dictionary<string, string>();
                // kid is fixed to "0", weixinaccount to an empty string and register to "0". Only
                // cdkey, machine and system vary per call.
                dict["kid"] = "0";
                dict["cdkey"] = cdk;
                dict["machine"] = machinecode;
                dict["system"] = systype.ToString();
                dict["weixinaccount"] = "";
                dict["register"] = "0";

                string strJson = http.CDKAPIPost("Activate/pc", dict);
                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return Helper.JsonDeserializeObject<Model.SerialModel>(result.Data.ToString());
                }
                else
                {
                    throw new ApplicationException(result.ErrMsg);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// With a null or empty kid it delegates to GetInfoByCDK, which omits the kid key entirely.
        /// Otherwise it sends both kid and the trimmed, upper-cased key to Activate/cdkeyinfo.
        /// Either path returns null on an error envelope.
        /// </summary>
        public static Model.SerialModel GetInfoByKidAndCDK(string kid, string cdk)
        {
            if (string.IsNullOrEmpty(kid))
            {
                return GetInfoByCDK(cdk);
            }
            APIHttpHelp http = new APIHttpHelp();
            cdk = cdk.Trim().ToUpper();

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["kid"] = kid;
            dict["cdkey"] = cdk;

            string strJson = http.CDKAPIGet("Activate/cdkeyinfo", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<Model.SerialModel>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same request as GetInfoByKidAndCDK but with only the cdkey parameter. It applies the
        /// same Trim and ToUpper normalisation.
        /// </summary>
        private static Model.SerialModel GetInfoByCDK(string cdk)
        {
            APIHttpHelp http = new APIHttpHelp();
            cdk = cdk.Trim().ToUpper();

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["cdkey"] = cdk;

            string strJson = http.CDKAPIGet("Activate/cdkeyinfo", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<Model.SerialModel>(result.Data.ToString());
            }
            else
            {
                return null;
            }
        }

        #region 客户端版本升级
        /// <summary>
        /// 获取软件启动信息
        /// </summary>
        public static string GetLaunchMessage(SystemType type)
        {
            // Sends the integer value of the system type to ClientUpdate/Outline. Formatting Data
            // with "{0}" gives an empty string rather than an exception when Data is null. An
            // error envelope or any exception returns null.
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["system"] = ((int)type).ToString();

                string strJson = http.Get("ClientUpdate/Outline", dict);

                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return string.Format("{0}", result.Data);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion
                        
        #region 意见与建议

        /// <summary>
        /// Posts the system's integer value under the key "System" (capital S) and fids as given.
        /// An error envelope yields an empty DataSet instead of null.
        /// </summary>
        public static DataSet GetFeedbackReply(SystemType systype, string fids)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["System"] = ((int)systype).ToString();
            dict["fid"] = fids;

            string strJson = http.Post("feedback/ListByFid", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Helper.JsonDeserializeObject<DataSet>(result.Data.ToString());
            }
            else
            {
                return new DataSet();
            }
        }

        /// <summary>
        /// Submits one feedback entry and returns the integer the server puts in Data.
        /// Convert.ToInt32 maps a null Data to 0, so 0 means either an error envelope or no value
        /// returned.
        /// </summary>
        public static int AddFeedBack(int QId, int ErrorType, string Describe, string Submiter, SystemType systype)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["QId"] = QId.ToString();
            dict["ErrorType"] = ErrorType.ToString();
            dict["Describe"] = Describe.ToString();
            dict["Submiter"] = Submiter.ToString();
            dict["System"] = ((int)systype).ToString();

            string strJson = http.Post("feedback", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Convert.ToInt32(result.Data);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 题库纠错
        /// <summary>
        /// 添加题库纠错信息
        /// </summary>
        /// <param name="QId">题库id</param>
        /// <param name="QstType">题种</param>
        /// <param name="Text">题干</param>
        /// <param name="Options">选项</param>
        /// <param name="Tips">解析</param>
        /// <param name="Answer">答案</param>
        /// <param name="Score">分数</param>
        /// <param name="SortId">序号</param>
        /// <returns>返回纠错编号</returns>
        public static int AddToUpdateList(string QId, int QstType, string Text, string Options, string Tips, string Answer, double Score, double SortId, SystemType systype)
        {
            // Text, Options and Tips have every "+" replaced by the full-width "＋" before sending.
            // Answer and QId are sent unchanged.
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["QId"] = QId;
            dict["QstType"] = QstType.ToString();
            dict["Text"] = Text.Replace("+", "＋");
            dict["Options"] = Options.Replace("+", "＋");
            dict["Tips"] = Tips.Replace("+", "＋");
            dict["Answer"] = Answer;
            // The custom formats keep at most one decimal and drop trailing zeros, e.g. Score 2.46
            // gives "2.5", 3 gives "3" and 0 gives an empty string. SortId 12.34 gives "12.3". The
            // decimal separator follows the current culture.
            dict["Score"] = Score.ToString("#.#");
            dict["SortId"] = SortId.ToString("##.#");
            dict["System"] = ((int)systype).ToString();

            // Posts to UpdateList on the functional host and returns the server's correction
            // number from Data. An error envelope returns 0.
            string strJson = http.Post("UpdateList", dict);

            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Convert.ToInt32(result.Data);
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Posts the id under "Id" to DeleteUpdateList and returns the integer in Data. An error
        /// envelope returns 0.
        /// </summary>
        public static int DeleteUpdateList(string id)
        {
            APIHttpHelp http = new APIHttpHelp();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["Id"] = id.ToString();

            string strJson = http.Post("DeleteUpdateList", dict);
            Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
            if (result.Status == 0 && result.ErrCode == 0)
            {
                return Convert.ToInt32(result.Data);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 客户端版本升级
        /// <summary>
        /// 获取升级文件信息
        /// </summary>
        public static ClientVersionModel GetUpdateFileList(SystemType systype, string version,EnvironmentType evtype)
        {
            // Sends the current version, the system's integer value and the integer value of
            // evtype as "isNet" to ClientUpdate/Client. An error envelope or any exception yields
            // a new, empty ClientVersionModel rather than null.
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["version"] = version;
                dict["system"] = ((int)systype).ToString();
                dict["isNet"] = ((int)evtype).ToString();

                string strJson = http.Get("ClientUpdate/Client", dict);

                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return Helper.JsonDeserializeObject<Model.ClientVersionModel>(result.Data.ToString());
                }
                else
                {
                    return new ClientVersionModel();
                }
            }
            catch
            {
                return new ClientVersionModel();
            }
        }
        #endregion

        #region 习题更新
        /// <summary>
        /// 获取题库更新信息
        /// </summary>
        public static List<Model.t_updatelist> GetUpdateList(DateTime latestupdatetime, SystemType systype,string ver)
        {
            // Asks for question-bank updates newer than latestupdatetime for this system and
            // version. An error envelope or any exception yields an empty list.
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                // The time is sent as local 24-hour text with seconds and no time-zone conversion.
                // The server must read it in the same zone.
                dict["updatetime"] = latestupdatetime.ToString("yyyy-MM-dd HH:mm:ss");
                dict["system"] = ((int)systype).ToString();
                dict["version"] = ver;
                string strJson = http.Get("UpdateList/uplist", dict);

                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return Helper.JsonDeserializeObject<List<Model.t_updatelist>>(result.Data.ToString());
                }
                else
                {
                    return new List<Model.t_updatelist>();
                }
            }
            catch
            {
                return new List<Model.t_updatelist>();
            }

        }

        #endregion

        #region //广告功能
        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <param name="nums">返回数量</param>
        /// <returns>广告列表</returns>
        public static List<Model.t_ads> GetAdvertise(int nums, SystemType systype)
        {
            // Requests up to nums adverts for the system, sent as the "top" parameter. An error
            // envelope or any exception yields an empty list.
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["top"] = nums.ToString();
                dict["system"] = ((int)systype).ToString();

                string strJson = http.Get("Advertise", dict);

                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return Helper.JsonDeserializeObject<List<Model.t_ads>>(result.Data.ToString());
                }
                else
                {
                    return new List<Model.t_ads>();
                }
            }
            catch
            {
                return new List<Model.t_ads>();
            }
        }
        #endregion

        /// <summary>
        /// 测试API通道
        /// </summary>
        /// <returns>连接是否畅通</returns>
        public static bool ConnectionTest(int type = 0)
        {
            // type acts both as the host selector passed to APIHttpHelp(int) and as the path
            // suffix, so type 0 calls "feedback/0" on FunctionalAPIUrl. If that fails through an
            // error envelope or an exception, it retries once as ConnectionTest(2), which calls
            // "feedback/2" on FunctionalAPIUrl2. Any type other than 0 gets no retry, so recursion
            // stops at depth two.
            try
            {
                APIHttpHelp http = new APIHttpHelp(type);
                Dictionary<string, string> dict = new Dictionary<string, string>();

                string strJson = http.Get("feedback/" + type.ToString(), dict);

                Model.ResponseModel result = Helper.JsonDeserializeObject<Model.ResponseModel>(strJson);
                if (result.Status == 0 && result.ErrCode == 0)
                {
                    return true;
                }
                else
                {
                    if (type == 0)
                    {
                        return ConnectionTest(2);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                if (type == 0)
                {
                    return ConnectionTest(2);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 测试序列号服务器是否联通
        /// </summary>
        /// <returns>true:联通;false:断开;</returns>
        public static bool CDKServerConnectionTest()
        {
            // Sends id=6 to SerialNumber/network and compares the raw response text, not a
            // ResponseModel envelope, with "6". Only an exact match returns true. Any other text
            // or any exception returns false.
            try
            {
                APIHttpHelp http = new APIHttpHelp();
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict["id"] = "6";

                string result = http.CDKAPIGet("SerialNumber/network", dict);
                if (result == "6")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
