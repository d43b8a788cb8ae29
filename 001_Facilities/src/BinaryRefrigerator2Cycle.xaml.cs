/*
 * Drives the animated parts of a two-cycle refrigeration diagram, switching each valve,
 * compressor, pump, fan, condenser and pipe group between running and stopped. Each Ani_ method
 * compares the requested state with its bRun flag. Only when they differ does it call Run or Stop
 * on its named controls and then record the new state. Eleven of the component methods also switch
 * one linked pipe group the same way, so starting a valve, compressor or pump also animates the
 * pipes attached to it. Run switches everything at once, and ControlByString lets a caller switch
 * one part, or all of them, by name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HVACControlLibrary;

namespace Facilities
{
    public partial class BinaryRefrigerator2Cycle : BaseAnimation
    {
        /// <summary>
        /// Each flag holds the last state its Ani_ method applied. The setters are private, so
        /// outside code can read the flags but only the Ani_ methods change them. All flags start
        /// false, so a stop request made before any run request makes no control calls.
        /// </summary>
        public bool bRunHComp { get; private set; }
        public bool bRunCComp { get; private set; }
        public bool bRunHPump { get; private set; }
        public bool bRunCPump { get; private set; }

        /// <summary>
        /// The valve methods each drive one pipe group: Cooling1_1 drives group 13, Cooling1_2
        /// group 11, Cooling2 group 8, Heating1_1 group 5, Heating1_2 group 7, Heating2_1 group 3
        /// and Heating2_2 group 12.
        /// </summary>
        public bool bRunSVCooling1_1 { get; private set; }
        public bool bRunSVCooling1_2 { get; private set; }
        public bool bRunSVCooling2 { get; private set; }

        public bool bRunSVHeating1_1 { get; private set; }
        public bool bRunSVHeating1_2 { get; private set; }
        public bool bRunSVHeating2_1 { get; private set; }
        public bool bRunSVHeating2_2 { get; private set; }

        /// <summary>
        /// The fan and condenser have no linked pipe group, so their methods touch only their own
        /// control.
        /// </summary>
        public bool bRunFan { get; private set; }
        public bool bRunCond { get; private set; }

        /// <summary>
        /// Pipe group flags are kept apart from the component flags, so a linked group can be
        /// switched by name and end up out of step with its component. Stopping the component still
        /// stops the group, even when the group was started on its own. Groups 4, 6 and 9 have no
        /// linked component.
        /// </summary>
        public bool bRunPipeGroup1 { get; private set; }
        public bool bRunPipeGroup2 { get; private set; }
        public bool bRunPipeGroup3 { get; private set; }
        public bool bRunPipeGroup4 { get; private set; }
        public bool bRunPipeGroup5 { get; private set; }
        public bool bRunPipeGroup6 { get; private set; }
        public bool bRunPipeGroup7 { get; private set; }
        public bool bRunPipeGroup8 { get; private set; }
        public bool bRunPipeGroup9 { get; private set; }
        public bool bRunPipeGroup10 { get; private set; }
        public bool bRunPipeGroup11 { get; private set; }
        public bool bRunPipeGroup12 { get; private set; }
        public bool bRunPipeGroup13 { get; private set; }
        public bool bRunPipeGroup14 { get; private set; }

        /// <summary>
        /// InitializeComponent must run first, because it creates the named controls that every
        /// Ani_ method calls. AniName is then set to the class name.
        /// </summary>
        public BinaryRefrigerator2Cycle()
        {
            InitializeComponent();
            AniName = "BinaryRefrigerator2Cycle";
        }

        /// <summary>
        /// Switches every part to bRun in a fixed order: valves, then compressors and pumps, then
        /// fan and condenser, then all fourteen pipe groups. The earlier component calls already
        /// switch their linked groups, so by the last block only groups 4, 6 and 9 can still
        /// differ. For example, Run(true) from a fresh state starts svCooling1_1 and pipe38
        /// together, and the later Ani_PipeGroup13(true) finds its flag already true and does
        /// nothing.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_SVCooling1_1(bRun);
            Ani_SVCooling1_2(bRun);
            Ani_SVCooling2(bRun);

            Ani_SVHeating1_1(bRun);
            Ani_SVHeating1_2(bRun);
            Ani_SVHeating2_1(bRun);
            Ani_SVHeating2_2(bRun);

            Ani_HComp(bRun);
            Ani_CComp(bRun);
            Ani_HPump(bRun);
            Ani_CPump(bRun);

            Ani_Fan(bRun);
            Ani_Cond(bRun);

            // Each of these calls returns at once when its group's flag already equals bRun, so
            // repeating the linked groups makes no extra control calls.
            Ani_PipeGroup1(bRun);
            Ani_PipeGroup2(bRun);
            Ani_PipeGroup3(bRun);
            Ani_PipeGroup4(bRun);
            Ani_PipeGroup5(bRun);
            Ani_PipeGroup6(bRun);
            Ani_PipeGroup7(bRun);
            Ani_PipeGroup8(bRun);
            Ani_PipeGroup9(bRun);
            Ani_PipeGroup10(bRun);
            Ani_PipeGroup11(bRun);
            Ani_PipeGroup12(bRun);
            Ani_PipeGroup13(bRun);
            Ani_PipeGroup14(bRun);
        }

        /// <summary>
        /// Maps a part name to its Ani_ method, and "All" switches everything through Run. The
        /// match is exact and case-sensitive. A null or unknown prop falls through to the default
        /// case and changes nothing.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "All":
                    Run(bRun);
                    break;

                // Naming a compressor or pump switches that part and also its linked pipe group,
                // unless that group is already in the requested state.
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

                // Valve names likewise carry their linked pipe group with them.
                case "SVHeating1_1":
                    Ani_SVHeating1_1(bRun);
                    break;
                case "SVHeating1_2":
                    Ani_SVHeating1_2(bRun);
                    break;
                case "SVHeating2_1":
                    Ani_SVHeating2_1(bRun);
                    break;
                case "SVHeating2_2":
                    Ani_SVHeating2_2(bRun);
                    break;
                case "SVCooling1_1":
                    Ani_SVCooling1_1(bRun);
                    break;
                case "SVCooling1_2":
                    Ani_SVCooling1_2(bRun);
                    break;
                case "SVCooling2":
                    Ani_SVCooling2(bRun);
                    break;

                // A PipeGroupN name moves only that group's pipes and leaves every component flag
                // as it is.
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

                default:
                    break;
            }
        }

        /// <summary>
        /// Every Ani_ method follows this pattern. It acts only when bRun differs from the flag, so
        /// repeated calls with the same value are no-ops. The flag is written last, after Run or
        /// Stop and the pipe call. If one of those throws, the flag keeps its old value, and the
        /// next call with the same bRun tries again.
        /// </summary>
        public void Ani_SVCooling1_1(bool bRun)
        {
            if (bRunSVCooling1_1 != bRun)
            {
                if (bRun)
                    svCooling1_1.Run();
                else
                    svCooling1_1.Stop();

                // This call drives pipe38 through group 13. Group 13 keeps its own flag, so
                // nothing happens here if that group was already switched to bRun by name.
                Ani_PipeGroup13(bRun);

                bRunSVCooling1_1 = bRun;
            }
        }
        public void Ani_SVCooling1_2(bool bRun)
        {
            if (bRunSVCooling1_2 != bRun)
            {
                if (bRun)
                    svCooling1_2.Run();
                else
                    svCooling1_2.Stop();

                // Links this valve to group 11, which holds pipe32 to pipe35.
                Ani_PipeGroup11(bRun);

                bRunSVCooling1_2 = bRun;
            }
        }
        public void Ani_SVCooling2(bool bRun)
        {
            if (bRunSVCooling2 != bRun)
            {
                if (bRun)
                    svCooling2.Run();
                else
                    svCooling2.Stop();

                // Links this valve to group 8, which holds pipe20 to pipe22.
                Ani_PipeGroup8(bRun);

                bRunSVCooling2 = bRun;
            }
        }

        public void Ani_SVHeating1_1(bool bRun)
        {
            if (bRunSVHeating1_1 != bRun)
            {
                if (bRun)
                    svHeating1_1.Run();
                else
                    svHeating1_1.Stop();

                // Links this valve to group 5, which holds pipe6 to pipe9.
                Ani_PipeGroup5(bRun);

                bRunSVHeating1_1 = bRun;
            }
        }
        public void Ani_SVHeating1_2(bool bRun)
        {
            if (bRunSVHeating1_2 != bRun)
            {
                if (bRun)
                    svHeating1_2.Run();
                else
                    svHeating1_2.Stop();

                // Links this valve to group 7, which holds pipe18 and pipe19.
                Ani_PipeGroup7(bRun);

                bRunSVHeating1_2 = bRun;
            }
        }
        public void Ani_SVHeating2_1(bool bRun)
        {
            if (bRunSVHeating2_1 != bRun)
            {
                if (bRun)
                    svHeating2_1.Run();
                else
                    svHeating2_1.Stop();

                // Links this valve to group 3, which holds rpipe1 to rpipe3 and rpipe7.
                Ani_PipeGroup3(bRun);

                bRunSVHeating2_1 = bRun;
            }
        }
        public void Ani_SVHeating2_2(bool bRun)
        {
            if (bRunSVHeating2_2 != bRun)
            {
                if (bRun)
                    svHeating2_2.Run();
                else
                    svHeating2_2.Stop();

                // Links this valve to group 12, which holds pipe36 and pipe37.
                Ani_PipeGroup12(bRun);

                bRunSVHeating2_2 = bRun;
            }
        }

        /// <summary>
        /// This uses the same change-only check as the other methods, but no pipe group is
        /// attached.
        /// </summary>
        public void Ani_Fan(bool bRun)
        {
            if (bRunFan != bRun)
            {
                if (bRun)
                    fan.Run();
                else
                    fan.Stop();

                bRunFan = bRun;
            }
        }
        /// <summary>
        /// Like the fan, this drives only its own control.
        /// </summary>
        public void Ani_Cond(bool bRun)
        {
            if (bRunCond != bRun)
            {
                if (bRun)
                    cond.Run();
                else
                    cond.Stop();

                bRunCond = bRun;
            }
        }

        public void Ani_HComp(bool bRun)
        {
            if (bRunHComp != bRun)
            {
                if (bRun)
                    hcomp.Run();
                else
                    hcomp.Stop();

                // Starting or stopping hcomp also moves group 2, which holds rpipe4 to rpipe6.
                Ani_PipeGroup2(bRun);

                bRunHComp = bRun;
            }
        }
        public void Ani_HPump(bool bRun)
        {
            if (bRunHPump != bRun)
            {
                if (bRun)
                    hpump.Run();
                else
                    hpump.Stop();

                // Group 1 holds rpipe8 to rpipe14 and follows hpump.
                Ani_PipeGroup1(bRun);

                bRunHPump = bRun;
            }
        }
        public void Ani_CComp(bool bRun)
        {
            if (bRunCComp != bRun)
            {
                if (bRun)
                    ccomp.Run();
                else
                    ccomp.Stop();

                // Group 10 holds pipe26 to pipe31 and follows ccomp.
                Ani_PipeGroup10(bRun);

                bRunCComp = bRun;
            }
        }
        public void Ani_CPump(bool bRun)
        {
            if (bRunCPump != bRun)
            {
                if (bRun)
                    cpump.Run();
                else
                    cpump.Stop();

                // Group 14 holds the five bpipe controls and follows cpump.
                Ani_PipeGroup14(bRun);

                bRunCPump = bRun;
            }
        }

        /// <summary>
        /// Each pipe group method runs or stops a fixed set of pipe controls together and keeps one
        /// flag for the whole set. When a group is stopped, its pipes are stopped even if the
        /// component that started them is still running.
        /// </summary>
        public void Ani_PipeGroup1(bool bRun)
        {
            if (bRunPipeGroup1 != bRun)
            {
                if (bRun)
                {
                    rpipe8.Run();
                    rpipe9.Run();
                    rpipe10.Run();
                    rpipe11.Run();
                    rpipe12.Run();
                    rpipe13.Run();
                    rpipe14.Run();
                }
                else
                {
                    rpipe8.Stop();
                    rpipe9.Stop();
                    rpipe10.Stop();
                    rpipe11.Stop();
                    rpipe12.Stop();
                    rpipe13.Stop();
                    rpipe14.Stop();
                }

                bRunPipeGroup1 = bRun;
            }
        }
        /// <summary>
        /// The rpipe controls are split across groups 1, 2 and 3, and no pipe appears in more than
        /// one of these groups.
        /// </summary>
        public void Ani_PipeGroup2(bool bRun)
        {
            if (bRunPipeGroup2 != bRun)
            {
                if (bRun)
                {
                    rpipe4.Run();
                    rpipe5.Run();
                    rpipe6.Run();
                }
                else
                {
                    rpipe4.Stop();
                    rpipe5.Stop();
                    rpipe6.Stop();
                }

                bRunPipeGroup2 = bRun;
            }
        }
        public void Ani_PipeGroup3(bool bRun)
        {
            if (bRunPipeGroup3 != bRun)
            {
                if (bRun)
                {
                    rpipe1.Run();
                    rpipe2.Run();
                    rpipe3.Run();
                    rpipe7.Run();
                }
                else
                {
                    rpipe1.Stop();
                    rpipe2.Stop();
                    rpipe3.Stop();
                    rpipe7.Stop();
                }

                bRunPipeGroup3 = bRun;
            }
        }
        /// <summary>
        /// No component method calls this group, so pipe1 to pipe5 change only through Run or
        /// through ControlByString with "PipeGroup4".
        /// </summary>
        public void Ani_PipeGroup4(bool bRun)
        {
            if (bRunPipeGroup4 != bRun)
            {
                if (bRun)
                {
                    pipe1.Run();
                    pipe2.Run();
                    pipe3.Run();
                    pipe4.Run();
                    pipe5.Run();
                }
                else
                {
                    pipe1.Stop();
                    pipe2.Stop();
                    pipe3.Stop();
                    pipe4.Stop();
                    pipe5.Stop();
                }

                bRunPipeGroup4 = bRun;
            }
        }
        public void Ani_PipeGroup5(bool bRun)
        {
            if (bRunPipeGroup5 != bRun)
            {
                if (bRun)
                {
                    pipe6.Run();
                    pipe7.Run();
                    pipe8.Run();
                    pipe9.Run();
                }
                else
                {
                    pipe6.Stop();
                    pipe7.Stop();
                    pipe8.Stop();
                    pipe9.Stop();
                }

                bRunPipeGroup5 = bRun;
            }
        }
        /// <summary>
        /// At eight pipes this is the largest group. Like group 4, only Run or ControlByString with
        /// "PipeGroup6" reaches it.
        /// </summary>
        public void Ani_PipeGroup6(bool bRun)
        {
            if (bRunPipeGroup6 != bRun)
            {
                if (bRun)
                {
                    pipe10.Run();
                    pipe11.Run();
                    pipe12.Run();
                    pipe13.Run();
                    pipe14.Run();
                    pipe15.Run();
                    pipe16.Run();
                    pipe17.Run();
                }
                else
                {
                    pipe10.Stop();
                    pipe11.Stop();
                    pipe12.Stop();
                    pipe13.Stop();
                    pipe14.Stop();
                    pipe15.Stop();
                    pipe16.Stop();
                    pipe17.Stop();
                }

                bRunPipeGroup6 = bRun;
            }
        }
        public void Ani_PipeGroup7(bool bRun)
        {
            if (bRunPipeGroup7 != bRun)
            {
                if (bRun)
                {
                    pipe18.Run();
                    pipe19.Run();
                }
                else
                {
                    pipe18.Stop();
                    pipe19.Stop();
                }

                bRunPipeGroup7 = bRun;
            }
        }
        public void Ani_PipeGroup8(bool bRun)
        {
            if (bRunPipeGroup8 != bRun)
            {
                if (bRun)
                {
                    pipe20.Run();
                    pipe21.Run();
                    pipe22.Run();
                }
                else
                {
                    pipe20.Stop();
                    pipe21.Stop();
                    pipe22.Stop();
                }

                bRunPipeGroup8 = bRun;
            }
        }
        /// <summary>
        /// This group is also unlinked to any component, so Run and ControlByString with
        /// "PipeGroup9" are the only callers.
        /// </summary>
        public void Ani_PipeGroup9(bool bRun)
        {
            if (bRunPipeGroup9 != bRun)
            {
                if (bRun)
                {
                    pipe23.Run();
                    pipe24.Run();
                    pipe25.Run();
                }
                else
                {
                    pipe23.Stop();
                    pipe24.Stop();
                    pipe25.Stop();
                }

                bRunPipeGroup9 = bRun;
            }
        }
        public void Ani_PipeGroup10(bool bRun)
        {
            if (bRunPipeGroup10 != bRun)
            {
                if (bRun)
                {
                    pipe26.Run();
                    pipe27.Run();
                    pipe28.Run();
                    pipe29.Run();
                    pipe30.Run();
                    pipe31.Run();
                }
                else
                {
                    pipe26.Stop();
                    pipe27.Stop();
                    pipe28.Stop();
                    pipe29.Stop();
                    pipe30.Stop();
                    pipe31.Stop();
                }

                bRunPipeGroup10 = bRun;
            }
        }
        public void Ani_PipeGroup11(bool bRun)
        {
            if (bRunPipeGroup11 != bRun)
            {
                if (bRun)
                {
                    pipe32.Run();
                    pipe33.Run();
                    pipe34.Run();
                    pipe35.Run();
                }
                else
                {
                    pipe32.Stop();
                    pipe33.Stop();
                    pipe34.Stop();
                    pipe35.Stop();
                }

                bRunPipeGroup11 = bRun;
            }
        }
        public void Ani_PipeGroup12(bool bRun)
        {
            if (bRunPipeGroup12 != bRun)
            {
                if (bRun)
                {
                    pipe36.Run();
                    pipe37.Run();
                }
                else
                {
                    pipe36.Stop();
                    pipe37.Stop();
                }

                bRunPipeGroup12 = bRun;
            }
        }
        /// <summary>
        /// This group holds a single pipe and is tied to svCooling1_1.
        /// </summary>
        public void Ani_PipeGroup13(bool bRun)
        {
            if (bRunPipeGroup13 != bRun)
            {
                if (bRun)
                {
                    pipe38.Run();
                }
                else
                {
                    pipe38.Stop();
                }

                bRunPipeGroup13 = bRun;
            }
        }
        /// <summary>
        /// This is the only group built from the bpipe controls.
        /// </summary>
        public void Ani_PipeGroup14(bool bRun)
        {
            if (bRunPipeGroup14 != bRun)
            {
                if (bRun)
                {
                    bpipe1.Run();
                    bpipe2.Run();
                    bpipe3.Run();
                    bpipe4.Run();
                    bpipe5.Run();
                }
                else
                {
                    bpipe1.Stop();
                    bpipe2.Stop();
                    bpipe3.Stop();
                    bpipe4.Stop();
                    bpipe5.Stop();
                }

                bRunPipeGroup14 = bRun;
            }
        }
    }
}
