/*
 * Turns a controller's raw packet into floor-plan panel state, using the protocol description
 * (ProtocolTSO) found by the controller's ProtocolKey. UpdateFPP is the entry point. After
 * refreshing the panel layout, it sets the status from controller flags, then trend values, system
 * flags and output flags. Each is read at the register offset CalAddress gives for the item's
 * address. Subclasses override single steps and hide Instance with their own singletons.
 */
using Common;
using System;
using System.Linq;
using Util;
using XProtocol.FPContainer;
using XLanguage;

namespace XProtocol.FPPProcess
{
    class BaseFPPProcess
    {
        #region SINGLETON
        /// <summary>
        /// volatile together with the double-checked lock below ensures another thread never sees a
        /// half-built instance.
        /// </summary>
        protected static volatile BaseFPPProcess mInstance = null;
        private static object syncRoot = new Object();

        public static BaseFPPProcess Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (syncRoot)
                    {
                        if (mInstance == null)
                            mInstance = new BaseFPPProcess();
                    }
                }

                return mInstance;
            }
        }

        protected BaseFPPProcess()
        {
        }
        #endregion //SINGLETON

        #region PROPERTIES
        #endregion //PROPERTIES
        #region COMMON_METHODS
        public string Res2Str(string key)
        {
            return XLang.Instance.Res2Str(key);
        }
        #endregion //COMMON_METHODS
        #region UPDATE_EPP_METHODS

        public virtual void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null || controller == null || packet == null || packet.Length <= 0)
                return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // update status about warning and running
            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected virtual void UpdateFPP_Status(FloorPlanPanel panel, Controller controller, byte[] packet)    
        {
            // Warning outranks running; a controller that is neither is shown as stopped.
            if (controller.IsWarning)
                panel.Status = (int)FloorPlanPanel.PanelStatus.WARNING;
            else if (controller.IsRunning)
                panel.Status = (int)FloorPlanPanel.PanelStatus.RUNNING;
            else
                panel.Status = (int)FloorPlanPanel.PanelStatus.STOPPED;
        }

        protected virtual void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bys = new byte[2];
            Int16 val;
            int pos = 0;
            foreach (ProtocolTrendItem ti in tso.TrendList)
            {
                pos = CalAddress.mGetConverterAddressPos(ti.Address);
                // Registers are stored high byte first. Swapping them into bys gives BitConverter
                // low byte first on a little-endian host, so packet bytes 0x01, 0x2C read as 300,
                // and 0xFF, 0xFF read as -1.
                bys[0] = packet[pos + 1];
                bys[1] = packet[pos];

                val = BitConverter.ToInt16(bys, 0);
                
                // Decimal places follow the multiplier's text: Multiply 0.1 gives "0.1" with the
                // dot at index 1, so the format is F1 and a raw 300 shows as "30.0". A multiplier
                // with no dot is printed with default formatting.
                string sMul = ti.Multiply.ToString();
                int i = sMul.IndexOf(".");
                
                if(i < 0)
                    panel.UpdateValue(ti.Address, string.Format("{0}", val * ti.Multiply));
                else
                    panel.UpdateValue(ti.Address, string.Format("{0:F" + (sMul.Length - i - 1) + "}", val * ti.Multiply));
            }
        }

        protected virtual void UpdateFPP_System(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int pos = 0;
            bool val = false;
            foreach (ProtocolSystemItem si in tso.SystemList)
            {
                pos = CalAddress.mGetConverterAddressPos(si.Address);
                // Masks up to 0x80 test the low byte at pos + 1; larger masks are shifted down 8
                // and tested against the high byte at pos, so Bit 0x0400 tests 0x04 in
                // packet[pos].
                if (si.Bit <= 0x80)
                    val = (packet[pos + 1] & si.Bit) > 0 ? true : false;
                else
                    val = (packet[pos] & (si.Bit>>8)) > 0 ? true : false;

                panel.SetSystemState(si.Index, val);
            }
        }

        protected virtual void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int pos = 0;
            bool val = false;
            // Same bit layout as the system flags, applied to the output indicators.
            foreach (ProtocolOutputItem so in tso.OutputList)
            {
                pos = CalAddress.mGetConverterAddressPos(so.Address);
                if (so.Bit <= 0x80)
                {
                    val = (packet[pos + 1] & so.Bit) > 0 ? true : false;
                }
                else
                {
                    val = (packet[pos] & (so.Bit>>8)) > 0 ? true : false;
                }
                panel.SetOutputState(so.Index, val);
            }
        }
        #endregion//UPDATE_EPP_METHODS
    }
}
