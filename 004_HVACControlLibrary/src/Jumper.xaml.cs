namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for Jumper.xaml
  /// </summary>
  public partial class Jumper : HVACControl
  {
    public Jumper()
    {
      // This XAML declares no LayoutRoot, so InitializeComponent creates no named child here.
      InitializeComponent();
    }
  }
}
