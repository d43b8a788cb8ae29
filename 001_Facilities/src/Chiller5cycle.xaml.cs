/*
 * Same pattern as Chiller4cycle: the view takes a Chiller5cycleModel from its resources and
 * exposes it through GetModel.
 */
using System.Windows;
using System.Windows.Controls;
namespace Facilities
{
    /// <summary>
    /// Interaction logic for Chiller5cycle.xaml
    /// </summary>
    public partial class Chiller5cycle : UserControl
    {
        private Chiller5cycleModel model;
        public Chiller5cycle()
        {
            InitializeComponent();
            // The resource must be looked up after InitializeComponent; otherwise, model is null.
            this.model = this.Resources["model"] as Chiller5cycleModel;
        }

        public Chiller5cycleModel GetModel()
        {
            return model;
        }

    }
}
