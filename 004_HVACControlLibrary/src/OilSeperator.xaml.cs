namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for OilSeperator.xaml
  /// </summary>
  public partial class OilSeperator : HVACControl
  {
    public OilSeperator()
    {
      // LayoutRoot here is a Viewbox, so its content scales to the control's size.
      InitializeComponent();
    }
  }
}
