using System;

namespace Model
{
    /// <summary>
    /// License key record; kid is an int here while the creation result carries kid as a string, so
    /// values crossing between them need converting.
    /// </summary>
    public class SerialModel
    {
        /// <summary>
        /// 序列号key
        /// </summary>
        public int kid { get; set; }
        /// <summary>
        /// 序列号
        /// </summary>
        public string CDKey { get; set; }
        /// <summary>
        /// 学科名称
        /// </summary>
        public string keyCourse { get; set; }
        /// <summary>
        /// 淘宝订单
        /// </summary>
        public string taobao { get; set; }
        /// <summary>
        /// QQ订单
        /// </summary>
        public string qq { get; set; }
        /// <summary>
        /// 绑定的电脑机器码
        /// </summary>
        public string machineCode { get; set; }
        /// <summary>
        /// 代理商ID
        /// </summary>
        public int operid { get; set; }
        /// <summary>
        /// 代理商账号
        /// </summary>
        public string operAccount { get; set; }
        /// <summary>
        /// 状态1已激活 0未激活 -1顶替
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// 操作系统
        /// </summary>
        public int system { get; set; }
        /// <summary>
        /// 备注 供QQ代理用
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 错误说明
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string ordernum { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime insertTime { get; set; }
        /// <summary>
        /// 开通限制天数
        /// </summary>
        public int kLimit { get; set; }
        /// <summary>
        /// 开通限制时间
        /// </summary>
        public DateTime? kLimitDate { get; set; }
        /// <summary>
        /// 序列号是否超出期限
        /// </summary>
        public bool TimeOver { get; set; }
        /// <summary>
        /// 数据库的当前时间
        /// </summary>
        public DateTime? NowTime { get; set; }

        /// <summary>
        /// 序列号是否能在PC端使用
        /// </summary>
        public int disablePC { get; set; }

        /// <summary>
        /// 序列号是否能在微信使用
        /// </summary>
        public int disableWX { get; set; }
    }
}
