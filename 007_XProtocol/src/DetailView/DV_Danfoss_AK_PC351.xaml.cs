// Written new for the build: PT_Danfoss_AK_PC351.GetDetailView creates this view, which no file held.
// Its plainest working form: the values the handler's register map provides, as text.
using Common;
using Util;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_Danfoss_AK_PC351 : BaseDetailView
    {
        // The packet holds registers 3000 to 3210 from offset 3, as PT_Danfoss_AK_PC351.CheckRecvData
        // buffers them.
        private const ushort START_ADDR = 3000;

        public DV_Danfoss_AK_PC351()
        {
            InitializeComponent();
        }

        public DV_Danfoss_AK_PC351(Controller controller)
            : this()
        {
            this.controller = controller;
            txtDetailController.Text = this.controller.Name;
        }

        public override void InitializeUI()
        {
        }

        private double FloatValue(byte[] data, ushort address)
        {
            return CalAddress.mGetConverterAddrToFloatABCD(data, START_ADDR, address);
        }

        private int IntValue(byte[] data, ushort address)
        {
            return CalAddress.mGetConverterAddrToInt16(data, address, START_ADDR);
        }

        public override void UpdateUI(byte[] packet)
        {
            if (packet == null) return;
            if (packet.Length == 0) return;

            // Bit 0 of 3000 is the run flag, as the handler's CheckControllerIsRunning reads it.
            UpdateTextBlock(txtRun, (IntValue(packet, 3000) & 0x01) > 0 ? "Run" : "Stop");
            UpdateTextBlock(txtRefrigerant, "Refrigerant : " + DV_Danfoss_AK_PC351Model.RefrigerantType(IntValue(packet, 3003)));
            UpdateTextBlock(txtControlSensor, "Control sensor : " + DV_Danfoss_AK_PC351Model.ControlSensor(IntValue(packet, 3062)));
            UpdateTextBlock(txtOperatingMode, "Operating mode : " + DV_Danfoss_AK_PC351Model.CompressorMode(IntValue(packet, 3063)));

            // Register 3008 picks the setpoint unit, as in FPP_Danfoss_AK_PC351: saturated
            // temperature from 3018/3022, or pressure from 3016/3020.
            int type = IntValue(packet, 3008);
            if (type == 0)
            {
                UpdateTextBlock(txtControlFactor, string.Format("Sat. temp : {0:F1}℃", FloatValue(packet, 3018)));
                UpdateTextBlock(txtReference, string.Format("Reference : {0:F1}℃", FloatValue(packet, 3022)));
            }
            else if (type == 1)
            {
                UpdateTextBlock(txtControlFactor, string.Format("Pressure : {0:F1}bar", FloatValue(packet, 3016)));
                UpdateTextBlock(txtReference, string.Format("Reference : {0:F1}bar", FloatValue(packet, 3020)));
            }
            else
            {
                UpdateTextBlock(txtControlFactor, "unknown : -");
                UpdateTextBlock(txtReference, "Reference : -");
            }
            UpdateTextBlock(txtPo, string.Format("Po Pressure : {0:F1}bar", FloatValue(packet, 3027)));
            UpdateTextBlock(txtTo, string.Format("To Saturated temp. : {0:F1}℃", FloatValue(packet, 3029)));
            UpdateTextBlock(txtPc, string.Format("Pc Pressure : {0:F1}bar", FloatValue(packet, 3126)));
            UpdateTextBlock(txtTc, string.Format("Tc Saturated temp. : {0:F1}℃", FloatValue(packet, 3124)));
        }
    }
}
