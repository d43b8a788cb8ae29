namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for Receiver2.xaml
  /// </summary>
  public partial class Receiver2 : HVACControl
  {
    public Receiver2()
    {
      // LayoutRoot is a Grid, unlike the Viewbox used in Receiver.
      InitializeComponent();
    }
  }
}
