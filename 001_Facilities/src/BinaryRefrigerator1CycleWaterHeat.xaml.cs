/*
 * Animates a refrigeration diagram with two compressors, two pumps, a four-way valve and eight
 * groups of pipe elements, each started or stopped on request. Every Ani_ method compares the
 * request with a stored running flag and acts only on a change, so repeated calls with the same
 * value do nothing. Starting or stopping a compressor or pump also drives its pipe group: HComp
 * drives group 1, CComp group 2, HPump group 7 and CPump group 8. Run applies one state to every
 * part, and ControlByString routes a part name to a single Ani_ method. Groups 4 and 5 share
 * screen space, so starting either one shows its own pipes and collapses the other's.
 */
namespace Facilities
{
    /// <summary>
    /// Interaction logic for BinaryRefrigerator1CycleWaterHeat.xaml
    /// </summary>
    public partial class BinaryRefrigerator1CycleWaterHeat : BaseAnimation
    {
        /// <summary>
        /// Each flag holds the last state applied to its part, which lets the Ani_ methods skip
        /// redundant Run or Stop calls. Because every flag starts false, a first call with false
        /// changes nothing.
        /// </summary>
        bool bRunHComp=false, bRunCComp=false, bRunHPump=false,bRunCPump=false,
            bRunPipeGroup1=false, bRunPipeGroup2 = false, bRunPipeGroup3 = false,
            bRunPipeGroup4 = false, bRunPipeGroup5 = false, bRunPipeGroup6 = false,
            bRunPipeGroup7 = false, bRunPipeGroup8 = false;
        /// <summary>
        /// Holds the raw byte last passed to Turn4WayValue. It starts at 0, so a first request for
        /// position 0 issues no Turn call.
        /// </summary>
        byte m4WayValvePos = 0;
        public BinaryRefrigerator1CycleWaterHeat()
        {
            InitializeComponent();
            AniName = "BinaryRefrigerator1CycleWaterHeat";
        }
        /// <summary>
        /// The component calls come first and already set groups 1, 2, 7 and 8, so the later calls
        /// for those groups find matching flags and return at once. Starting from all stopped,
        /// Run(true) runs group 4 and then group 5, and each one toggles visibility in turn. The
        /// result is that group 5 is left visible and group 4 collapsed, even though both are
        /// flagged as running.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_HComp(bRun);
            Ani_CComp(bRun);
            Ani_HPump(bRun);
            Ani_CPump(bRun);
            Ani_PipeGroup1(bRun);
            Ani_PipeGroup2(bRun);
            Ani_PipeGroup3(bRun);
            Ani_PipeGroup4(bRun);
            Ani_PipeGroup5(bRun);
            Ani_PipeGroup6(bRun);
            Ani_PipeGroup7(bRun);
            Ani_PipeGroup8(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // Names are matched exactly and are case-sensitive. An unknown name matches no case
            // and changes nothing.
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
            }
        }

        /// <summary>
        /// Maps 0 to Zero, 1 to One and any other byte value to Two. The comparison uses the raw
        /// byte rather than the mapped position. For example, calling with 3 and then with 2 turns
        /// the valve to Two both times, because 3 differs from 2.
        /// </summary>
        public void Turn4WayValue(byte pos)
        {
            if (m4WayValvePos != pos)
            {
                if (pos==0)
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.Zero);
                else if(pos == 1)
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.One);
                else
                    valve4Way.Turn(HVACControlLibrary.Valve4Way.POS.Two);
                m4WayValvePos = pos;
            }
        }
        #region controls running
        public void Ani_HPump(bool bRun)
        {
            // The guard also keeps group 7 untouched when the pump state is unchanged. If group 7
            // was already set to bRun by name, the call at 103 does nothing.
            if(bRunHPump !=bRun)
            {
                if (bRun)
                    hpump.Run();
                else
                    hpump.Stop();
                // Stopping the pump also stops group 7, even if that group was started by name on
                // its own.
                Ani_PipeGroup7(bRun);
                bRunHPump = bRun;
            }
        }
        public void Ani_CPump(bool bRun)
        {
            if (bRunCPump != bRun)
            {
                if (bRun)
                {
                    cpump.Run();
                }
                else cpump.Stop();
                // Couples group 8 to the cold pump in the same way that group 7 follows the hot
                // pump.
                Ani_PipeGroup8(bRun);
                bRunCPump = bRun;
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
                
                // Group 1 follows the hot compressor. Stopping the compressor stops group 1
                // whatever started it.
                Ani_PipeGroup1(bRun);
                bRunHComp = bRun;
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

                // Group 2 follows the cold compressor in the same way.
                Ani_PipeGroup2(bRun);
                
                bRunCComp = bRun;
            }
        }

        private void ShowPipeGroup4(bool bShow)
        {
            // Collapsed is used rather than Hidden, so in WPF the removed pipes give up their
            // layout space as well as disappearing.
            System.Windows.Visibility v = bShow ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            pipe6.Visibility = v;
            pipe7.Visibility = v;
            pipe8.Visibility = v;
            pipe9.Visibility = v;
            pipe10.Visibility = v;
            pipe11.Visibility = v;
            pipe12.Visibility = v;
            pipe13.Visibility = v;
        }
        private void ShowPipeGroup5(bool bShow)
        {
            System.Windows.Visibility v = bShow ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            pipe14.Visibility = v;
            pipe15.Visibility = v;
            pipe16.Visibility = v;
            pipe17.Visibility = v;
            pipe18.Visibility = v;
            pipe19.Visibility = v;
            pipe20.Visibility = v;
            pipe21.Visibility = v;
        }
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
        /// Group 3 has no component attached and is driven only through Run or the "PipeGroup3"
        /// name.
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
        public void Ani_PipeGroup4(bool bRun)
        {
            if (bRunPipeGroup4 != bRun)
            {
                if (bRun)
                {
                    // Shows this group and collapses group 5 without stopping group 5's animation
                    // or clearing its flag. Stopping group 4 later leaves visibility as it is, so
                    // its pipes stay visible but idle.
                    ShowPipeGroup4(true);
                    ShowPipeGroup5(false);
                    pipe6.Run();
                    pipe7.Run();
                    pipe8.Run();
                    pipe9.Run();
                    pipe10.Run();
                    pipe11.Run();
                    pipe12.Run();
                    pipe13.Run();
                }
                else
                {
                    pipe6.Stop();
                    pipe7.Stop();
                    pipe8.Stop();
                    pipe9.Stop();
                    pipe10.Stop();
                    pipe11.Stop();
                    pipe12.Stop();
                    pipe13.Stop();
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
                    // Mirrors group 4: group 4 is collapsed but keeps its animation and running
                    // flag. Whichever of the two groups was started last decides which one is
                    // visible.
                    ShowPipeGroup4(false);
                    ShowPipeGroup5(true);
                    pipe14.Run();
                    pipe15.Run();
                    pipe16.Run();
                    pipe17.Run();
                    pipe18.Run();
                    pipe19.Run();
                    pipe20.Run();
                    pipe21.Run();
                }
                else
                {
                    pipe14.Stop();
                    pipe15.Stop();
                    pipe16.Stop();
                    pipe17.Stop();
                    pipe18.Stop();
                    pipe19.Stop();
                    pipe20.Stop();
                    pipe21.Stop();
                }
                bRunPipeGroup5 = bRun;
            }
        }
        /// <summary>
        /// Group 6 has no component attached and is driven only through Run or the "PipeGroup6"
        /// name.
        /// </summary>
        public void Ani_PipeGroup6(bool bRun)
        {
            if (bRunPipeGroup6 != bRun)
            {
                if (bRun)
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
                bRunPipeGroup6 = bRun;
            }
        }
        public void Ani_PipeGroup7(bool bRun)
        {
            // Group 7 can be driven directly by name or through Ani_HPump, and both routes share
            // this one flag.
            if (bRunPipeGroup7 != bRun)
            {
                if (bRun)
                {
                    pipe37.Run();
                    pipe38.Run();
                    pipe39.Run();
                    pipe40.Run();
                    pipe41.Run();
                }
                else
                {
                    pipe37.Stop();
                    pipe38.Stop();
                    pipe39.Stop();
                    pipe40.Stop();
                    pipe41.Stop();
                }
                bRunPipeGroup7 = bRun;
            }
        }
        public void Ani_PipeGroup8(bool bRun)
        {
            // Group 8 can be driven by name or through Ani_CPump, and both routes share this flag.
            if (bRunPipeGroup8 != bRun)
            {
                if (bRun)
                {
                    pipe42.Run();
                    pipe43.Run();
                    pipe44.Run();
                    pipe45.Run();
                    pipe46.Run();
                    pipe47.Run();
                }
                else
                {
                    pipe42.Stop();
                    pipe43.Stop();
                    pipe44.Stop();
                    pipe45.Stop();
                    pipe46.Stop();
                    pipe47.Stop();
                }
                bRunPipeGroup8 = bRun;
            }
        }
        #endregion
    }
}
