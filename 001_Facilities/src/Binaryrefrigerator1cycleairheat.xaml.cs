/*
 * Starts and stops the animated elements of a XAML schematic, such as the compressors HComp and
 * CComp, the HPump, two fans, two Cond elements with reverse variants, nine pipe groups and two
 * four-way valves. Each element has a bool flag holding its last requested state, so a repeated
 * request for the same state makes no Run or Stop call. Run switches every element together, and
 * ControlByString routes a text key to one element. Some methods drive others: HComp also drives
 * PipeGroup1, CComp drives PipeGroup5 and HPump drives PipeGroup9. Pipe groups 2/3 and 6/7, like
 * each Cond and its reverse, are shown or run so that one of each pair replaces the other.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using HVACControlLibrary;

namespace Facilities
{
    public partial class BinaryRefrigerator1CycleAirHeat : BaseAnimation
    {
        /// <summary>
        /// InitializeComponent creates the XAML-declared elements (fan1, cond1, pipe1 and so on)
        /// that every Ani_ method uses, so it has to finish before any of those methods is called.
        /// </summary>
        public BinaryRefrigerator1CycleAirHeat()
        {
            this.InitializeComponent();
            this.AniName = "BinaryRefrigerator1CycleAirHeat";           
        }

        /// <summary>
        /// The order of calls decides the result. Ani_HComp(true) has already started PipeGroup1
        /// and set its flag, so the later Ani_PipeGroup1(true) does nothing. PipeGroup3 is called
        /// after PipeGroup2, so after Run(true) group 3 is visible and group 2 is collapsed, even
        /// though both are flagged as running. Groups 6 and 7 end the same way, with 7 visible. The
        /// reverse Cond variants are not in this list. Ani_Cond1 and Ani_Cond2 hide and stop them.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_HComp(bRun);            
            Ani_CComp(bRun);
            Ani_HPump(bRun);       
            Ani_Fan1(bRun);
            Ani_Fan2(bRun);
            Ani_Cond1(bRun);
            Ani_Cond2(bRun);
            Ani_PipeGroup1(bRun);
            Ani_PipeGroup2(bRun);
            Ani_PipeGroup3(bRun);
            Ani_PipeGroup4(bRun);
            Ani_PipeGroup5(bRun);
            Ani_PipeGroup6(bRun);
            Ani_PipeGroup7(bRun);
            Ani_PipeGroup8(bRun);
            Ani_PipeGroup9(bRun);
        }

        /// <summary>
        /// The key match is an ordinal, case-sensitive string compare. A null or unknown key
        /// matches no case, so the call does nothing. "All" runs the whole diagram. "Cond1R" and
        /// "Cond2R" are the only keys here that reach the reverse animations.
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
                case "Fan1":
                    Ani_Fan1(bRun);
                    break;
                case "Fan2":
                    Ani_Fan2(bRun);
                    break;                  
                case "Cond1":
                    Ani_Cond1(bRun);
                    break;
                case "Cond1R":
                    Ani_Cond1R(bRun);
                    break;
                case "Cond2":
                    Ani_Cond2(bRun);
                    break;
                case "Cond2R":
                    Ani_Cond2R(bRun);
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
            }
        }

        /// <summary>
        /// The byte maps to a valve position. 0 gives A, 1 gives A1, and any other value from 2 to
        /// 255 gives B1. The cached byte starts at 0, so a first call with 0 makes no Turn call.
        /// The cache stores the raw byte, not the position. Going from 2 to 3 therefore calls
        /// Turn(B1) again, even though both values map to B1.
        /// </summary>
        public void Turn4WayValue1(byte pos)
        {
            if (m4WayValvePos1 != pos)
            {
                if (pos == 0)
                    valve4Way1.Turn(Valve4Way.POS.A);
                else if (pos == 1)
                    valve4Way1.Turn(Valve4Way.POS.A1);
                else
                    valve4Way1.Turn(Valve4Way.POS.B1);
                m4WayValvePos1 = pos;
            }
        }

        /// <summary>
        /// Works like Turn4WayValue1, but drives valve4Way2 and uses its own cache, m4WayValvePos2,
        /// so the two valves change independently.
        /// </summary>
        public void Turn4WayValue2(byte pos)
        {
            if (m4WayValvePos2 != pos)
            {
                if (pos == 0)
                    valve4Way2.Turn(Valve4Way.POS.A);
                else if (pos == 1)
                    valve4Way2.Turn(Valve4Way.POS.A1);
                else
                    valve4Way2.Turn(Valve4Way.POS.B1);
                m4WayValvePos2 = pos;
            }
        }


        /// <summary>
        /// The flag guard makes repeated calls cheap. For example, Ani_Fan1(true) twice calls
        /// fan1.Run once. A later Ani_Fan1(false) calls fan1.Stop and clears the flag.
        /// </summary>
        public void Ani_Fan1(bool bRun)
        {

            if (this.bRunFan1 != bRun)
            {
                if (bRun)
                    this.fan1.Run();
                else
                    this.fan1.Stop();
                this.bRunFan1 = bRun;
            }
        }

        /// <summary>
        /// Even Ani_Cond1(false) hides cond1_reverse and stops it if its flag is set. Selecting the
        /// normal Cond always takes the reverse element off screen. Hidden keeps the reverse
        /// element's layout space. Collapsed, which the pipe groups use, does not.
        /// </summary>
        public void Ani_Cond1(bool bRun)
        {
            this.cond1_reverse.Visibility = Visibility.Hidden;
            if (bRunCond1R)
            {
                this.cond1_reverse.Stop();
                this.bRunCond1R = false;
            }
            if (this.bRunCond1 != bRun)
            {
                if (bRun)
                    this.cond1.Run();
                else
                    this.cond1.Stop();
                this.bRunCond1 = bRun;
            }
        }

        /// <summary>
        /// Makes cond1_reverse visible even when bRun is false, and stops cond1 if it is running.
        /// cond1 itself is stopped but never hidden here. After this method or Ani_Cond1 runs, at
        /// most one of bRunCond1 and bRunCond1R is true.
        /// </summary>
        public void Ani_Cond1R(bool bRun)
        {
            this.cond1_reverse.Visibility = Visibility.Visible;
            if (bRunCond1)
            {
                this.cond1.Stop();
                this.bRunCond1 = false;
            }
            if (this.bRunCond1R != bRun)
            {
                if (bRun)
                    this.cond1_reverse.Run();
                else
                    this.cond1_reverse.Stop();
                this.bRunCond1R = bRun;
            }
        }


        /// <summary>
        /// Same guarded start/stop as Ani_Fan1, but for fan2 with its own flag.
        /// </summary>
        public void Ani_Fan2(bool bRun)
        {
            if (this.bRunFan2 != bRun)
            {
                if (bRun)
                    this.fan2.Run();
                else
                    this.fan2.Stop();
                this.bRunFan2 = bRun;
            }
        }

        /// <summary>
        /// Mirror of Ani_Cond1 for cond2 and cond2_reverse. The reverse element is hidden and
        /// stopped first, then cond2 follows bRun.
        /// </summary>
        public void Ani_Cond2(bool bRun)
        {
            this.cond2_reverse.Visibility = Visibility.Hidden;
            if (bRunCond2R)
            {
                this.cond2_reverse.Stop();
                this.bRunCond2R = false;
            }
            if (this.bRunCond2 != bRun)
            {
                if (bRun)
                    this.cond2.Run();
                else
                    this.cond2.Stop();
                this.bRunCond2 = bRun;
            }
        }

        /// <summary>
        /// Mirror of Ani_Cond1R. cond2_reverse is made visible and cond2 is stopped whether bRun is
        /// true or false.
        /// </summary>
        public void Ani_Cond2R(bool bRun)
        {
            this.cond2_reverse.Visibility = Visibility.Visible;
            if (bRunCond2)
            {
                this.cond2.Stop();
                this.bRunCond2 = false;
            }
            if (this.bRunCond2R != bRun)
            {
                if (bRun)
                    this.cond2_reverse.Run();
                else
                    this.cond2_reverse.Stop();
                this.bRunCond2R = bRun;
            }
        }

        /// <summary>
        /// PipeGroup9 is switched only when the HPump flag actually changes. If PipeGroup9 was
        /// already set to the same state directly, its own flag makes that inner call a no-op.
        /// Stopping the HPump stops PipeGroup9 even if it was started on its own.
        /// </summary>
        public void Ani_HPump(bool bRun)
        {
            if (this.bRunHPump != bRun)
            {
                if (bRun)
                    this.hpump.Run();
                else
                    this.hpump.Stop();
                Ani_PipeGroup9(bRun);                
                this.bRunHPump = bRun;
            }
        }

        /// <summary>
        /// PipeGroup1 follows HComp only on a real change of the HComp flag. For example,
        /// Ani_HComp(true) from idle starts hcomp and pipe1, and a second call starts neither.
        /// </summary>
        public void Ani_HComp(bool bRun)
        {
            if (this.bRunHComp != bRun)
            {
                if (bRun)
                    this.hcomp.Run();
                else
                    this.hcomp.Stop();
                Ani_PipeGroup1(bRun);
                this.bRunHComp = bRun;
            }
        }

        /// <summary>
        /// PipeGroup5, the single pipe29 element, follows CComp in the same way. It is switched
        /// before bRunCComp is updated.
        /// </summary>
        public void Ani_CComp(bool bRun)
        {
            if (this.bRunCComp != bRun)
            {
                if (bRun)
                    this.ccomp.Run();
                else
                    this.ccomp.Stop();
                Ani_PipeGroup5(bRun);
                this.bRunCComp = bRun;
            }
        }

        /// <summary>
        /// Covers pipe2 through pipe12, the same eleven elements that Ani_PipeGroup2 runs.
        /// Collapsed removes them from layout instead of only hiding them.
        /// </summary>
        private void ShowPipeGroup2(bool bShow)
        {
            Visibility visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe2.Visibility = visibility;
            this.pipe3.Visibility = visibility;
            this.pipe4.Visibility = visibility;
            this.pipe5.Visibility = visibility;
            this.pipe6.Visibility = visibility;
            this.pipe7.Visibility = visibility;
            this.pipe8.Visibility = visibility;
            this.pipe9.Visibility = visibility;
            this.pipe10.Visibility = visibility;
            this.pipe11.Visibility = visibility;
            this.pipe12.Visibility = visibility;
        }

        /// <summary>
        /// Covers pipe13 through pipe23, the elements that Ani_PipeGroup3 runs. It is used to swap
        /// group 3 in or out against group 2.
        /// </summary>
        private void ShowPipeGroup3(bool bShow)
        {
            Visibility visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe13.Visibility = visibility;
            this.pipe14.Visibility = visibility;
            this.pipe15.Visibility = visibility;
            this.pipe16.Visibility = visibility;
            this.pipe17.Visibility = visibility;
            this.pipe18.Visibility = visibility;
            this.pipe19.Visibility = visibility;
            this.pipe20.Visibility = visibility;
            this.pipe21.Visibility = visibility;
            this.pipe22.Visibility = visibility;
            this.pipe23.Visibility = visibility;
        }

        /// <summary>
        /// Covers pipe30 through pipe40, the elements of Ani_PipeGroup6. It is swapped against
        /// group 7.
        /// </summary>
        private void ShowPipeGroup6(bool bShow)
        {
            Visibility visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe30.Visibility = visibility;
            this.pipe31.Visibility = visibility;
            this.pipe32.Visibility = visibility;
            this.pipe33.Visibility = visibility;
            this.pipe34.Visibility = visibility;
            this.pipe35.Visibility = visibility;
            this.pipe36.Visibility = visibility;
            this.pipe37.Visibility = visibility;
            this.pipe38.Visibility = visibility;
            this.pipe39.Visibility = visibility;
            this.pipe40.Visibility = visibility;
        }

        /// <summary>
        /// Covers pipe41 through pipe51, the elements of Ani_PipeGroup7. It is swapped against
        /// group 6.
        /// </summary>
        private void ShowPipeGroup7(bool bShow)
        {
            Visibility visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            this.pipe41.Visibility = visibility;
            this.pipe42.Visibility = visibility;
            this.pipe43.Visibility = visibility;
            this.pipe44.Visibility = visibility;
            this.pipe45.Visibility = visibility;
            this.pipe46.Visibility = visibility;
            this.pipe47.Visibility = visibility;
            this.pipe48.Visibility = visibility;
            this.pipe49.Visibility = visibility;
            this.pipe50.Visibility = visibility;
            this.pipe51.Visibility = visibility;
        }

        /// <summary>
        /// The group has one element, pipe1. It is also switched by Ani_HComp, and the shared flag
        /// keeps the two routes from starting or stopping it twice.
        /// </summary>
        public void Ani_PipeGroup1(bool bRun)
        {
            if (bRunPipeGroup1 != bRun)
            {
                if (bRun)
                    this.pipe1.Run();
                else
                    this.pipe1.Stop();
                this.bRunPipeGroup1 = bRun;
            }            
        }

        /// <summary>
        /// Starting shows group 2 and collapses group 3 before the pipes run. It does not stop
        /// group 3's animations or clear bRunPipeGroup3. Stopping changes no visibility, so the
        /// stopped pipes stay on screen.
        /// </summary>
        public void Ani_PipeGroup2(bool bRun)
        {
            if (bRunPipeGroup2 != bRun)
            {
                if (bRun)
                {
                    // The visibility swap comes before Run, so the pipes are already shown when
                    // their animations start.
                    ShowPipeGroup2(true);
                    ShowPipeGroup3(false);
                    this.pipe2.Run();
                    this.pipe3.Run();
                    this.pipe4.Run();
                    this.pipe5.Run();
                    this.pipe6.Run();
                    this.pipe7.Run();
                    this.pipe8.Run();
                    this.pipe9.Run();
                    this.pipe10.Run();
                    this.pipe11.Run();
                    this.pipe12.Run();
                }
                else
                {
                    this.pipe2.Stop();
                    this.pipe3.Stop();
                    this.pipe4.Stop();
                    this.pipe5.Stop();
                    this.pipe6.Stop();
                    this.pipe7.Stop();
                    this.pipe8.Stop();
                    this.pipe9.Stop();
                    this.pipe10.Stop();
                    this.pipe11.Stop();
                    this.pipe12.Stop();
                }                
                this.bRunPipeGroup2 = bRun;
            }
        }

        /// <summary>
        /// Mirror of Ani_PipeGroup2. Starting shows group 3 and collapses group 2 without touching
        /// group 2's run state or flag. Stopping leaves visibility unchanged.
        /// </summary>
        public void Ani_PipeGroup3(bool bRun)
        {
            if (bRunPipeGroup3 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup2(false);
                    ShowPipeGroup3(true);
                    this.pipe13.Run();
                    this.pipe14.Run();
                    this.pipe15.Run();
                    this.pipe16.Run();
                    this.pipe17.Run();
                    this.pipe18.Run();
                    this.pipe19.Run();
                    this.pipe20.Run();
                    this.pipe21.Run();
                    this.pipe22.Run();
                    this.pipe23.Run();
                }
                else
                {
                    this.pipe13.Stop();
                    this.pipe14.Stop();
                    this.pipe15.Stop();
                    this.pipe16.Stop();
                    this.pipe17.Stop();
                    this.pipe18.Stop();
                    this.pipe19.Stop();
                    this.pipe20.Stop();
                    this.pipe21.Stop();
                    this.pipe22.Stop();
                    this.pipe23.Stop();
                }
                this.bRunPipeGroup3 = bRun;
            }
        }

        /// <summary>
        /// Runs or stops pipe24 through pipe28. This group has no visibility swap, so it stays in
        /// whatever visibility the XAML gives it.
        /// </summary>
        public void Ani_PipeGroup4(bool bRun)
        {
            if (bRunPipeGroup4 != bRun)
            {
                if (bRun)
                {
                    this.pipe24.Run();
                    this.pipe25.Run();
                    this.pipe26.Run();
                    this.pipe27.Run();
                    this.pipe28.Run();
                }
                else
                {
                    this.pipe24.Stop();
                    this.pipe25.Stop();
                    this.pipe26.Stop();
                    this.pipe27.Stop();
                    this.pipe28.Stop();
                }
                this.bRunPipeGroup4 = bRun;
            }
        }

        /// <summary>
        /// The group has one element, pipe29. It is shared with Ani_CComp, which calls this method
        /// when the CComp flag changes.
        /// </summary>
        public void Ani_PipeGroup5(bool bRun)
        {
            if (bRunPipeGroup5 != bRun)
            {
                if (bRun)
                    this.pipe29.Run();
                else
                    this.pipe29.Stop();
                this.bRunPipeGroup5 = bRun;
            }    
        }

        /// <summary>
        /// Starting shows group 6 and collapses group 7 first, then runs pipe30 through pipe40.
        /// Group 7's flag and animations are left as they were. Stopping keeps the current
        /// visibility.
        /// </summary>
        public void Ani_PipeGroup6(bool bRun)
        {
            if (bRunPipeGroup6 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup6(true);
                    ShowPipeGroup7(false);
                    this.pipe30.Run();
                    this.pipe31.Run();
                    this.pipe32.Run();
                    this.pipe33.Run();
                    this.pipe34.Run();
                    this.pipe35.Run();
                    this.pipe36.Run();
                    this.pipe37.Run();
                    this.pipe38.Run();
                    this.pipe39.Run();
                    this.pipe40.Run();
                }
                else
                {
                    this.pipe30.Stop();
                    this.pipe31.Stop();
                    this.pipe32.Stop();
                    this.pipe33.Stop();
                    this.pipe34.Stop();
                    this.pipe35.Stop();
                    this.pipe36.Stop();
                    this.pipe37.Stop();
                    this.pipe38.Stop();
                    this.pipe39.Stop();
                    this.pipe40.Stop();
                }
                this.bRunPipeGroup6 = bRun;
            }
        }

        /// <summary>
        /// Mirror of Ani_PipeGroup6. Starting collapses group 6 and shows group 7, then runs pipe41
        /// through pipe51.
        /// </summary>
        public void Ani_PipeGroup7(bool bRun)
        {
            if (bRunPipeGroup7 != bRun)
            {
                if (bRun)
                {
                    ShowPipeGroup6(false);
                    ShowPipeGroup7(true);
                    this.pipe41.Run();
                    this.pipe42.Run();
                    this.pipe43.Run();
                    this.pipe44.Run();
                    this.pipe45.Run();
                    this.pipe46.Run();
                    this.pipe47.Run();
                    this.pipe48.Run();
                    this.pipe49.Run();
                    this.pipe50.Run();
                    this.pipe51.Run();
                }
                else
                {
                    this.pipe41.Stop();
                    this.pipe42.Stop();
                    this.pipe43.Stop();
                    this.pipe44.Stop();
                    this.pipe45.Stop();
                    this.pipe46.Stop();
                    this.pipe47.Stop();
                    this.pipe48.Stop();
                    this.pipe49.Stop();
                    this.pipe50.Stop();
                    this.pipe51.Stop();
                }
                this.bRunPipeGroup7 = bRun;
            }
        }

        /// <summary>
        /// Runs or stops pipe52 through pipe56 with no visibility change. It is reached only
        /// through Run, ControlByString or a direct call.
        /// </summary>
        public void Ani_PipeGroup8(bool bRun)
        {
            if (bRunPipeGroup8 != bRun)
            {
                if (bRun)
                {
                    this.pipe52.Run();
                    this.pipe53.Run();
                    this.pipe54.Run();
                    this.pipe55.Run();
                    this.pipe56.Run();
                }
                else
                {
                    this.pipe52.Stop();
                    this.pipe53.Stop();
                    this.pipe54.Stop();
                    this.pipe55.Stop();
                    this.pipe56.Stop();
                }
                this.bRunPipeGroup8 = bRun;
            }
        }

        /// <summary>
        /// Drives the thirteen elements pipe57 through pipe69. It is also called by Ani_HPump, and
        /// this method's flag keeps a second call for the same state from repeating Run or Stop.
        /// </summary>
        public void Ani_PipeGroup9(bool bRun)
        {
            if (bRunPipeGroup9 != bRun)
            {
                if (bRun)
                {
                    this.pipe57.Run();
                    this.pipe58.Run();
                    this.pipe59.Run();
                    this.pipe60.Run();
                    this.pipe61.Run();
                    this.pipe62.Run();
                    this.pipe63.Run();
                    this.pipe64.Run();
                    this.pipe65.Run();
                    this.pipe66.Run();
                    this.pipe67.Run();
                    this.pipe68.Run();
                    this.pipe69.Run();
                }
                else
                {
                    this.pipe57.Stop();
                    this.pipe58.Stop();
                    this.pipe59.Stop();
                    this.pipe60.Stop();
                    this.pipe61.Stop();
                    this.pipe62.Stop();
                    this.pipe63.Stop();
                    this.pipe64.Stop();
                    this.pipe65.Stop();
                    this.pipe66.Stop();
                    this.pipe67.Stop();
                    this.pipe68.Stop();
                    this.pipe69.Stop();
                }
                this.bRunPipeGroup9 = bRun;
            }
        }


        /// <summary>
        /// These flags hold the last state requested through the Ani_ methods, not a state read
        /// back from the elements. They all start false, so a first call with false to any Ani_
        /// method makes no Stop call.
        /// </summary>
        bool bRunHComp = false;
        bool bRunCComp = false;
        bool bRunHPump = false;
        bool bRunFan1 = false;
        bool bRunFan2 = false;
        bool bRunCond1 = false;
        /// <summary>
        /// The Cond flags are kept exclusive in pairs. Each Cond method clears its partner's flag
        /// after stopping it.
        /// </summary>
        bool bRunCond1R = false;
        bool bRunCond2 = false;
        bool bRunCond2R = false;
        bool bRunPipeGroup1 = false;
        bool bRunPipeGroup2 = false;
        bool bRunPipeGroup3 = false;
        bool bRunPipeGroup4 = false;
        bool bRunPipeGroup5 = false;
        bool bRunPipeGroup6 = false;
        bool bRunPipeGroup7 = false;
        bool bRunPipeGroup8 = false;
        bool bRunPipeGroup9 = false;

        /// <summary>
        /// Last byte applied by Turn4WayValue1 and Turn4WayValue2. Any byte value can be stored
        /// here, but values from 2 to 255 all mean position B1.
        /// </summary>
        byte m4WayValvePos1 = 0;
        byte m4WayValvePos2 = 0;
    }
}
