/*
 * Drives the animated parts of an HVAC diagram: compressors, pumps, a fan, two condensers,
 * numbered pipe groups and three valves, each switched by its own method. Every method compares
 * the request with a private flag or stored position and touches the controls only when the two
 * differ, then stores the new value. Compressors and pumps carry their own pipe groups with them,
 * and the two condensers exclude each other. Pipe groups 4/5, 6/7, 8/9 and 10/11 form pairs in
 * which starting one member collapses the other's pipes. Callers reach the units directly or
 * through ControlByString, whose "All" entry goes to Run. Flags start false and positions start at
 * 0, so a first request for the stopped state or for position 0 changes nothing on screen.
 */
using System.Windows;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for BinaryRefrigeratorHybrid.xaml
    /// </summary>
    public partial class BinaryRefrigeratorHybrid : BaseAnimation
    {
        /// <summary>
        /// Running flags for each unit. Every Ani_ method compares its request with these and calls
        /// Run or Stop only when they differ, so the flags must stay in step with what the controls
        /// are doing.
        /// </summary>
        private bool bRunHComp = false;
        private bool bRunCComp = false;
        private bool bRunHPump = false;
        private bool bRunCPump = false;
        private bool bRunFan = false;
        private bool bRunCond = false;
        private bool bRunCondR = false;

        /// <summary>
        /// Running flags for the pipe groups. In a paired group a flag can stay true while its
        /// pipes are collapsed, because starting the partner only hides them.
        /// </summary>
        private bool bRunPipeGroup1 = false;
        private bool bRunPipeGroup2 = false;
        private bool bRunPipeGroup3 = false;
        private bool bRunPipeGroup4 = false;
        private bool bRunPipeGroup5 = false;
        private bool bRunPipeGroup6 = false;
        private bool bRunPipeGroup7 = false;
        private bool bRunPipeGroup8 = false;
        private bool bRunPipeGroup9 = false;
        private bool bRunPipeGroup10 = false;
        private bool bRunPipeGroup11 = false;
        private bool bRunPipeGroup12 = false;
        private bool bRunPipeGroup13 = false;
        private bool bRunPipeGroup14 = false;

        /// <summary>
        /// Last position requested for each valve, not a position read back from the valve. They
        /// start at 0, so a first request for 0 never turns a valve.
        /// </summary>
        private byte m4WayValvePos = 0;
        private byte m3WayValvePos1 = 0;
        private byte m3WayValvePos2 = 0;

        public BinaryRefrigeratorHybrid()
        {
            // InitializeComponent must run first so the named XAML controls exist before any Ani_
            // or Turn method uses them.
            InitializeComponent();

            AniName = "BinaryRefrigeratorHybrid";
        }

        /// <summary>
        /// Starts or stops every unit and the pipe groups tied to them. Groups 1, 2, 13 and 14
        /// follow their compressor or pump. The alternate condenser and pipe groups 4, 6, 8 and 10
        /// are included and their counterparts (5, 7, 9, 11) are only stopped, so "All" always selects the
        /// first route of each pair and the main condenser.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_HComp(bRun);
            Ani_CComp(bRun);

            Ani_HPump(bRun);
            Ani_CPump(bRun);

            // Ani_Cond collapses and stops condR whatever it is passed, so both Run(true) and
            // Run(false) leave condR hidden and stopped.
            Ani_Fan(bRun);
            Ani_Cond(bRun);

            // Starting a first route hides its counterpart: group 4 hides 5, 6 hides 7, and so
            // on. The counterpart routes are only ever stopped here, so the first routes stay visible.
            Ani_PipeGroup3(bRun);
            Ani_PipeGroup4(bRun);
            Ani_PipeGroup5(false);
            Ani_PipeGroup6(bRun);
            Ani_PipeGroup7(false);
            Ani_PipeGroup8(bRun);
            Ani_PipeGroup9(false);
            Ani_PipeGroup10(bRun);
            Ani_PipeGroup11(false);
            Ani_PipeGroup12(bRun);
        }

        /// <summary>
        /// Maps a control name to its method by exact, case-sensitive match. Any other string, null
        /// included, matches no case and does nothing. "All" goes through Run, so CondR and pipe
        /// groups 5, 7, 9 and 11 can only be started by naming them here. The valves cannot be
        /// reached this way.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "All":
                    Run(bRun);
                    break;
                case "HComp":
                    Ani_HComp(bRun);
                    break;
                case "CComp":
                    Ani_CComp(bRun);
                    break;
                case "HPump":
                    Ani_HPump(bRun);
                    break;
                case "CPump":
                    Ani_CPump(bRun);
                    break;
                case "Fan":
                    Ani_Fan(bRun);
                    break;
                case "Cond":
                    Ani_Cond(bRun);
                    break;
                case "CondR":
                    Ani_CondR(bRun);
                    break;
                case "PipeGroup1":
                    Ani_PipeGroup1(bRun);
                    break;
                case "PipeGroup2":
                    Ani_PipeGroup2(bRun);
                    break;
                case "PipeGroup3":
                    Ani_PipeGroup3(bRun);
                    break;
                case "PipeGroup4":
                    Ani_PipeGroup4(bRun);
                    break;
                case "PipeGroup5":
                    Ani_PipeGroup5(bRun);
                    break;
                case "PipeGroup6":
                    Ani_PipeGroup6(bRun);
                    break;
                case "PipeGroup7":
                    Ani_PipeGroup7(bRun);
                    break;
                case "PipeGroup8":
                    Ani_PipeGroup8(bRun);
                    break;
                case "PipeGroup9":
                    Ani_PipeGroup9(bRun);
                    break;
                case "PipeGroup10":
                    Ani_PipeGroup10(bRun);
                    break;
                case "PipeGroup11":
                    Ani_PipeGroup11(bRun);
                    break;
                case "PipeGroup12":
                    Ani_PipeGroup12(bRun);
                    break;
                case "PipeGroup13":
                    Ani_PipeGroup13(bRun);
                    break;
                case "PipeGroup14":
                    Ani_PipeGroup14(bRun);
                    break;
            }
        }

        /// <summary>
        /// Pos 0 turns the valve to H, 1 to C and any other value to M. The check compares raw
        /// bytes, not the resulting position: going from 2 to 5 calls Turn(M) again even though the
        /// valve is already at M.
        /// </summary>
        public void Turn4WayValue(byte pos)
        {
            if (m4WayValvePos != pos)
            {
                if (pos == 0)
                {
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.H);
                }
                else if (pos == 1)
                {
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.C);
                }
                else
                {
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.M);
                }
                m4WayValvePos = pos;
            }
        }

        /// <summary>
        /// Maps 0 to ClosedMM, 1 to ClosedMA, 2 to ClosedAA and 3 to ClosedBB. A value above 3
        /// turns nothing but is still stored. After a call with 4, a second call with 4 is skipped,
        /// while a call with 0 turns the valve to ClosedMM.
        /// </summary>
        public void Turn3WayValue1(byte pos)
        {
            if (m3WayValvePos1 != pos)
            {
                if (pos == 0)
                {
                    valve3Way1.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedMM);
                }
                else if (pos == 1)
                {
                    valve3Way1.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedMA);
                }
                else if (pos == 2)
                {
                    valve3Way1.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedAA);
                }
                else if (pos == 3)
                {
                    valve3Way1.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedBB);
                }
                m3WayValvePos1 = pos;
            }
        }

        /// <summary>
        /// Same mapping as Turn3WayValue1, applied to valve3Way2 with its own stored position, so
        /// the two valves never affect each other.
        /// </summary>
        public void Turn3WayValue2(byte pos)
        {
            if (m3WayValvePos2 != pos)
            {
                if (pos == 0)
                {
                    valve3Way2.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedMM);
                }
                else if (pos == 1)
                {
                    valve3Way2.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedMA);
                }
                else if (pos == 2)
                {
                    valve3Way2.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedAA);
                }
                else if (pos == 3)
                {
                    valve3Way2.Turn(HVACControlLibrary.SolenoidValve3.POS.ClosedBB);
                }
                m3WayValvePos2 = pos;
            }
        }

        /// <summary>
        /// Starts or stops the pump, then pipe group 13 with it, and sets the flag last. A repeat
        /// request for the current state returns at once without touching the pipes.
        /// </summary>
        public void Ani_HPump(bool bRun)
        {
            if (bRunHPump != bRun)
            {
                if (bRun)
                {
                    this.hpump.Run();
                }
                else
                {
                    this.hpump.Stop();
                }

                // Group 13 keeps its own flag, so if it was already switched through
                // ControlByString this call leaves it as it is.
                Ani_PipeGroup13(bRun);

                bRunHPump = bRun;
            }
        }

        /// <summary>
        /// Mirrors Ani_HPump for cpump and carries pipe group 14 with it.
        /// </summary>
        public void Ani_CPump(bool bRun)
        {
            if (bRunCPump != bRun)
            {
                if (bRun)
                {
                    this.cpump.Run();
                }
                else
                {
                    this.cpump.Stop();
                }

                Ani_PipeGroup14(bRun);

                bRunCPump = bRun;
            }
        }

        /// <summary>
        /// The fan drives no pipe group; it only toggles its own control behind the same flag
        /// check.
        /// </summary>
        public void Ani_Fan(bool bRun)
        {
            if (bRunFan != bRun)
            {
                if (bRun)
                {
                    this.fan.Run();
                }
                else
                {
                    this.fan.Stop();
                }

                bRunFan = bRun;
            }
        }

        /// <summary>
        /// Selects the main condenser whatever bRun is. condR is collapsed and stopped first even
        /// when bRun is false, so Ani_Cond(false) leaves both condensers stopped and condR hidden.
        /// The visibility of cond itself is never changed here.
        /// </summary>
        public void Ani_Cond(bool bRun)
        {
            condR.Visibility = Visibility.Collapsed;
            if (bRunCondR)
            {
                condR.Stop();
                // Clearing the flag keeps it in step with the stopped control, so a later
                // Ani_CondR(true) passes its check and runs condR again.
                bRunCondR = false;
            }

            if (bRunCond != bRun)
            {
                if (bRun)
                {
                    this.cond.Run();
                }
                else
                {
                    this.cond.Stop();
                }

                bRunCond = bRun;
            }
        }

        /// <summary>
        /// Counterpart of Ani_Cond: it shows condR and stops cond before applying bRun, so after
        /// either call at most one of the two condenser flags is true. Example: with cond running,
        /// Ani_CondR(true) stops cond, clears bRunCond, then runs condR.
        /// </summary>
        public void Ani_CondR(bool bRun)
        {
            condR.Visibility = Visibility.Visible;
            if (bRunCond)
            {
                cond.Stop();
                bRunCond = false;
            }

            if (bRunCondR != bRun)
            {
                if (bRun)
                {
                    this.condR.Run();
                }
                else
                {
                    this.condR.Stop();
                }

                bRunCondR = bRun;
            }
        }

        /// <summary>
        /// Starts or stops hcomp together with pipe group 1, which is pipes 1 and 2.
        /// </summary>
        public void Ani_HComp(bool bRun)
        {
            if (bRunHComp != bRun)
            {
                if (bRun)
                {
                    this.hcomp.Run();

                }
                else
                {
                    this.hcomp.Stop();
                }

                // Ani_PipeGroup1 does nothing when asked for its current state, so this cascade
                // never restarts pipes that were already started on their own.
                Ani_PipeGroup1(bRun);
               
                bRunHComp = bRun;
            }
        }

        /// <summary>
        /// Same as Ani_HComp for ccomp, carrying pipe group 2, which is pipes 3 and 4.
        /// </summary>
        public void Ani_CComp(bool bRun)
        {
            if (bRunCComp != bRun)
            {
                if (bRun)
                {
                    this.ccomp.Run();

                }
                else
                {
                    this.ccomp.Stop();
                }

                Ani_PipeGroup2(bRun);
                
                bRunCComp = bRun;
            }
        }

        /// <summary>
        /// Collapsed also removes the element from layout. The Show helpers are called only from
        /// the paired Ani_PipeGroup methods when one member starts, so stopping a group leaves its
        /// visibility as it was.
        /// </summary>
        private void ShowPipeGroup4(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe6.Visibility = v;
            this.pipe7.Visibility = v;
        }

        /// <summary>
        /// Pipes 20 and 21 are the alternative to pipes 6 and 7, which ShowPipeGroup4 handles.
        /// </summary>
        private void ShowPipeGroup5(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe20.Visibility = v;
            this.pipe21.Visibility = v;
        }

        /// <summary>
        /// Pipes 58 and 8, the alternative to pipes 59 and 19 in ShowPipeGroup7.
        /// </summary>
        private void ShowPipeGroup6(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe58.Visibility = v;
            this.pipe8.Visibility = v;
        }

        private void ShowPipeGroup7(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe59.Visibility = v;
            this.pipe19.Visibility = v;
        }

        /// <summary>
        /// Pipes 48 to 51, the alternative to pipes 52 to 55 in ShowPipeGroup9.
        /// </summary>
        private void ShowPipeGroup8(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe48.Visibility = v;
            this.pipe49.Visibility = v;
            this.pipe50.Visibility = v;
            this.pipe51.Visibility = v;
        }

        private void ShowPipeGroup9(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe52.Visibility = v;
            this.pipe53.Visibility = v;
            this.pipe54.Visibility = v;
            this.pipe55.Visibility = v;
        }

        /// <summary>
        /// Pipes 9 to 13, the alternative to pipes 14 to 18 in ShowPipeGroup11.
        /// </summary>
        private void ShowPipeGroup10(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe9.Visibility = v;
            this.pipe10.Visibility = v;
            this.pipe11.Visibility = v;
            this.pipe12.Visibility = v;
            this.pipe13.Visibility = v;
        }

        private void ShowPipeGroup11(bool bShow)
        {
            Visibility v = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe14.Visibility = v;
            this.pipe15.Visibility = v;
            this.pipe16.Visibility = v;
            this.pipe17.Visibility = v;
            this.pipe18.Visibility = v;
        }


        /// <summary>
        /// Every Ani_PipeGroup method follows this pattern: return if the flag already matches,
        /// otherwise run or stop each pipe of the group, then store the flag.
        /// </summary>
        public void Ani_PipeGroup1(bool bRun)
        {
            if (bRunPipeGroup1 != bRun)
            {
                if (bRun)
                {
                    pipe1.Run();
                    pipe2.Run();
                }
                else
                {
                    pipe1.Stop();
                    pipe2.Stop();
                }

                bRunPipeGroup1 = bRun;
            }
        }

        public void Ani_PipeGroup2(bool bRun)
        {
            if (bRunPipeGroup2 != bRun)
            {
                if (bRun)
                {
                    pipe3.Run();
                    pipe4.Run();
                }
                else
                {
                    pipe3.Stop();
                    pipe4.Stop();
                }

                bRunPipeGroup2 = bRun;
            }
        }

        /// <summary>
        /// Group 3 is the single pipe pipe5. It has no partner and no unit that drives it, so only
        /// Run and ControlByString reach it.
        /// </summary>
        public void Ani_PipeGroup3(bool bRun)
        {
            if (bRunPipeGroup3 != bRun)
            {
                if (bRun)
                {
                    pipe5.Run();
                }
                else
                {
                    pipe5.Stop();
                }

                bRunPipeGroup3 = bRun;
            }
        }

        /// <summary>
        /// Starting shows this group's pipes and collapses group 5's pipes. It does not stop group
        /// 5 or clear its flag, so group 5 may keep animating while collapsed until
        /// Ani_PipeGroup5(false) is called, as Run does.
        /// </summary>
        public void Ani_PipeGroup4(bool bRun)
        {
            if (bRunPipeGroup4 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup4(true);
                    ShowPipeGroup5(false);

                    pipe6.Run();
                    pipe7.Run();
                }
                else
                {
                    // Stopping neither hides this group nor shows group 5 again, so the last
                    // started route of the pair stays on screen.
                    pipe6.Stop();
                    pipe7.Stop();
                }

                bRunPipeGroup4 = bRun;
            }
        }

        /// <summary>
        /// Mirror of Ani_PipeGroup4: starting shows pipes 20 and 21 and collapses pipes 6 and 7,
        /// leaving group 4's flag and animation untouched.
        /// </summary>
        public void Ani_PipeGroup5(bool bRun)
        {
            if (bRunPipeGroup5 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup4(false);
                    ShowPipeGroup5(true);

                    pipe20.Run();
                    pipe21.Run();
                }
                else
                {
                    pipe20.Stop();
                    pipe21.Stop();
                }

                bRunPipeGroup5 = bRun;
            }
        }

        /// <summary>
        /// Paired with group 7: starting collapses pipes 59 and 19 without stopping them.
        /// </summary>
        public void Ani_PipeGroup6(bool bRun)
        {
            if (bRunPipeGroup6 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup6(true);
                    ShowPipeGroup7(false);

                    pipe58.Run();
                    pipe8.Run();
                }
                else
                {
                    pipe58.Stop();
                    pipe8.Stop();
                }

                bRunPipeGroup6 = bRun;
            }
        }

        /// <summary>
        /// Starting collapses group 6's pipes, 58 and 8, without stopping them or clearing group
        /// 6's flag.
        /// </summary>
        public void Ani_PipeGroup7(bool bRun)
        {
            if (bRunPipeGroup7 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup6(false);
                    ShowPipeGroup7(true);

                    pipe59.Run();
                    pipe19.Run();
                }
                else
                {
                    pipe59.Stop();
                    pipe19.Stop();
                }

                bRunPipeGroup7 = bRun;
            }
        }

        /// <summary>
        /// Paired with group 9: starting collapses pipes 52 to 55 without stopping them.
        /// </summary>
        public void Ani_PipeGroup8(bool bRun)
        {
            if (bRunPipeGroup8 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup8(true);
                    ShowPipeGroup9(false);

                    this.pipe48.Run();
                    this.pipe49.Run();
                    this.pipe50.Run();
                    this.pipe51.Run();
                }
                else
                {
                    this.pipe48.Stop();
                    this.pipe49.Stop();
                    this.pipe50.Stop();
                    this.pipe51.Stop();
                }

                bRunPipeGroup8 = bRun;
            }
        }

        /// <summary>
        /// Starting collapses group 8's pipes, 48 to 51, without stopping them or clearing group
        /// 8's flag.
        /// </summary>
        public void Ani_PipeGroup9(bool bRun)
        {
            if (bRunPipeGroup9 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup8(false);
                    ShowPipeGroup9(true);

                    this.pipe52.Run();
                    this.pipe53.Run();
                    this.pipe54.Run();
                    this.pipe55.Run();
                }
                else
                {
                    this.pipe52.Stop();
                    this.pipe53.Stop();
                    this.pipe54.Stop();
                    this.pipe55.Stop();
                }

                bRunPipeGroup9 = bRun;
            }
        }

        /// <summary>
        /// Paired with group 11: starting collapses pipes 14 to 18 without stopping them.
        /// </summary>
        public void Ani_PipeGroup10(bool bRun)
        {
            if (bRunPipeGroup10 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup10(true);
                    ShowPipeGroup11(false);

                    this.pipe9.Run();
                    this.pipe10.Run();
                    this.pipe11.Run();
                    this.pipe12.Run();
                    this.pipe13.Run();
                }
                else
                {
                    this.pipe9.Stop();
                    this.pipe10.Stop();
                    this.pipe11.Stop();
                    this.pipe12.Stop();
                    this.pipe13.Stop();
                }

                bRunPipeGroup10 = bRun;
            }
        }

        /// <summary>
        /// Starting collapses group 10's pipes, 9 to 13, without stopping them or clearing group
        /// 10's flag.
        /// </summary>
        public void Ani_PipeGroup11(bool bRun)
        {
            if (bRunPipeGroup11 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup10(false);
                    ShowPipeGroup11(true);

                    this.pipe14.Run();
                    this.pipe15.Run();
                    this.pipe16.Run();
                    this.pipe17.Run();
                    this.pipe18.Run();
                }
                else
                {
                    this.pipe14.Stop();
                    this.pipe15.Stop();
                    this.pipe16.Stop();
                    this.pipe17.Stop();
                    this.pipe18.Stop();
                }

                bRunPipeGroup11 = bRun;
            }
        }

        /// <summary>
        /// Group 12 covers pipes 22 to 36, fifteen in all, with no partner and no driving unit. Run
        /// switches it directly.
        /// </summary>
        public void Ani_PipeGroup12(bool bRun)
        {
            if (bRunPipeGroup12 != bRun)
            {
                if (bRun)
                {
                    this.pipe22.Run();
                    this.pipe23.Run();
                    this.pipe24.Run();
                    this.pipe25.Run();
                    this.pipe26.Run();
                    this.pipe27.Run();
                    this.pipe28.Run();
                    this.pipe29.Run();
                    this.pipe30.Run();
                    this.pipe31.Run();
                    this.pipe32.Run();
                    this.pipe33.Run();
                    this.pipe34.Run();
                    this.pipe35.Run();
                    this.pipe36.Run();
                }
                else
                {
                    this.pipe22.Stop();
                    this.pipe23.Stop();
                    this.pipe24.Stop();
                    this.pipe25.Stop();
                    this.pipe26.Stop();
                    this.pipe27.Stop();
                    this.pipe28.Stop();
                    this.pipe29.Stop();
                    this.pipe30.Stop();
                    this.pipe31.Stop();
                    this.pipe32.Stop();
                    this.pipe33.Stop();
                    this.pipe34.Stop();
                    this.pipe35.Stop();
                    this.pipe36.Stop();
                }

                bRunPipeGroup12 = bRun;
            }
        }

        /// <summary>
        /// Driven by Ani_HPump but also callable on its own. If the group is started here first, a
        /// later Ani_HPump(true) runs the pump and finds the group already running.
        /// </summary>
        public void Ani_PipeGroup13(bool bRun)
        {
            if (bRunPipeGroup13 != bRun)
            {
                if (bRun)
                {
                    this.pipe37.Run();
                    this.pipe38.Run();
                    this.pipe39.Run();
                    this.pipe40.Run();
                    this.pipe41.Run();
                }
                else
                {
                    this.pipe37.Stop();
                    this.pipe38.Stop();
                    this.pipe39.Stop();
                    this.pipe40.Stop();
                    this.pipe41.Stop();
                }

                bRunPipeGroup13 = bRun;
            }
        }

        /// <summary>
        /// Driven by Ani_CPump. Pipes 56 and 57 sit outside the run of pipes 42 to 47 but start and
        /// stop with it.
        /// </summary>
        public void Ani_PipeGroup14(bool bRun)
        {
            if (bRunPipeGroup14 != bRun)
            {
                if (bRun)
                {
                    this.pipe42.Run();
                    this.pipe43.Run();
                    this.pipe44.Run();
                    this.pipe45.Run();
                    this.pipe46.Run();
                    this.pipe47.Run();

                    this.pipe56.Run();
                    this.pipe57.Run();
                }
                else
                {
                    this.pipe42.Stop();
                    this.pipe43.Stop();
                    this.pipe44.Stop();
                    this.pipe45.Stop();
                    this.pipe46.Stop();
                    this.pipe47.Stop();

                    this.pipe56.Stop();
                    this.pipe57.Stop();
                }

                bRunPipeGroup14 = bRun;
            }
        }
    }
}
