using System;
using System.IO;

namespace PortalDemo
{
    /// <summary>
    /// 程序文件路径
    /// </summary>
    public static class APIPath
    {
        /// <summary>
        /// 图片目录：程序目录下的Images
        /// </summary>
        public static string folderName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
    }
}
