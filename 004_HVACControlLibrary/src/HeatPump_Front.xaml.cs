/*
 * Animates the front view of a heat pump: Run shows and starts two flow elements and a fan, and
 * Stop hides and halts them again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HeatPump_Front.xaml
    /// </summary>
    public partial class HeatPump_Front : HVACControl
    {
        public HeatPump_Front()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Visibility is set before starting the flows so they appear while running; Stop reverses
        /// both steps, leaving the flows hidden when idle.
        /// </summary>
        public override void Run()
        {
            this.flow.Visibility = Visibility.Visible;
            this.flow2.Visibility = Visibility.Visible;
            this.flow.Run();
            this.flow2.Run();
            this.fan.Run();
        }

        public override void Stop()
        {
            this.flow.Visibility = Visibility.Hidden;
            this.flow2.Visibility = Visibility.Hidden;
            this.flow.Stop();
            this.flow2.Stop();
            this.fan.Stop();
        }
    }
}
