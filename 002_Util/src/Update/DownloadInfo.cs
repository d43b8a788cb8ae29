namespace Util.Update {
    /// <summary>
    /// ダウンロードファイルの基本情報を持つ
    /// This class has basic file info.
    /// </summary>
    internal class DownloadInfo {

        /// <summary>
        /// ダウンロードしたファイルのフルパス
        /// Full path for downloaded file
        /// </summary>
        public string FullPath { set; get; }

        /// <summary>
        /// ダウンロードしたファイルの名前
        /// File name of downloaded file
        /// </summary>
        public string FileName { set; get; }

        /// <summary>
        /// コンストラクタ
        /// Constructor
        /// </summary>
        /// <param name="fullpath">ダウンロードしたファイルのフルパス
        /// Full path for downloaded file</param>
        /// <param name="filename">ファイルの名前
        /// File name of downloaded file</param>
        public DownloadInfo(string fullpath, string filename) {
            // Stored as given with no null check; nothing ensures FileName matches the last
            // segment of FullPath.
            FullPath = fullpath;
            // Both setters are public, so either value can later change independently.
            FileName = filename;
        }
    }
}
