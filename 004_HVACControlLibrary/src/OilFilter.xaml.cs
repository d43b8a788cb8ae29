namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for OilFilter.xaml
    /// </summary>
    public partial class OilFilter : HVACControl
  {
    public OilFilter()
    {
      // The LayoutRoot Grid exists only after this call, so touch it afterwards.
      this.InitializeComponent();
    }
  }
}
