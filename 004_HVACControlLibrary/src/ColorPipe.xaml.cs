using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: a pipe segment whose flow the binary-refrigerator views run and stop.
    /// Shaped like its neighbours (Compressor3, Condensor4): Run begins the "sb_Run" storyboard once,
    /// Stop stops it; a repeated Run or Stop does nothing.
    /// </summary>
    public partial class ColorPipe : HVACControl
    {
        Storyboard sbRun;
        bool bRun;

        public ColorPipe()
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
