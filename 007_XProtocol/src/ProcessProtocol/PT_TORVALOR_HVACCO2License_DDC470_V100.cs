using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Drawing;

using OfficeOpenXml;

using Common;
using Util;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// HVAC-CO₂전용, Issue 20200522 v1.00 버전 (2020.08.26)
    /// HVAC CO2 ventilation controller with licence (DDC470), TORVALOR build V100. Its detail view reads
    /// the register map of the CO2 licence controller V103 (run register 0xFC = 252, the same settings
    /// and states up to register 381), so the decoding, reports and polling are those of V103. Registered for both the V100 and the V104 key; DV_TORVALOR_HVACCO2License_DDC470_V104 is the V104 view, which no handler returns yet.
    /// </summary>
    class PT_TORVALOR_HVACCO2License_DDC470_V100 : PT_HVACCO2License_DDC470_V103, IProcessProtocolData
    {
        private static volatile PT_TORVALOR_HVACCO2License_DDC470_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Lazily creates the single shared instance. The second null check inside the lock stops
        /// two threads from both creating one. volatile makes the finished instance visible to
        /// threads that skip the lock.
        /// </summary>
        public static new PT_TORVALOR_HVACCO2License_DDC470_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TORVALOR_HVACCO2License_DDC470_V100();
                }
            }

            return _instance;
        }

        public new BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built on each call; InitializeUI must run before it is
            // returned.
            BaseDetailView detailView = new DV_TORVALOR_HVACCO2License_DDC470_V100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
    }
}
