namespace XProtocol.DetailView
{
    // This view has no XAML: its named controls are the fields created in
    // DV_TORVALOR_HVACCO2License_DDC470_V105.6.xaml.cs. InitializeComponent, which the
    // constructors call, attaches their handlers there (as DV_TORVALOR_HVACCO2License_DDC470_V110 does).
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105
    {
        private void InitializeComponent()
        {
            ConnectLayoutEvents();
        }
    }
}
