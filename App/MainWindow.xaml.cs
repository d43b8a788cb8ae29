using System.Collections.Generic;
using System.Windows;
using Common;

namespace HVACMonitor
{
    /// <summary>
    /// Reads the converter and controller setup (DeviceInfo.xml beside the program), gives each
    /// controller a polling request for its tag range and starts every converter.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly Dictionary<ushort, ConverterBase> converters = new Dictionary<ushort, ConverterBase>();

        public MainWindow()
        {
            InitializeComponent();

            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.RestoreConverterBaseEvent += converter =>
            {
                converters[converter.ID] = converter;
                return converter;
            };
            deviceInfo.RestoreControllerEvent += (converter_id, controller_id, name, protocolKey, remark, start_tag_address, end_tag_address, bSMSSend) =>
            {
                Controller controller = new Controller
                {
                    ID = controller_id,
                    Name = name,
                    ProtocolKey = protocolKey,
                    Remark = remark,
                    StartTagAddress = start_tag_address,
                    EndTagAddress = end_tag_address,
                    IsSMSSend = bSMSSend
                };
                ConverterBase converter = converters[converter_id];
                converter.AddController(controller);
                converter.AddPollingData(ConverterBase.MakeReadHoldingRegisters(controller_id, start_tag_address, (ushort)(end_tag_address - start_tag_address + 1)));
                ControllerList.Items.Add(string.Format("{0} / {1} ({2})", converter.Name, name, protocolKey));
                return controller;
            };
            deviceInfo.RestoreDeviceInfo();

            foreach (ConverterBase converter in converters.Values)
                converter.Start();

            Closed += (sender, e) =>
            {
                foreach (ConverterBase converter in converters.Values)
                    converter.Stop();
            };
        }
    }
}
