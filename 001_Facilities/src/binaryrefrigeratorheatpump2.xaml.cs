/*
 * Starts, stops, shows and hides the named parts of a XAML diagram: a fan, a pump, two compressors
 * and five pipe groups. Callers send a part name and a flag through ControlByString, which hands
 * the flag to one Ani_ method per part or group. Each Ani_ method keeps the last state it applied
 * in a boolean field. It calls Run or Stop, or changes Visibility, only when the new request
 * differs from that state, so repeating the same command does nothing. Visibility of the blue
 * pipes is tracked apart from whether they run, so hiding them leaves their run state as it was.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;


namespace Facilities
{
    public partial class BinaryRefrigeratorHeatPump2 : BaseAnimation
    {
        /// <summary>
        /// Last run state applied to each part or group. Each starts false, so a first request to
        /// stop is skipped and only a request to run reaches the elements.
        /// </summary>
        bool bRunPump, bRunComp1, bRunComp2, bRunFAN, bRunPinkPipe, bRunHiRedPipe, bRunLowRedPipe, bRunHiBluePipe, bRunLowBluePipe;
        /// <summary>
        /// Starts true, so a first call to Ani_BluePipeVisible with true is skipped, while a first
        /// call with false hides all twelve blue-pipe elements.
        /// </summary>
        bool bRunLowBluePipeVisible = true;

        public BinaryRefrigeratorHeatPump2()
        {
            // Creates the named elements from the XAML, so it must run before any Ani_ method
            // touches fan, pump, comp1 or the pipe fields.
            InitializeComponent();
            AniName = "BinaryRefrigeratorHeatPump2";
        }

        /// <summary>
        /// The switch matches case-sensitively on exact names, so a name such as "pump" or any
        /// other unlisted string falls through with no effect and no error; for "BluePipeVisible"
        /// the flag means shown or hidden, not running or stopped.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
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
                case "Fan":
                    Ani_Fan(bRun);
                    break;
                case "BluePipeVisible":
                    Ani_BluePipeVisible(bRun);
                    break;                
            }

        }
        /// <summary>
        /// Example: with bRunFAN false, Ani_Fan(true) calls fan.Run and sets the flag; a second
        /// Ani_Fan(true) finds the states equal and returns; Ani_Fan(false) then calls fan.Stop.
        /// </summary>
        public void Ani_Fan(bool bRun)
        {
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
                bRunFAN = bRun;
            }
        }
        public void Ani_Pump(bool bRun)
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
        public void Ani_Comp1(bool bRun)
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
        public void Ani_Comp2(bool bRun)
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
        /// All eight elements pipe1 to pipe8 are driven together as one group under a single flag.
        /// </summary>
        public void Ani_PinkPipe(bool bRun)
        {
            if (bRunPinkPipe != bRun)
            {
                if (bRun)
                {
                    pipe1.Run();
                    pipe2.Run();
                    pipe3.Run();
                    pipe4.Run();
                    pipe5.Run();
                    pipe6.Run();
                    pipe7.Run();
                    pipe8.Run();
                }
                else
                {
                    pipe1.Stop();
                    pipe2.Stop();
                    pipe3.Stop();
                    pipe4.Stop();
                    pipe5.Stop();
                    pipe6.Stop();
                    pipe7.Stop();
                    pipe8.Stop();
                }
                // The flag is stored only after every element call returns, so if one call throws,
                // the old state stays and a later request repeats the whole group.
                bRunPinkPipe = bRun;
            }
        }
        /// <summary>
        /// The six hiRedPipe elements share one flag, so they cannot be switched one by one through
        /// this method.
        /// </summary>
        public void Ani_HiRedPipe(bool bRun)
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
        /// This group is lowRedPipe1 to lowRedPipe5 plus lowRedPipe13; an element added to the
        /// group must be added to both the Run and the Stop branch.
        /// </summary>
        public void Ani_LowRedPipe(bool bRun)
        {
            if (bRunLowRedPipe != bRun)
            {
                if (bRun)
                {
                    lowRedPipe1.Run();
                    lowRedPipe2.Run();
                    lowRedPipe3.Run();
                    lowRedPipe4.Run();
                    lowRedPipe5.Run();
                    lowRedPipe13.Run();
                }
                else
                {
                    lowRedPipe1.Stop();
                    lowRedPipe2.Stop();
                    lowRedPipe3.Stop();
                    lowRedPipe4.Stop();
                    lowRedPipe5.Stop();
                    lowRedPipe13.Stop();
                }
                bRunLowRedPipe = bRun;
            }
        }
        public void Ani_HiBluePipe(bool bRun)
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
        /// Covers lowBluePipe1 to lowBluePipe5 plus lowBluePipe13, the same elements that
        /// Ani_BluePipeVisible shows and hides together with the high blue group.
        /// </summary>
        public void Ani_LowBluePipe(bool bRun)
        {
            if (bRunLowBluePipe != bRun)
            {
                if (bRun)
                {
                    lowBluePipe1.Run();
                    lowBluePipe2.Run();
                    lowBluePipe3.Run();
                    lowBluePipe4.Run();
                    lowBluePipe5.Run();
                    lowBluePipe13.Run();
                }
                else
                {
                    lowBluePipe1.Stop();
                    lowBluePipe2.Stop();
                    lowBluePipe3.Stop();
                    lowBluePipe4.Stop();
                    lowBluePipe5.Stop();
                    lowBluePipe13.Stop();
                }
                bRunLowBluePipe = bRun;
            }
        }

        /// <summary>
        /// Changes only Visibility and never calls Run or Stop, so blue pipes keep running or
        /// stopped while hidden, and Ani_HiBluePipe and Ani_LowBluePipe still act on them when they
        /// are hidden.
        /// </summary>
        public void Ani_BluePipeVisible(bool bRun)
        {
            if (bRunLowBluePipeVisible != bRun)
            {
                if (bRun)
                {
                    hiBluePipe1.Visibility = Visibility.Visible;
                    hiBluePipe2.Visibility = Visibility.Visible;
                    hiBluePipe3.Visibility = Visibility.Visible;
                    hiBluePipe4.Visibility = Visibility.Visible;
                    hiBluePipe5.Visibility = Visibility.Visible;
                    hiBluePipe6.Visibility = Visibility.Visible;

                    lowBluePipe1.Visibility = Visibility.Visible;
                    lowBluePipe2.Visibility = Visibility.Visible;
                    lowBluePipe3.Visibility = Visibility.Visible;
                    lowBluePipe4.Visibility = Visibility.Visible;
                    lowBluePipe5.Visibility = Visibility.Visible;
                    lowBluePipe13.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden, unlike Collapsed, keeps the space these elements take in the layout,
                    // so the rest of the diagram does not shift when they disappear.
                    hiBluePipe1.Visibility = Visibility.Hidden;
                    hiBluePipe2.Visibility = Visibility.Hidden;
                    hiBluePipe3.Visibility = Visibility.Hidden;
                    hiBluePipe4.Visibility = Visibility.Hidden;
                    hiBluePipe5.Visibility = Visibility.Hidden;
                    hiBluePipe6.Visibility = Visibility.Hidden;
                    lowBluePipe1.Visibility = Visibility.Hidden;
                    lowBluePipe2.Visibility = Visibility.Hidden;
                    lowBluePipe3.Visibility = Visibility.Hidden;
                    lowBluePipe4.Visibility = Visibility.Hidden;
                    lowBluePipe5.Visibility = Visibility.Hidden;
                    lowBluePipe13.Visibility = Visibility.Hidden;
                }
                // One flag covers both the high and the low blue groups, so they are always shown
                // or hidden together.
                bRunLowBluePipeVisible = bRun;
            }
        }
    }
}
