using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using XControls;
using Facilities;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for the three-module cooling controller. Modules 1 to 3 map to trend and
    /// log addresses 293, 294 and 295 throughout this class. Reports, printouts and live items must
    /// keep that order.
    /// Unit cooler DDC400, KITEC V21 and V22 (keys ...V210001KITEC and ...V220001KITEC). Its detail
    /// view reads the same register map as the DDC400 V20 unit cooler (200..300, clock at 283..),
    /// so the decoding, reports and polling are those of V20; the view is DV_UCDWDDC400KITECV21.
    /// </summary>
    public class PT_UC_DW_DDC_400_KITEC_21 : PT_UCDWDDC400V20, IProcessProtocolData
    {
        #region Singleton
        private static volatile PT_UC_DW_DDC_400_KITEC_21 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The field is volatile so a second thread cannot see a half-built
        /// instance between the unlocked check and the assignment.
        /// </summary>
        public static new PT_UC_DW_DDC_400_KITEC_21 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UC_DW_DDC_400_KITEC_21();
                }
            }
            return _instance;
        }
        #endregion

        public new DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view = new DV_UCDWDDC400KITECV21(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
    }
}
