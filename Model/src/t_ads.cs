/*
 * Advertisement model whose six public properties each read and write their own private backing
 * field with no checks. Any value, including a null or empty string, is stored and returned
 * exactly as given.
 */
using System;

namespace Model
{
    /// <summary>
    /// t_ads:广告模型
    /// </summary>
    public class t_ads
    {
        private string _id;
        private string _title;
        private string _imgUrl;
        private string _operateType;
        private string _operateKey;
        /// <summary>
        /// This DateTime is not nullable, so an ad built without an end time carries
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _endTime;
        /// <summary>
        /// 序列号
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 广告标题
        /// </summary>
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// 广告图片
        /// </summary>
        public string imgUrl
        {
            get { return _imgUrl; }
            set { _imgUrl = value; }
        }
        /// <summary>
        /// 操作类型(0、跳转到新页面 1、弹窗公告)
        /// </summary>
        public string operateType
        {
            // The value is kept as a string with no parsing, so anything other than the documented
            // 0 or 1 passes through unchanged.
            get { return _operateType; }
            set { _operateType = value; }
        }
        /// <summary>
        /// 操作的编号(当操作类型为0时为文章ID当操作类型位1时为公告ID)
        /// </summary>
        public string operateKey
        {
            get { return _operateKey; }
            set { _operateKey = value; }
        }
        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
    }
}
