/*
 * Animates the heat pump diagram by switching comp1, comp2, evaporator, pipe1 to pipe36 and the
 * two 4-way ellipses through private Ani_ methods. Each Ani_ method compares the request with a
 * cached bool and calls Run/Stop or changes Visibility only when the state actually changes.
 * Outside code reaches them through Run, which toggles both compressors and both pipe paths
 * together, and through ControlByString, which maps a command name to one method. The comp2 pipe
 * path has two alternative pipe sets. bComp2Mode decides which set is visible and which one
 * animates, and changing the mode restarts a running path so the animation follows the visible
 * set.
 */
using System.Windows;

namespace Facilities
{
    /// <summary>
    /// AirSourceHeatPump.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AirSourceHeatPump : BaseAnimation
    {
        /// <summary>
        /// Each flag caches the last state applied to its controls and starts false. A first call
        /// with false is therefore skipped, so the controls' initial look in the XAML has to
        /// already match the stopped state.
        /// </summary>
        private bool bRunComp1Pipe = false;
        private bool bRunComp2Pipe = false;
        /// <summary>
        /// True makes the comp2 path use pipe22 to pipe36, false makes it use pipe7 to pipe21; it
        /// decides both visibility and which pipes Ani_Comp2PipeRun starts.
        /// </summary>
        private bool bComp2Mode = false;
        private bool bRunComp1 = false;
        private bool bRunComp2 = false;
        private bool b4WayOn = false;
        private bool bRunEvaporator = false;

        public AirSourceHeatPump()
        {
            InitializeComponent();
            AniName = "공기열원히트펌프";
        }

        /// <summary>
        /// Changes the evaporator only when bRun differs from the cached flag, so repeated calls
        /// with the same value don't restart its animation. Neither Run nor Init calls this; only
        /// the "Evaporator" command does.
        /// </summary>
        private void Ani_EvaporatorRun(bool bRun)
        {
            if (bRunEvaporator != bRun)
            {
                if (bRun)
                {
                    evaporator.Run();
                }
                else
                {
                    evaporator.Stop();
                }

                bRunEvaporator = bRun;
            }
        }

        /// <summary>
        /// Shows one ellipse and hides the other. Hidden rather than Collapsed keeps both in the
        /// layout, so the swap doesn't move surrounding elements.
        /// </summary>
        private void Ani_4WayOnOff(bool bOn)
        {
            if (b4WayOn != bOn)
            {
                if (bOn)
                {
                    eli4WayOn.Visibility = Visibility.Visible;
                    eli4WayOff.Visibility = Visibility.Hidden;
                }
                else
                {
                    eli4WayOn.Visibility = Visibility.Hidden;
                    eli4WayOff.Visibility = Visibility.Visible;
                }

                b4WayOn = bOn;
            }
        }

        /// <summary>
        /// Same guard pattern as the evaporator: comp1.Run or comp1.Stop is issued only on a real
        /// change, then the flag records it.
        /// </summary>
        private void Ani_Comp1Run(bool bRun)
        {
            if (bRunComp1 != bRun)
            {
                if (bRun)
                {
                    comp1.Run();
                }
                else
                {
                    comp1.Stop();
                }

                bRunComp1 = bRun;
            }
        }

        private void Ani_Comp2Run(bool bRun)
        {
            if (bRunComp2 != bRun)
            {
                if (bRun)
                {
                    comp2.Run();
                }
                else
                {
                    comp2.Stop();
                }

                bRunComp2 = bRun;
            }
        }

        /// <summary>
        /// Treats pipe1 to pipe6 as a single unit that always starts and stops together; there is
        /// no mode choice on this path.
        /// </summary>
        private void Ani_Comp1PipeRun(bool bRun)
        {
            if (bRunComp1Pipe != bRun)
            {
                if (bRun)
                {
                    pipe1.Run();
                    pipe2.Run();
                    pipe3.Run();
                    pipe4.Run();
                    pipe5.Run();
                    pipe6.Run();
                }
                else
                {
                    pipe1.Stop();
                    pipe2.Stop();
                    pipe3.Stop();
                    pipe4.Stop();
                    pipe5.Stop();
                    pipe6.Stop();
                }

                bRunComp1Pipe = bRun;
            }
        }

        /// <summary>
        /// Swaps which fifteen-pipe set is visible for the comp2 path. When the set changes while
        /// that path is animating, the running animation is moved onto the newly visible set.
        /// </summary>
        private void Ani_SetComp2Mode(bool bRun)
        {
            if (bComp2Mode != bRun)
            {
                if (bRun) //2단운전상태면
                {
                    pipe7.Visibility = Visibility.Hidden;
                    pipe8.Visibility = Visibility.Hidden;
                    pipe9.Visibility = Visibility.Hidden;
                    pipe10.Visibility = Visibility.Hidden;
                    pipe11.Visibility = Visibility.Hidden;
                    pipe12.Visibility = Visibility.Hidden;
                    pipe13.Visibility = Visibility.Hidden;
                    pipe14.Visibility = Visibility.Hidden;
                    pipe15.Visibility = Visibility.Hidden;
                    pipe16.Visibility = Visibility.Hidden;
                    pipe17.Visibility = Visibility.Hidden;
                    pipe18.Visibility = Visibility.Hidden;
                    pipe19.Visibility = Visibility.Hidden;
                    pipe20.Visibility = Visibility.Hidden;
                    pipe21.Visibility = Visibility.Hidden;

                    pipe22.Visibility = Visibility.Visible;
                    pipe23.Visibility = Visibility.Visible;
                    pipe24.Visibility = Visibility.Visible;
                    pipe25.Visibility = Visibility.Visible;
                    pipe26.Visibility = Visibility.Visible;
                    pipe27.Visibility = Visibility.Visible;
                    pipe28.Visibility = Visibility.Visible;
                    pipe29.Visibility = Visibility.Visible;
                    pipe30.Visibility = Visibility.Visible;
                    pipe31.Visibility = Visibility.Visible;
                    pipe32.Visibility = Visibility.Visible;
                    pipe33.Visibility = Visibility.Visible;
                    pipe34.Visibility = Visibility.Visible;
                    pipe35.Visibility = Visibility.Visible;
                    pipe36.Visibility = Visibility.Visible;
                }
                else //3단운전상태면
                {
                    pipe7.Visibility = Visibility.Visible;
                    pipe8.Visibility = Visibility.Visible;
                    pipe9.Visibility = Visibility.Visible;
                    pipe10.Visibility = Visibility.Visible;
                    pipe11.Visibility = Visibility.Visible;
                    pipe12.Visibility = Visibility.Visible;
                    pipe13.Visibility = Visibility.Visible;
                    pipe14.Visibility = Visibility.Visible;
                    pipe15.Visibility = Visibility.Visible;
                    pipe16.Visibility = Visibility.Visible;
                    pipe17.Visibility = Visibility.Visible;
                    pipe18.Visibility = Visibility.Visible;
                    pipe19.Visibility = Visibility.Visible;
                    pipe20.Visibility = Visibility.Visible;
                    pipe21.Visibility = Visibility.Visible;

                    pipe22.Visibility = Visibility.Hidden;
                    pipe23.Visibility = Visibility.Hidden;
                    pipe24.Visibility = Visibility.Hidden;
                    pipe25.Visibility = Visibility.Hidden;
                    pipe26.Visibility = Visibility.Hidden;
                    pipe27.Visibility = Visibility.Hidden;
                    pipe28.Visibility = Visibility.Hidden;
                    pipe29.Visibility = Visibility.Hidden;
                    pipe30.Visibility = Visibility.Hidden;
                    pipe31.Visibility = Visibility.Hidden;
                    pipe32.Visibility = Visibility.Hidden;
                    pipe33.Visibility = Visibility.Hidden;
                    pipe34.Visibility = Visibility.Hidden;
                    pipe35.Visibility = Visibility.Hidden;
                    pipe36.Visibility = Visibility.Hidden;
                }

                // The flag has to be set before the restart below, because Ani_Comp2PipeRun(true)
                // reads it to choose which set to start.
                bComp2Mode = bRun;

                // For example, with pipe7 to pipe21 animating and the mode switching to true, the
                // false call stops all thirty pipes and clears bRunComp2Pipe. The true call then
                // starts pipe22 to pipe36. Without both calls, the guard in Ani_Comp2PipeRun would
                // ignore the repeated true request and the hidden set would keep running.
                if (bRunComp2Pipe == true)
                {
                    Ani_Comp2PipeRun(false);

                    Ani_Comp2PipeRun(true);
                }
            }
        }

        /// <summary>
        /// Starting picks one set from bComp2Mode, but stopping halts both sets. A stop therefore
        /// leaves nothing animating even if the mode changed between the start and the stop.
        /// </summary>
        private void Ani_Comp2PipeRun(bool bRun)
        {
            if (bRunComp2Pipe != bRun)
            {
                if (bRun)
                {
                    if (bComp2Mode == true)
                    {
                        pipe22.Run();
                        pipe23.Run();
                        pipe24.Run();
                        pipe25.Run();
                        pipe26.Run();
                        pipe27.Run();
                        pipe28.Run();
                        pipe29.Run();
                        pipe30.Run();
                        pipe31.Run();
                        pipe32.Run();
                        pipe33.Run();
                        pipe34.Run();
                        pipe35.Run();
                        pipe36.Run();
                    }
                    else
                    {
                        pipe7.Run();
                        pipe8.Run();
                        pipe9.Run();
                        pipe10.Run();
                        pipe11.Run();
                        pipe12.Run();
                        pipe13.Run();
                        pipe14.Run();
                        pipe15.Run();
                        pipe16.Run();
                        pipe17.Run();
                        pipe18.Run();
                        pipe19.Run();
                        pipe20.Run();
                        pipe21.Run();
                    }
                }
                else
                {
                    // All thirty pipes are stopped here, not just the set chosen by the current
                    // mode, so no pipe in either set is left running.
                    pipe7.Stop();
                    pipe8.Stop();
                    pipe9.Stop();
                    pipe10.Stop();
                    pipe11.Stop();
                    pipe12.Stop();
                    pipe13.Stop();
                    pipe14.Stop();
                    pipe15.Stop();
                    pipe16.Stop();
                    pipe17.Stop();
                    pipe18.Stop();
                    pipe19.Stop();
                    pipe20.Stop();
                    pipe21.Stop();
                    pipe22.Stop();
                    pipe23.Stop();
                    pipe24.Stop();
                    pipe25.Stop();
                    pipe26.Stop();
                    pipe27.Stop();
                    pipe28.Stop();
                    pipe29.Stop();
                    pipe30.Stop();
                    pipe31.Stop();
                    pipe32.Stop();
                    pipe33.Stop();
                    pipe34.Stop();
                    pipe35.Stop();
                    pipe36.Stop();
                }

                bRunComp2Pipe = bRun;
            }
        }

        /// <summary>
        /// Returns the pipes, compressors, comp2 mode and 4-way indicator to the off state; the
        /// evaporator is left as it is. The pipes are stopped before Ani_SetComp2Mode(false), so
        /// its restart branch finds bRunComp2Pipe false and does not start anything again.
        /// </summary>
        private void Init()
        {
            Ani_Comp1PipeRun(false);
            Ani_Comp2PipeRun(false);
            Ani_Comp1Run(false);
            Ani_Comp2Run(false);
            Ani_SetComp2Mode(false);
            Ani_4WayOnOff(false);
        }

        /// <summary>
        /// Switches both pipe paths and both compressors to bRun in one call, leaving the
        /// evaporator, the 4-way indicator and the comp2 mode untouched. The comp2 path starts
        /// whichever pipe set the current mode selects.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_Comp1PipeRun(bRun);
            Ani_Comp2PipeRun(bRun);
            Ani_Comp1Run(bRun);
            Ani_Comp2Run(bRun);
        }

        /// <summary>
        /// Dispatches on an exact, case-sensitive command name; a name that matches no case falls
        /// through the switch and changes nothing.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Comp1Pipe":
                    Ani_Comp1PipeRun(bRun);
                    break;
                case "Comp2Pipe":
                    Ani_Comp2PipeRun(bRun);
                    break;
                case "Comp1":
                    Ani_Comp1Run(bRun);
                    break;
                case "Comp2":
                    Ani_Comp2Run(bRun);
                    break;
                case "Evaporator":
                    Ani_EvaporatorRun(bRun);
                    break;
                // One value drives both the 4-way indicator and the comp2 pipe mode, so the two
                // always change together through this command.
                case "4WayValue":
                    Ani_4WayOnOff(bRun);
                    Ani_SetComp2Mode(bRun);
                    break;
                case "Init":
                    Init();
                    break;
            }
        }
    }
}
