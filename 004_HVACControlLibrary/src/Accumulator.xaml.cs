namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the accumulator drawn in the unit-cooler and chiller views; callers only place it.
    /// </summary>
    public partial class Accumulator : HVACControl
    {
        public Accumulator()
        {
            InitializeComponent();
        }
    }
}
