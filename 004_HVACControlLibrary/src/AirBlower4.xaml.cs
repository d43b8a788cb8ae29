using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Provides the 4th revision of the AirBlower control.
    /// </summary>
    public partial class AirBlower4 : HVACControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AirBlower4" /> class.
        /// </summary>
        public AirBlower4()
        {
            // Loads the markup that sets the root to HVACControl with an empty LayoutRoot grid;
            // without this call the control shows no layout.
            this.InitializeComponent();
        }
    }
}
