namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for OilSeperator2.xaml
  /// </summary>
  public partial class OilSeperator2 : HVACControl
  {
    public OilSeperator2()
    {
      // Unlike OilSeperator, LayoutRoot is a Grid, so its content does not scale.
      InitializeComponent();
    }
  }
}
