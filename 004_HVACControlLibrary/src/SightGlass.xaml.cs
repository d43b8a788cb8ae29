namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the sight glass drawn in the unit-cooler and chiller views; callers only place it.
    /// </summary>
    public partial class SightGlass : HVACControl
    {
        public SightGlass()
        {
            InitializeComponent();
        }
    }
}
