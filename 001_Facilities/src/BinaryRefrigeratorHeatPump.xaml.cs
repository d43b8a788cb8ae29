/*
 * Drives the animated parts of a refrigerator heat pump diagram page, including a fan, a pump,
 * three compressors and several groups of coloured pipe segments. A caller either passes a part
 * name and a run flag to ControlByString, or calls an Ani_ method directly. Each Ani_ method keeps
 * a private flag holding the last state it applied, and calls Run or Stop on its elements only
 * when the requested state differs from that flag. Ani_BluePipeVisible is separate from the run
 * state: it shows or collapses every blue pipe segment and leaves their running state as it is.
 */
using System;

using System.Net.Sockets;
using System.Windows;

namespace Facilities
{
    /// <summary>
    /// Page of BinaryRefrigeratorHeatPump
    /// </summary>
    public partial class BinaryRefrigeratorHeatPump : BaseAnimation
    {
        /// <summary>
        /// The named elements used below (fan, pump, comp1 and the pipe segments) are fields that
        /// InitializeComponent assigns from the page markup, so no Ani_ method may run before this
        /// constructor has finished.
        /// </summary>
        public BinaryRefrigeratorHeatPump()
        {
            this.InitializeComponent();

			// AniName is inherited from BaseAnimation and is set after the markup has loaded, so
			// it is already set when the constructor returns.
			AniName = "BinaryRefrigeratorHeatPump";
        }

        /// <summary>
        /// Control Animation utilizing the property and state as string
        /// </summary>
        /// <param name="prop">Property</param>
        /// <param name="bRun">Start or Stop</param>
        public override void ControlByString(string prop, bool bRun)
        {
            // The match is exact and case-sensitive, and there is no default branch, so an unknown
            // or mistyped name such as "pump" or "Comp4" does nothing and raises no error.
            switch (prop)
            {
                case "Pump":
                    Ani_Pump(bRun);
                    break;

                case "Comp1":
                    Ani_Comp1(bRun);
                    break;

                case "Comp2":
                    Ani_Comp2(bRun);
                    break;

                case "Comp3":
                    Ani_Comp3(bRun);
                    break;

                case "PinkPipe":
                    Ani_PinkPipe(bRun);
                    break;

                case "HiRedPipe":
                    Ani_HiRedPipe(bRun);
                    break;

                case "LowRedPipe":
                    Ani_LowRedPipe(bRun);
                    break;

                case "HiBluePipe":
                    Ani_HiBluePipe(bRun);
                    break;

                case "LowBluePipe":
                    Ani_LowBluePipe(bRun);
                    break;

                // "LowBluePipeComp3" and "LowRedPipeComp3" drive segments that the plain
                // "LowBluePipe" and "LowRedPipe" names leave alone, so a full low-side flow needs
                // both names for each colour.
                case "LowBluePipeComp3":
                    Ani_LowBluePipeComp3(bRun);
                    break;

                case "LowRedPipeComp3":
                    Ani_LowRedPipeComp3(bRun);
                    break;

                case "Fan":
                    Ani_Fan(bRun);
                    break;

                // Here the flag means show or hide rather than start or stop, and it goes to a
                // method that never calls Run or Stop.
                case "BluePipeVisible":
                    Ani_BluePipeVisible(bRun);
                    break;

            }
        }


        /// <summary>
        /// Records the last state sent to the fan. It starts false to match a fan that has not been
        /// started, so an early Ani_Fan(false) makes no Stop call.
        /// </summary>
        private Boolean bRunFAN = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_Fan(Boolean bRun)
        {
            // The guard makes repeated calls cheap and idempotent: Ani_Fan(true), Ani_Fan(true),
            // Ani_Fan(false) results in exactly one Run and one Stop.
            if (bRunFAN != bRun)
            {
                if (bRun)
                {
                    fan.Run();
                }
                else
                {
                    fan.Stop();
                }

                // The flag is updated only after the call to Run or Stop returns, so if that call
                // throws, the flag keeps its old value and the same request will retry it.
                bRunFAN = bRun;
            }
        }


        /// <summary>
        /// Uses the same guard pattern as the fan. It starts false, and only a change of state
        /// reaches pump.Run or pump.Stop.
        /// </summary>
        private Boolean bRunPump = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_Pump(Boolean bRun)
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


        /// <summary>
        /// Each compressor has its own flag, so the three compressors can be started and stopped
        /// independently of each other.
        /// </summary>
        private Boolean bRunComp1 = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_Comp1(Boolean bRun)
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


        private Boolean bRunComp2 = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_Comp2(Boolean bRun)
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


        private Boolean bRunComp3 = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_Comp3(Boolean bRun)
        {
            if (bRunComp3 != bRun)
            {
                if (bRun)
                {
                    comp3.Run();
                }
                else
                {
                    comp3.Stop();
                }

                bRunComp3 = bRun;
            }
        }


        /// <summary>
        /// One flag covers all six pink segments, so they always start and stop as a group and
        /// never get out of step through this method.
        /// </summary>
        private Boolean bRunPinkPipe = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_PinkPipe(Boolean bRun)
        {
            if (bRunPinkPipe != bRun)
            {
                if (bRun)
                {
                    // The six segments start one after another in numeric order. Stop below uses
                    // the same order, so adding a segment means adding it to both branches.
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

                bRunPinkPipe = bRun;
            }
        }


        private Boolean bRunHiRedPipe = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_HiRedPipe(Boolean bRun)
        {
            if (bRunHiRedPipe != bRun)
            {
                if (bRun)
                {
                    hiRedPipe1.Run();
                    hiRedPipe2.Run();
                    hiRedPipe3.Run();
                    hiRedPipe4.Run();
                    hiRedPipe5.Run();
                    hiRedPipe6.Run();
                }
                else
                {
                    hiRedPipe1.Stop();
                    hiRedPipe2.Stop();
                    hiRedPipe3.Stop();
                    hiRedPipe4.Stop();
                    hiRedPipe5.Stop();
                    hiRedPipe6.Stop();
                }

                bRunHiRedPipe = bRun;
            }
        }


        /// <summary>
        /// Covers low red segments 1 to 6, 9 and 11 to 13. Segments 7, 8 and 10 belong to
        /// Ani_LowRedPipeComp3 and have their own flag, so each one of the thirteen has exactly one
        /// owner.
        /// </summary>
        private Boolean bRunLowRedPipe = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_LowRedPipe(Boolean bRun)
        {
            if (bRunLowRedPipe != bRun)
            {
                if (bRun)
                {
                    // Segments 7, 8 and 10 are left out on purpose because Ani_LowRedPipeComp3
                    // drives them.
                    lowRedPipe1.Run();
                    lowRedPipe2.Run();
                    lowRedPipe3.Run();
                    lowRedPipe4.Run();
                    lowRedPipe5.Run();
                    lowRedPipe6.Run();
                    lowRedPipe9.Run();
                    lowRedPipe11.Run();
                    lowRedPipe12.Run();
                    lowRedPipe13.Run();
                }
                else
                {
                    lowRedPipe1.Stop();
                    lowRedPipe2.Stop();
                    lowRedPipe3.Stop();
                    lowRedPipe4.Stop();
                    lowRedPipe5.Stop();
                    lowRedPipe6.Stop();
                    lowRedPipe9.Stop();
                    lowRedPipe11.Stop();
                    lowRedPipe12.Stop();
                    lowRedPipe13.Stop();
                }

                bRunLowRedPipe = bRun;
            }
        }


        private Boolean bRunHiBluePipe = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_HiBluePipe(Boolean bRun)
        {
            if (bRunHiBluePipe != bRun)
            {
                if (bRun)
                {
                    hiBluePipe1.Run();
                    hiBluePipe2.Run();
                    hiBluePipe3.Run();
                    hiBluePipe4.Run();
                    hiBluePipe5.Run();
                    hiBluePipe6.Run();
                }
                else
                {
                    hiBluePipe1.Stop();
                    hiBluePipe2.Stop();
                    hiBluePipe3.Stop();
                    hiBluePipe4.Stop();
                    hiBluePipe5.Stop();
                    hiBluePipe6.Stop();
                }

                bRunHiBluePipe = bRun;
            }
        }

        /// <summary>
        /// Tracks low blue segments 7, 9 and 10 apart from the rest of the low blue line. The split
        /// is not the same as the red one, which uses 7, 8 and 10, so blue segment 8 follows
        /// Ani_LowBluePipe.
        /// </summary>
        private Boolean bRunLowBluePipeCom3 = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_LowBluePipeComp3(Boolean bRun)
        {
            if (bRunLowBluePipeCom3 != bRun)
            {
                if (bRun)
                {
                    lowBluePipe7.Run();
                    lowBluePipe9.Run();
                    lowBluePipe10.Run();
                }
                else
                {
                    lowBluePipe7.Stop();
                    lowBluePipe9.Stop();
                    lowBluePipe10.Stop();
                }
            }

            // This assignment sits outside the change check and runs on every call. When the state
            // is unchanged it writes back the same value, so the outcome matches the other
            // methods.
            bRunLowBluePipeCom3 = bRun;
        }



        /// <summary>
        /// Tracks low red segments 7, 8 and 10, which are the complement of Ani_LowRedPipe's set
        /// among segments 1 to 13.
        /// </summary>
        private Boolean bRunLowRedPipeCom3 = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_LowRedPipeComp3(Boolean bRun)
        {
            if (bRunLowRedPipeCom3 != bRun)
            {
                if (bRun)
                {
                    lowRedPipe7.Run();
                    lowRedPipe8.Run();
                    lowRedPipe10.Run();
                }
                else
                {
                    lowRedPipe7.Stop();
                    lowRedPipe8.Stop();
                    lowRedPipe10.Stop();
                }
            }

            // Like Ani_LowBluePipeComp3, this method updates its flag on every call rather than
            // only inside the change check, and that gives the same result.
            bRunLowRedPipeCom3 = bRun;
        }


        /// <summary>
        /// Drives low blue segments 1 to 6, 8 and 11 to 13. Segments 7, 9 and 10 belong to
        /// Ani_LowBluePipeComp3, so stopping this group leaves those three in whatever state they
        /// were last given.
        /// </summary>
        private Boolean bRunLowBluePipe = false;
        /// <summary>
        /// Control Animation
        /// </summary>
        /// <param name="bRun">Start or Stop</param>
        public void Ani_LowBluePipe(Boolean bRun)
        {
            if (bRunLowBluePipe != bRun)
            {
                if (bRun)
                {
                    // Segments 7, 9 and 10 are missing from this list because the Comp3 method
                    // owns them.
                    lowBluePipe1.Run();
                    lowBluePipe2.Run();
                    lowBluePipe3.Run();
                    lowBluePipe4.Run();
                    lowBluePipe5.Run();
                    lowBluePipe6.Run();
                    lowBluePipe8.Run();
                    lowBluePipe11.Run();
                    lowBluePipe12.Run();
                    lowBluePipe13.Run();
                }
                else
                {
                    lowBluePipe1.Stop();
                    lowBluePipe2.Stop();
                    lowBluePipe3.Stop();
                    lowBluePipe4.Stop();
                    lowBluePipe5.Stop();
                    lowBluePipe6.Stop();
                    lowBluePipe8.Stop();
                    lowBluePipe11.Stop();
                    lowBluePipe12.Stop();
                    lowBluePipe13.Stop();
                }

                bRunLowBluePipe = bRun;
            }
        }

        /// <summary>
        /// Unlike the run flags, this one starts true, which assumes the blue pipes are visible
        /// when the page loads. As a result, a first call with true changes nothing, and only a
        /// call with false has any effect.
        /// </summary>
        private Boolean bRunLowBluePipeVisible = true;
        /// <summary>
        /// Control Visiblity of Blue Pipes
        /// </summary>
        /// <param name="bRun">Show or Hide</param>
        public void Ani_BluePipeVisible(Boolean bRun)
        {
            // Hiding neither stops nor starts the blue segments, and it leaves bRunHiBluePipe,
            // bRunLowBluePipe and bRunLowBluePipeCom3 unchanged. A segment hidden while running is
            // still running when it is shown again.
            if (bRunLowBluePipeVisible != bRun)
            {
                if (bRun)
                {
                    // The list covers all six high blue segments and all thirteen low blue
                    // segments, which spans the sets of all three blue run methods. Visibility is
                    // a WPF dependency property, so this method has to be called on the page's UI
                    // thread.
                    hiBluePipe1.Visibility = System.Windows.Visibility.Visible;
                    hiBluePipe2.Visibility = System.Windows.Visibility.Visible;
                    hiBluePipe3.Visibility = System.Windows.Visibility.Visible;
                    hiBluePipe4.Visibility = System.Windows.Visibility.Visible;
                    hiBluePipe5.Visibility = System.Windows.Visibility.Visible;
                    hiBluePipe6.Visibility = System.Windows.Visibility.Visible;

                    lowBluePipe1.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe2.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe3.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe4.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe5.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe6.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe7.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe8.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe9.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe10.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe11.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe12.Visibility = System.Windows.Visibility.Visible;
                    lowBluePipe13.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Collapsed, unlike Hidden, also removes the segments from layout, so they
                    // take no space while hidden.
                    hiBluePipe1.Visibility = System.Windows.Visibility.Collapsed;
                    hiBluePipe2.Visibility = System.Windows.Visibility.Collapsed;
                    hiBluePipe3.Visibility = System.Windows.Visibility.Collapsed;
                    hiBluePipe4.Visibility = System.Windows.Visibility.Collapsed;
                    hiBluePipe5.Visibility = System.Windows.Visibility.Collapsed;
                    hiBluePipe6.Visibility = System.Windows.Visibility.Collapsed;

                    lowBluePipe1.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe2.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe3.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe4.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe5.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe6.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe7.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe8.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe9.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe10.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe11.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe12.Visibility = System.Windows.Visibility.Collapsed;
                    lowBluePipe13.Visibility = System.Windows.Visibility.Collapsed;
                }
                
                // The flag is stored only after all nineteen segments have been updated, so a
                // second call with the same value is skipped.
                bRunLowBluePipeVisible = bRun;
            }
        }
    }
}
