/*
 * Animates the pump symbol through direct Run and Stop calls only, since it has no IsRun property;
 * these begin or stop the "sb_Run" storyboard from its resources.
 */
using System.Windows.Media.Animation;
namespace HVACControlLibrary
{
    /// <summary>
    /// PumpSymbol.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PumpSymbol : HVACControl
    {
        private Storyboard sbRun;
        /// <summary>
        /// True between a Run and the next Stop.
        /// </summary>
        private bool bRun;

        public PumpSymbol()
        {
            InitializeComponent();
            sbRun = this.Resources["sb_Run"] as Storyboard;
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
