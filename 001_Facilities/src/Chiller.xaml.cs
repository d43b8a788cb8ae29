/*
 * Drives the animated parts of a standard chiller diagram through six groups: refrigerant pipes,
 * cooling water pipes, a water pipe, and the single parts sv, comp and cp. Each group has a
 * private toggle method and a flag holding the last state applied. The method calls Run or Stop on
 * its parts only when the requested state differs, so repeated requests do nothing. Run switches
 * all six groups together, while ControlByString switches one group chosen by a key string
 * matching those registered in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// Chiller.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Chiller : BaseAnimation
    {
        /// <summary>
        /// The flags start false, so a stop request made before any start request is skipped.
        /// </summary>
        private bool bRunRefrigerantPipe = false;
        private bool bRunCoolingWaterPipe = false;
        private bool bRunWaterPipe = false;
        private bool bRunSolenoidValve = false;
        private bool bRunCompressor = false;
        private bool bRunCirculatingPump = false;

        public Chiller()
        {
            // InitializeComponent creates the named parts used by the toggle methods, so it must
            // run before they are called.
            InitializeComponent();

            AniName = "칠러 표준";

            VarDictionary.Add("RefrigerantPipe", "냉매 순환 파이프");
            VarDictionary.Add("CoolingWaterPipe", "냉각수 순환 파이프");
            // The water pipe group is registered under the key "Water", and ControlByString
            // matches that same key, not "WaterPipe".
            VarDictionary.Add("Water", "용수 공급 파이프");
            VarDictionary.Add("Compressor", "압축기");
            VarDictionary.Add("CirculatingPump", "순환펌프");
            VarDictionary.Add("SolenoidValve", "전자변");
        }

        /// <summary>
        /// Starts or stops the six refrigerant pipe parts as a group. For example, calling with
        /// false while the flag is still false does nothing at all.
        /// </summary>
        private void Ani_RefrigerantPipe(bool bRun)
        {
            if (bRunRefrigerantPipe != bRun)
            {
                if (bRun)
                {
                    refrigerant_pipe1.Run();
                    refrigerant_pipe2.Run();
                    refrigerant_pipe3.Run();
                    refrigerant_pipe4.Run();
                    refrigerant_pipe5.Run();
                    refrigerant_pipe6.Run();
                }
                else
                {
                    refrigerant_pipe1.Stop();
                    refrigerant_pipe2.Stop();
                    refrigerant_pipe3.Stop();
                    refrigerant_pipe4.Stop();
                    refrigerant_pipe5.Stop();
                    refrigerant_pipe6.Stop();
                }

                bRunRefrigerantPipe = bRun;
            }
        }

        /// <summary>
        /// Follows the same flag-checked pattern over the two cooling water pipe parts.
        /// </summary>
        private void Ani_CoolingWaterPipe(bool bRun)
        {
            if (bRunCoolingWaterPipe != bRun)
            {
                if (bRun)
                {
                    coolingWater_pipe1.Run();
                    coolingWater_pipe2.Run();
                }
                else
                {
                    coolingWater_pipe1.Stop();
                    coolingWater_pipe2.Stop();
                }

                bRunCoolingWaterPipe = bRun;
            }
        }

        /// <summary>
        /// Toggles the single water_pipe part, which is reached by key through "Water".
        /// </summary>
        private void Ani_WaterPipe(bool bRun)
        {
            if (bRunWaterPipe != bRun)
            {
                if (bRun)
                {
                    water_pipe.Run();
                }
                else
                {
                    water_pipe.Stop();
                }

                bRunWaterPipe = bRun;
            }
        }

        private void Ani_SolenoidValve(bool bRun)
        {
            if (bRunSolenoidValve != bRun)
            {
                if (bRun)
                {
                    sv.Run();
                }
                else
                {
                    sv.Stop();
                }

                bRunSolenoidValve = bRun;
            }
        }

        /// <summary>
        /// Calls Run or Stop on cp only when bRun differs from bRunCirculatingPump.
        /// </summary>
        private void Ani_CirculatingPump(bool bRun)
        {
            if (bRunCirculatingPump != bRun)
            {
                if (bRun)
                {
                    cp.Run();
                }
                else
                {
                    cp.Stop();
                }

                bRunCirculatingPump = bRun;
            }
        }

        private void Ani_Compressor(bool bRun)
        {
            if (bRunCompressor != bRun)
            {
                if (bRun)
                {
                    comp.Run();
                }
                else
                {
                    comp.Stop();
                }

                bRunCompressor = bRun;
            }
        }

        /// <summary>
        /// Sets all six groups to one state in a fixed order, with the compressor switched before
        /// the circulating pump. Each group already in that state is skipped by its own flag check.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_RefrigerantPipe(bRun);
            Ani_CoolingWaterPipe(bRun);
            Ani_WaterPipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Compressor(bRun);
            Ani_CirculatingPump(bRun);
        }

        /// <summary>
        /// Uses an exact, case-sensitive key match. An unknown or null key changes no part and no
        /// flag.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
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
            }
        }
    }
}
