/*
 * Drives the running animation of a chiller cycle diagram made of seven parts: refrigerant pipes,
 * cooling-water pipes, water pipe, solenoid valve, compressor, circulating pump and heater. Each
 * part has a flag that remembers whether it was last started or stopped. Each Ani_ method compares
 * the requested state with its flag, calls Run or Stop on its child controls only when the state
 * changes, and then stores the new state. Run sets every part at once, and ControlByString sets
 * one part chosen by its key. Both go through the same methods, so they share the same flags.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{    
    /// <summary>
    /// Chilller1Cycle.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Chilller1Cycle : BaseAnimation
    {
        /// <summary>
        /// Each flag starts false, so the first Run(false) or stop request makes no Stop call at
        /// all. A flag is set only after the child calls return, so if one of them throws, the flag
        /// keeps its old value and the next request tries again.
        /// </summary>
        bool bRunRefrigerantPipe;
        bool bRunCoolingWaterPipe;
        bool bRunWaterPipe;
        bool bRunSolenoidValve;
        bool bRunCompressor;
        bool bRunCirculatingPump;
        bool bRunHeater;

        public Chilller1Cycle()
        {
            InitializeComponent();
            AniName = "칠러 1사이클";
            // Each key added here is the same string that ControlByString switches on, paired with
            // a Korean display name. A key added here without a matching case would have no effect
            // on the animation.
            this.VarDictionary.Add("RefrigerantPipe", "냉매 순환 파이프");
            this.VarDictionary.Add("CoolingWaterPipe", "냉각수 순환 파이프");
            this.VarDictionary.Add("Water","용수 공급 파이프");
            this.VarDictionary.Add("Compressor", "압축기");
            this.VarDictionary.Add("CirculatingPump", "순환펌프");
            this.VarDictionary.Add("SolenoidValve", "전자변");
            this.VarDictionary.Add("Heater", "히터");
        }

        /// <summary>
        /// Calling Ani_RefrigerantPipe(true) twice calls Run on the pipes only once, because the
        /// second call finds bRunRefrigerantPipe already true.
        /// </summary>
        void Ani_RefrigerantPipe(bool bRun)
        {
            if (bRunRefrigerantPipe != bRun)
            {
                if (bRun)
                {
                    // All six refrigerant pipe segments start together and stop together below, so
                    // they always share one state.
                    this.refrigerant_pipe1.Run();
                    this.refrigerant_pipe2.Run();
                    this.refrigerant_pipe3.Run();
                    this.refrigerant_pipe4.Run();
                    this.refrigerant_pipe5.Run();
                    this.refrigerant_pipe6.Run();
                }
                else
                {
                    this.refrigerant_pipe1.Stop();
                    this.refrigerant_pipe2.Stop();
                    this.refrigerant_pipe3.Stop();
                    this.refrigerant_pipe4.Stop();
                    this.refrigerant_pipe5.Stop();
                    this.refrigerant_pipe6.Stop();
                }
                bRunRefrigerantPipe = bRun;
            }
        }

        void Ani_CoolingWaterPipe(bool bRun)
        {
            if (bRunCoolingWaterPipe != bRun)
            {
                if (bRun)
                {
                    this.coolingWater_pipe1.Run();
                    this.coolingWater_pipe2.Run();
                }
                else
                {
                    this.coolingWater_pipe1.Stop();
                    this.coolingWater_pipe2.Stop();
                }
                bRunCoolingWaterPipe = bRun;
            }
        }

        void Ani_WaterPipe(bool bRun)
        {
            if (bRunWaterPipe != bRun)
            {
                if (bRun)
                {
                    this.water_pipe.Run();
                }
                else
                {
                    this.water_pipe.Stop();
                }
                bRunWaterPipe = bRun;
            }
        }

        void Ani_SolenoidValve(bool bRun)
        {
            if (bRunSolenoidValve != bRun)
            {
                if (bRun)
                {
                    this.sv.Run();
                }
                else
                {
                    this.sv.Stop();
                }
                bRunSolenoidValve = bRun;
            }
        }

        void Ani_CirculatingPump(bool bRun)
        {
            if (bRunCirculatingPump != bRun)
            {
                if (bRun)
                {
                    this.cp.Run();
                }
                else
                {
                    this.cp.Stop();
                }
                bRunCirculatingPump = bRun;
            }
        }

        void Ani_Compressor(bool bRun)
        {
            if (bRunCompressor != bRun)
            {
                if (bRun)
                {
                    this.comp.Run();
                }
                else
                {
                    this.comp.Stop();
                }
                bRunCompressor = bRun;
            }
        }

        void Ani_Heater(bool bRun)
        {
            if (bRunHeater != bRun)
            {
                if (bRun)
                {
                    this.heater.Run();
                }
                else
                {
                    this.heater.Stop();
                }
                bRunHeater = bRun;
            }
        }

        /// <summary>
        /// Applies one state to every part and skips parts already in that state. For example,
        /// after ControlByString("Heater", false), a Run(true) restarts only the heater.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_RefrigerantPipe(bRun);
            Ani_CoolingWaterPipe(bRun);
            Ani_WaterPipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Compressor(bRun);
            Ani_CirculatingPump(bRun);
            Ani_Heater(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // A key that matches no case, including null, is ignored without error.
            switch (prop)
            {
                case "RefrigerantPipe":
                    Ani_RefrigerantPipe(bRun);
                    break;
                case "CoolingWaterPipe":
                    Ani_CoolingWaterPipe(bRun);
                    break;
                case "Water":
                    Ani_WaterPipe(bRun);
                    break;
                case "SolenoidValve":
                    Ani_SolenoidValve(bRun);
                    break;
                case "Compressor":
                    Ani_Compressor(bRun);
                    break;
                case "CirculatingPump":
                    Ani_CirculatingPump(bRun);
                    break;
                case "Heater":
                    Ani_Heater(bRun);
                    break;
            }
        }

    }
}
