namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for InOutPipe.xaml
    /// </summary>
    public partial class InOutPipe : HVACControl
  {
    public InOutPipe()
    {
      // InitializeComponent loads the XAML layout; LayoutRoot stays null until this call runs.
      this.InitializeComponent();
    }
  }
}
