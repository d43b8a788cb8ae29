/*
 * Hosts a view whose Chiller4cycleModel is taken from its resources after InitializeComponent and
 * is returned by GetModel.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Facilities
{
    /// <summary>
    /// Interaction logic for Chiller4cycle.xaml
    /// </summary>
    public partial class Chiller4cycle : UserControl
    {
        private Chiller4cycleModel model;
        public Chiller4cycle()
        {
            InitializeComponent();
            // The "as" cast leaves model null if the resource is of another type.
            this.model = this.Resources["model"] as Chiller4cycleModel;
        }

        public Chiller4cycleModel GetModel()
        {
            return model;
        }

    }
}
