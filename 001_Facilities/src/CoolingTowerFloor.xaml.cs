/*
 * Animates a cooling tower floor diagram with nine parts: two heaters, an air blower, cooling and
 * brine main and sub pumps, and two pipe groups of three segments each. Each part has a flag
 * holding its last requested state. Each Ani_ method calls Run or Stop on its controls only when
 * the request differs from the flag, then records the new state. Run pushes one state to all nine
 * parts, while ControlByString reaches one part by its key, and both use the same flags.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// CoolingTowerFloor.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CoolingTowerFloor : BaseAnimation
    {        
        /// <summary>
        /// All flags start false, so stopping a part that was never started makes no Stop call.
        /// </summary>
        bool bRunHeater1;
        bool bRunHeater2;
        bool bRunPipe1;
        bool bRunPipe2;
        bool bRunAirBlow;

        bool bRunCoolMainPump;
        bool bRunCoolSubPump;
        bool bRunBrineMainPump;
        bool bRunBrineSubPump;

        public CoolingTowerFloor()
        {
            InitializeComponent();
        }

        void Ani_CoolMainPump(bool bRun)
        {
            if (bRunCoolMainPump != bRun)
            {
                if (bRun)
                {
                    coolMainPump.Run();
                    // The flag is set in the same branch as the call, right after Run returns. If
                    // Run throws, the flag stays false and the next request retries.
                    bRunCoolMainPump = true;
                }
                else
                {
                    coolMainPump.Stop();
                    bRunCoolMainPump = false;
                }
            }
        }

        void Ani_CoolSubPump(bool bRun)
        {
            if (bRunCoolSubPump != bRun)
            {
                if (bRun)
                {
                    coolSubPump.Run();
                    bRunCoolSubPump = true;
                }
                else
                {
                    coolSubPump.Stop();
                    bRunCoolSubPump = false;
                }
            }
        }

        void Ani_BrineMainPump(bool bRun)
        {
            if (bRunBrineMainPump != bRun)
            {
                if (bRun)
                {
                    brineMainPump.Run();
                    bRunBrineMainPump = true;
                }
                else
                {
                    brineMainPump.Stop();
                    bRunBrineMainPump = false;
                }
            }
        }

        void Ani_BrineSubPump(bool bRun)
        {
            if (bRunBrineSubPump != bRun)
            {
                if (bRun)
                {
                    brineSubPump.Run();
                    bRunBrineSubPump = true;
                }
                else
                {
                    brineSubPump.Stop();
                    bRunBrineSubPump = false;
                }
            }
        }


        /// <summary>
        /// Heater1 and Heater2 have separate flags and keys, so one heater can run while the other
        /// is stopped.
        /// </summary>
        void Ani_Heater1(bool bRun)
        {
            if (bRunHeater1 != bRun)
            {
                if (bRun)
                {
                    this.heater1.Run();
                    bRunHeater1 = true;
                }
                else
                {
                    this.heater1.Stop();
                    bRunHeater1 = false;
                }
            }
        }

        void Ani_Heater2(bool bRun)
        {
            if (bRunHeater2 != bRun)
            {
                if (bRun)
                {
                    this.heater2.Run();
                    bRunHeater2 = true;
                }
                else
                {
                    this.heater2.Stop();
                    bRunHeater2 = false;
                }
            }
        }

        void Ani_AirBlow(bool bRun)
        {
            if (bRunAirBlow != bRun)
            {
                if (bRun)
                {
                    this.airBlow.Run();
                    bRunAirBlow = true;
                }
                else
                {
                    this.airBlow.Stop();
                    bRunAirBlow = false;
                }
            }
        }

        /// <summary>
        /// Pipe1 covers segments pipe1 to pipe3 and Pipe2 covers pipe4 to pipe6, so each group of
        /// three always switches as one.
        /// </summary>
        void Ani_Pipe1(bool bRun)
        {
            if (bRunPipe1 != bRun)
            {
                if (bRun)
                {
                    this.pipe1.Run();
                    this.pipe2.Run();
                    this.pipe3.Run();
                    bRunPipe1 = true;
                }
                else
                {
                    this.pipe1.Stop();
                    this.pipe2.Stop();
                    this.pipe3.Stop();
                    bRunPipe1 = false;
                }
            }
        }

        void Ani_Pipe2(bool bRun)
        {
            if (bRunPipe2 != bRun)
            {
                if (bRun)
                {
                    this.pipe4.Run();
                    this.pipe5.Run();
                    this.pipe6.Run();
                    bRunPipe2 = true;
                }
                else
                {
                    this.pipe4.Stop();
                    this.pipe5.Stop();
                    this.pipe6.Stop();
                    bRunPipe2 = false;
                }
            }
        }

        /// <summary>
        /// Parts already in the requested state are skipped. For example, after
        /// ControlByString("Pipe2", true), a Run(true) starts the other eight parts and leaves
        /// pipe4 to pipe6 untouched.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_AirBlow(bRun);
            Ani_BrineMainPump(bRun);
            Ani_BrineSubPump(bRun);
            Ani_CoolMainPump(bRun);
            Ani_CoolSubPump(bRun);
            Ani_Heater1(bRun);
            Ani_Heater2(bRun);
            Ani_Pipe1(bRun);
            Ani_Pipe2(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // The blower's key is "AirBlower", not the method's AirBlow name. Any key without a
            // case, including null, does nothing.
            switch (prop)
            {
                case "AirBlower":
                    Ani_AirBlow(bRun);
                    break;
                case "CoolMainPump":
                    Ani_CoolMainPump(bRun);
                    break;
                case "CoolSubPump":
                    Ani_CoolSubPump(bRun);
                    break;
                case "BrineMainPump":
                    Ani_BrineMainPump(bRun);
                    break;
                case "BrineSubPump":
                    Ani_BrineSubPump(bRun);
                    break;
                case "Heater1":
                    Ani_Heater1(bRun);
                    break;
                case "Heater2":
                    Ani_Heater2(bRun);
                    break;
                case "Pipe1":
                    Ani_Pipe1(bRun);
                    break;
                case "Pipe2":
                    Ani_Pipe2(bRun);
                    break;
            }
        }
    }
}
