/*
 * Reuses the V120 pre-cooling handler for this model and replaces only how its shared instance,
 * detail view and floor plan are made. The replacements are `new` members, not overrides. Because
 * the class lists IProcessProtocolData again, calls through that interface reach these members,
 * while calls through a PT_HVACDDC470PreCoolingV120 reference still reach the base versions.
 */
#nullable disable
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;
using OfficeOpenXml.Drawing.Chart;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// HVAC DDC470 pre-cooling controller, V132. Same register map as the V120 pre-cooling handler
    /// (its detail view writes the same run register 244 and settings); the floor plan goes through
    /// FPP_HVAC_DDC470_PellaRix_PrecoolingV132.
    /// </summary>
    class PT_HVAC_DDC470_PellaRix_PrecoolingV132 : PT_HVACDDC470PreCoolingV120, IProcessProtocolData
    {
        // Singleton Instance
        private static volatile PT_HVAC_DDC470_PellaRix_PrecoolingV132 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking on this class's own syncRoot, so this class keeps an instance and
        /// a lock of its own, apart from the base class's.
        /// </summary>
        public static new PT_HVAC_DDC470_PellaRix_PrecoolingV132 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_PellaRix_PrecoolingV132();
                }
            }

            return _instance;
        }

        public new BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;
            detailView = new DV_HVAC_DDC470_PellaRix_PrecoolingV132(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public new void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing goes to the V132 processor's shared instance, with the packet
            // passed on unchanged.
            FPP_HVAC_DDC470_PellaRix_PrecoolingV132.Instance.UpdateFPP(panel, controller, packet);
        }
    }
}
