/*
 * Switches the HeatPump's six fans as one unit by overriding the HVACControl Run and Stop methods.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HeatPump.xaml
    /// </summary>
    public partial class HeatPump : HVACControl
    {
        public HeatPump()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts fan1 through fan6 in order; Stop mirrors this same list, so any fan added here
        /// needs a matching Stop call.
        /// </summary>
        public override void Run()
        {
            fan1.Run();
            fan2.Run();
            fan3.Run();
            fan4.Run();
            fan5.Run();
            fan6.Run();

        }
        public override void Stop()
        {
            fan1.Stop();
            fan2.Stop();
            fan3.Stop();
            fan4.Stop();
            fan5.Stop();
            fan6.Stop();

        }
    }
}
