// Written new for the build: PT_MC8PT_V301.GetDetailView creates this view, which no file held.
// Its plainest working form: the values the handler's register map provides, as text.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Common;

namespace XProtocol.DetailView
{
    public partial class DV_MC8PT_V301 : BaseDetailView
    {
        private TextBlock[] sensors;
        private Dictionary<string, string> names = null;

        public DV_MC8PT_V301()
        {
            InitializeComponent();
            sensors = new TextBlock[] { txtS1, txtS2, txtS3, txtS4, txtS5, txtS6, txtS7, txtS8 };
        }

        public DV_MC8PT_V301(Controller controller)
            : this()
        {
            this.controller = controller;
            txtDetailController.Text = this.controller.Name;
            // Sensor names S1 to S8, as PT_MC8PT_V301.InitAdditionalData makes them.
            names = (Dictionary<string, string>)controller.additional_List["MC8PT"];
        }

        public override void InitializeUI()
        {
        }

        public override void UpdateUI(byte[] packet)
        {
            if (packet == null) return;
            if (packet.Length < 99) return;

            // Byte offsets as PT_MC8PT_V301 reads them: 78 bit 0 run, 79 low alarms, 80 high alarms,
            // 81 digital inputs (bits 6, 7), 82 sensor faults, 56 enabled sensors (bit n for sensor
            // n+1), 83 on the readings, two bytes each, high byte first, in tenths of a degree.
            UpdateTextBlock(txtRun, (packet[78] & 0x01) > 0 ? "Run" : "Stop");
            for (int i = 0; i < 8; i++)
            {
                int bit = 1 << i;
                string text = "-";
                if ((packet[56] & bit) > 0 && (packet[82] & bit) == 0)
                {
                    short value16 = BitConverter.ToInt16(new byte[] { packet[84 + i * 2], packet[83 + i * 2] }, 0);
                    text = (value16 * 0.1).ToString() + "℃";
                }
                if ((packet[80] & bit) > 0) text += " " + Res2Str("alarm_high_temper");
                if ((packet[79] & bit) > 0) text += " " + Res2Str("alarm_low_temper");
                if ((packet[82] & bit) > 0) text += " sensor_alarm";
                string name = names != null ? names["S" + (i + 1)] : "S" + (i + 1);
                UpdateTextBlock(sensors[i], name + " : " + text);
            }
            UpdateTextBlock(txtDI, String.Format("DI1 : {0}, DI2 : {1}",
                (packet[81] & 0x40) > 0 ? Res2Str("warning") : "-",
                (packet[81] & 0x80) > 0 ? Res2Str("warning") : "-"));
        }
    }
}
