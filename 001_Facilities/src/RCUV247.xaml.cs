/*
 * Animates an HVAC unit whose fan turns the air-blower part and the wind storyboard on and off
 * together. Both Run(bool) and ControlByString("Fan") go through Ani_Fan.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using HVACControlLibrary;

namespace Facilities
{
    public partial class RCUV247 : BaseAnimation
    {
        //storyboard.
        Storyboard sbRun;
        private bool bRun;
        private bool bFanRun;

        public RCUV247()
        {
            this.InitializeComponent();

            // Looked up once here, so Run and Stop reuse the same storyboard.
            sbRun = (Storyboard)this.Resources["WindStoryboard2"];
        }

        // run.
        public void Run()
        {
            // Guarded so that calling Run again does not restart the storyboard from its
            // beginning.
            if (!bRun)
            {
                sbRun.Begin();
                bRun = true;
            }
        }

        public void Stop()
        {
            if (bRun)
            {
                sbRun.Stop();
                bRun = false;
            }
        }

        private void Ani_Fan(bool bRun)
        {
            if (bFanRun != bRun)
            {
                // Here bRun is the parameter, while Run() and Stop() check the field of the same
                // name.
                if (bRun) { hvac_airBlower.Run(); Run(); } else { hvac_airBlower.Stop(); Stop(); }
                bFanRun = bRun;
            }
        }

        public override void Run(bool bRun)
        {
            Ani_Fan(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Fan": Ani_Fan(bRun); break;
            }
        }
    }
}
