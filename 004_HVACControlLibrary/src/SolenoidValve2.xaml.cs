using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the second-style solenoid valve the refrigerator views open (Run) and close (Stop).
    /// Shaped like its neighbours (Compressor3, Condensor4): Run begins the "sb_Run" storyboard once,
    /// Stop stops it; a repeated Run or Stop does nothing.
    /// </summary>
    public partial class SolenoidValve2 : HVACControl
    {
        Storyboard sbRun;
        bool bRun;

        public SolenoidValve2()
        {
            InitializeComponent();
            // The storyboard is a resource of the view, so it is looked up after InitializeComponent.
            sbRun = (Storyboard)this.Resources["sb_Run"];
        }

        public override void Run()
        {
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
