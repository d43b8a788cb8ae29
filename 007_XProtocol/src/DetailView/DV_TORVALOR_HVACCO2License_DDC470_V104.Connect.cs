namespace XProtocol.DetailView
{
    // This view has no XAML: its named controls are created by InitializeLayout in
    // DV_TORVALOR_HVACCO2License_DDC470_V104.Layout.cs. InitializeComponent, which the
    // constructors call, runs it.
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V104
    {
        private void InitializeComponent()
        {
            InitializeLayout();
        }
    }
}
