namespace HVACControlLibrary
{
  /// <summary>
  /// Interaction logic for ReturnAir1.xaml
  /// </summary>
  public partial class ReturnAir1 : HVACControl
  {
    public ReturnAir1()
    {
      // Code that uses LayoutRoot must run after this call, or it finds null.
      InitializeComponent();
    }
  }
}
