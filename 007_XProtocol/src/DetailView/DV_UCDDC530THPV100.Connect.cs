using System.Windows.Markup;

namespace XProtocol.DetailView
{
    // This view has no XAML: its named controls are the fields created in
    // DV_UCDDC530THPV100.6.xaml.cs. InitializeComponent, which the constructors call, attaches
    // their handlers there (as DV_TORVALOR_HVACCO2License_DDC470_V110 does); with no markup
    // there is nothing for Connect to hook up.
    public partial class DV_UCDDC530THPV100
    {
        public void InitializeComponent()
        {
            ConnectNamedElementEvents();
        }

        void IComponentConnector.Connect(int connectionId, object target)
        {
        }
    }
}
