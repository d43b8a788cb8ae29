/*
 * Animates a defrost water tank by starting and stopping its sb_Run storyboard through the Run and
 * Stop overrides; it has no IsRun property, so callers must invoke those methods themselves.
 */
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class DefrostWaterTank : HVACControl
    {
        Storyboard sbRun;
        bool bRun;

        public DefrostWaterTank()
        {
            this.InitializeComponent();

            sbRun = (Storyboard)Resources["sb_Run"];
        }

        public override void Run()
        {
            if(bRun == false)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public override void Stop()
        {
            if(bRun == true)
            {
                sbRun.Stop();
                bRun = false;
            }
        }
    }
}
