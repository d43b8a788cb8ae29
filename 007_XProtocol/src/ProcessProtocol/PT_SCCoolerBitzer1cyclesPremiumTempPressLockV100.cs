using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller model: polling requests, reply buffering, alarm and
    /// run-state decoding, setting-change text, trend logging, daily report layout and
    /// list/detail/floor-plan views.
    /// Screw cooler 1-cycle premium with temperature/pressure lock, V100. Its detail view reads the
    /// register map of the temperature/pressure premium V340 (run register 0xF4, the same settings and
    /// states), so the decoding is that of V340; the floor plan goes through
    /// FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 : PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340, IProcessProtocolData
    {
        #region Singleton Instance
        private static volatile PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The volatile field keeps a second thread from seeing a partly
        /// built instance between the outer check and the lock.
        /// </summary>
        public static new PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SCCoolerBitzer1cyclesPremiumTempPressLockV100();
                }
            }
            return _instance;
        }
        #endregion

        public new XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100(controller);
            view.InitializeUI();
            return view;
        }

        public new void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the shared FPP_SCDDC470SCREW1CYCLEPREMIUMV201001
            // processor.
            XProtocol.FPPProcess.FPP_SCCoolerBitzer1cyclesPremiumTempPressLockV100.Instance.UpdateFPP(panel, controller, packet);
        }
    }
}
