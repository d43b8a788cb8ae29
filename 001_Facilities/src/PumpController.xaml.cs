/*
 * Drives three sub-animations (pipe, pump and defrosting water tank), either all together through
 * Run or one at a time through ControlByString, whose keys match those registered in VarDictionary
 * by the constructor. Each part has a cached flag, so Run or Stop is sent only when the requested
 * state differs from the last one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace Facilities
{
    public partial class PumpController : BaseAnimation
    {
        /// <summary>
        /// Last state requested for each part. All start false, so a first stop request is skipped
        /// and a first start request is passed on.
        /// </summary>
        bool bRunPipe = false;
        bool bRunHeater = false;
        bool bRunPump = false;

        public PumpController()
        {
            this.InitializeComponent();
            AniName = "펌프제어 컨트롤러";
            VarDictionary.Add("Pipe", "파이프");
            VarDictionary.Add("DefrostWaterTank", "제상수탱크");
            VarDictionary.Add("CirculatingPump", "펌프");
        }

        /// <summary>
        /// bRunHeater is the flag that guards the defrosting water tank.
        /// </summary>
        private void Ani_Defrosting(bool bRun)
        {
            if (bRunHeater != bRun)
            {
                if (bRun)
                {
                    defrostingWaterTank.Run();
                }
                else
                {
                    defrostingWaterTank.Stop();
                }

                bRunHeater = bRun;
            }
        }

        private void Ani_Pump(bool bRun)
        {
            if (bRunPump != bRun)
            {
                if (bRun)
                {
                    pump.Run();
                }
                else
                {
                    pump.Stop();
                }

                bRunPump = bRun;
            }
        }

        private void Ani_Pipe(bool bRun)
        {
            if (bRunPipe != bRun)
            {
                if (bRun)
                {
                    pipe.Run();
                }
                else
                {
                    pipe.Stop();
                }

                bRunPipe = bRun;
            }
        }

        override public void Run(bool bRun)
        {
            Ani_Pipe(bRun);
            Ani_Pump(bRun);
            Ani_Defrosting(bRun);
        }

        /// <summary>
        /// Keys must match exactly, including case; any other string is ignored without error.
        /// </summary>
        override public void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Pipe":
                    Ani_Pipe(bRun);
                    break;
                case "DefrostWaterTank":
                    Ani_Defrosting(bRun);
                    break;
                case "CirculatingPump":
                    Ani_Pump(bRun);
                    break;
                default:
                    break;
            }
        }
    }
}
