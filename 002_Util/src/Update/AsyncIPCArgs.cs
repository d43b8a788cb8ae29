using System;

namespace Util.Update {
    /// <summary>
    /// Event data holding one IPC message, which only this class can set.
    /// </summary>
    internal class AsyncIPCArgs : EventArgs {
        /// <summary>
        /// IPCメッセージ
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// AsyncIPCArgsのコンストラクタ
        /// </summary>
        /// <param name="msg">IPCメッセージ</param>
        public AsyncIPCArgs(string msg) {
            Message = msg;
        }
    }
}
