namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for Receiver.xaml
  /// </summary>
  public partial class Receiver : HVACControl
  {
    public Receiver()
    {
      // LayoutRoot is a Viewbox here, so its content scales to fill the control.
      InitializeComponent();
    }
  }
}
