/*
 * Holds the single shared instance of the protocol class and creates it lazily on the first
 * request.
 */
using System.Windows;
using System.Drawing.Drawing2D;
using XControls;
using Common;
using XProtocol;
using Util;

using OfficeOpenXml;


using OfficeOpenXml.Drawing.Chart;
using Facilities;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {

        private static volatile PT_UC2013T_BHV110 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building an instance. volatile
        /// keeps the published reference visible to every thread.
        /// </summary>
        public static PT_UC2013T_BHV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2013T_BHV110();
                }
            }

            return _instance;
        }
    }
}
