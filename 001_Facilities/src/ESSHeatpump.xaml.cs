/*
 * Code-behind that loads its XAML and exposes the resource keyed "model" through GetModel; unlike
 * the other controls here, it adds no language dictionary.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for ESSHeatpump.xaml
    /// </summary>
    public partial class ESSHeatpump : BaseAnimation
    {
        private ESSHeatpumpModel model;

        public ESSHeatpump()
        {
            InitializeComponent();
            this.model = this.Resources["model"] as ESSHeatpumpModel;
        }

        public ESSHeatpumpModel GetModel() { return this.model; }
    }
}
