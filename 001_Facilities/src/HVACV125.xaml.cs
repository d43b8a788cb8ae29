using System.Windows;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the air handler animation of the DDC-470 V1.25 and
    /// later detail views. It has up to four cooling, five heating and two humidifying stages;
    /// SetCoolingStep/SetHeatingStep/SetHumiStep show as many stages as the controller is set to
    /// use, and Operating...Step(step, bRun) runs or stops stage "step" (1-based; a step outside
    /// the stages is ignored). "Fan" runs the supply fan.
    /// </summary>
    public partial class HVACV125 : BaseAnimation
    {
        private HVACControl[] coolers;
        private HVACControl[] heaters;
        private HVACControl[] steams;
        bool bSAFan;

        public HVACV125()
        {
            InitializeComponent();

            this.AniName = "DDC-470 공조기 V1.25 컨트롤러";
            this.VarDictionary.Add("Fan", "SA Fan");

            coolers = new HVACControl[] { Cooler1, Cooler2, Cooler3, Cooler4 };
            heaters = new HVACControl[] { Heater1, Heater2, Heater3, Heater4, Heater5 };
            steams = new HVACControl[] { Steam1, Steam2 };
        }

        public void SetCoolingStep(int count) { ShowSteps(coolers, count); }
        public void SetHeatingStep(int count) { ShowSteps(heaters, count); }
        public void SetHumiStep(int count) { ShowSteps(steams, count); }

        public void OperatingCoolingStep(int step, bool bRun) { RunStep(coolers, step, bRun); }
        public void OperatingHeatingStep(int step, bool bRun) { RunStep(heaters, step, bRun); }
        public void OperatingHumiStep(int step, bool bRun) { RunStep(steams, step, bRun); }

        private static void ShowSteps(HVACControl[] parts, int count)
        {
            for (int i = 0; i < parts.Length; i++)
                parts[i].Visibility = (i < count) ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void RunStep(HVACControl[] parts, int step, bool bRun)
        {
            if (step < 1 || step > parts.Length)
                return;

            if (bRun)
                parts[step - 1].Run();
            else
                parts[step - 1].Stop();
        }

        private void Ani_SAFan(bool bRun)
        {
            if (bSAFan != bRun)
            {
                if (bRun)
                    SAFan.Run();
                else
                    SAFan.Stop();
                bSAFan = bRun;
            }
        }

        public override void Run(bool bRun)
        {
            Ani_SAFan(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Fan": Ani_SAFan(bRun); break;
            }
        }
    }
}
