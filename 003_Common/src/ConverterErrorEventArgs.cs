/*
 * Carries a converter error's message and numeric code as event data; ERROR_CONNECTION is the only
 * code defined here.
 */
using System;

namespace Common
{
    public class ConverterErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The link to the converter failed.
        /// </summary>
        public const int ERROR_CONNECTION = 1;

        public string Message { get; private set; }
        public int ErrorCode { get; private set; }

        /// <summary>
        /// Both values are set only here, and the private setters keep them unchanged afterwards.
        /// </summary>
        public ConverterErrorEventArgs(string message, int error_code)
        {
            Message = message;
            ErrorCode = error_code;
        }
    }
}
