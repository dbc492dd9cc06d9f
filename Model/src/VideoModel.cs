using System;

namespace Model
{
    /// <summary>
    /// Video record; identifiers, order and state are all strings, so ordering by videoOrder sorts
    /// text, where "10" comes before "9".
    /// </summary>
    public class VideoModel
    {
        /// <summary>
        /// 视频Key
        /// </summary>
        public string vid { get; set; }
        /// <summary>
        /// 课程Key
        /// </summary>
        public string courseid { get; set; }
        /// <summary>
        /// 课程名称
        /// </summary>

        public string course { get; set; }
        /// <summary>
        /// 章Key
        /// </summary>
        public string sectid { get; set; }
        /// <summary>
        /// 章名称
        /// </summary>
        public string section { get; set; }
        /// <summary>
        /// 简要说明
        /// </summary>
        public string briefExplain { get; set; }
        /// <summary>
        /// 视频说明
        /// </summary>
        public string videoExplain { get; set; }
        /// <summary>
        /// 讲师
        /// </summary>
        public string teacherName { get; set; }
        /// <summary>
        /// 视频封面图
        /// </summary>
        public string videoImage { get; set; }
        /// <summary>
        /// 视频地址
        /// </summary>
        public string videoUrl { get; set; }
        /// <summary>
        /// 视频状态
        /// </summary>
        public string videoState { get; set; }
        /// <summary>
        /// 视频顺序
        /// </summary>
        public string videoOrder { get; set; }
        /// <summary>
        /// 插入时间
        /// </summary>
        public DateTime? insertTime { get; set; }
        /// <summary>
        /// 是否付费模式0:免费听课，1:购买听课
        /// </summary>
        public int isCharge { get; set; }
    }
}
