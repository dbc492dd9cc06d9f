using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Update manifest: the client version plus the files to fetch for it.
    /// </summary>
    public class ClientVersionModel
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public decimal Version { get; set; }
        /// <summary>
        /// 是否强制升级
        /// </summary>
        public int isCompel { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updateTime { get; set; }
        /// <summary>
        /// 更新文件列表
        /// </summary>
        public List<ClientVersionItem> fileList { get; set; }
    }

    public class ClientVersionItem
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public int FileSize { get; set; }
        /// <summary>
        /// 更新目录
        /// </summary>
        public string UpdateCatalogue { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownUrl { get; set; }
        /// <summary>
        /// 压缩包版本号
        /// </summary>
        public decimal Version { get; set; }
        /// <summary>
        /// 上时文件名
        /// </summary>
        public string TempFileName { get; set; }
    }
}
