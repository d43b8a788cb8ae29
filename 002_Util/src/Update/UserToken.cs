/*
 * Holds a host name and a first-in, first-out list of download entries built from full path and
 * file name pairs. Callers add entries, check whether any remain, then take them one at a time
 * from the front.
 */
using System;
using System.Collections.Generic;


namespace Util.Update
{
    class UserToken
    {
        /// <summary>
        /// host域名
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// 下载文件列表
        /// </summary>
        List<DownloadInfo> _files;


        public UserToken()
        {
            _files = new List<DownloadInfo>();
        }

        /// <summary>
        /// 添加下载文件
        /// </summary>
        /// <param name="fullpath"></param>
        /// <param name="filename"></param>
        public void AddDownFiles(string fullpath, string filename)
        {
            _files.Add(new DownloadInfo(fullpath, filename));
        }

        /// <summary>
        /// 获取下载文件
        /// </summary>
        /// <returns></returns>
        public DownloadInfo GetNextFile()
        {
            DownloadInfo info = null;

            // An empty list yields null rather than an exception.
            if (_files.Count == 0)
                info = null;
            else
            {
                info = _files[0];
                // RemoveAt(0) shifts the remaining entries forward, so each entry is handed out
                // once and the next call returns what was second.
                _files.RemoveAt(0);
                Console.WriteLine(info);
            }

            return info;
        }

        /// <summary>
        /// 是否存在下一个下载文件
        /// </summary>
        /// <returns></returns>
        public bool IsExistNextFile()
        {
            return _files.Count > 0;
        }
    }
}
