/*
 * Holds weekly schedule settings as plain in-memory state for a setup window. Each of the seven
 * days, Sunday through Saturday, has three independent steps, and each step has an enable flag, a
 * start value and a finish value. The two model classes differ only in how a time is stored: the
 * first splits every start and finish into separate hour and minute integers, and the second keeps
 * one integer for each. Named properties read and write fixed slots of per-step arrays and raise
 * no change notification themselves; a caller invokes Update after editing to send one.
 */
namespace XProtocol.SetupWindows.Models
{
       /// <summary>
       /// Split-time variant: one step on one day is described by five values held at the same day
       /// index in five parallel arrays, namely the enable flag plus start hour, start minute,
       /// finish hour and finish minute.
       /// </summary>
       public class ScheduleWnd_7W_3step_per_day_hourminModel : XControls.BaseNotifyPropertyChanged
       {
              /// <summary>
              /// Length of every per-day array, one slot per weekday. The properties below
              /// hard-code indices 0 to 6, so a value below 7 makes the later-day accessors throw
              /// IndexOutOfRangeException, while a larger value only adds slots that no property
              /// can reach.
              /// </summary>
              private const int STEP = 7;
              /// <summary>
              /// Backing value for Use; defaults to false, so a new model starts with the schedule
              /// switched off.
              /// </summary>
              private bool _bUse;
              /// <summary>
              /// Schedule-wide switch kept apart from the per-step flags. Nothing in this class
              /// combines the two, so a step flag can be true while Use is false, and both are
              /// stored exactly as given. Like every setter here it raises no notification.
              /// </summary>
              public bool Use
              {
                     set { _bUse = value; }
                     get { return _bUse; }
              }


              /// <summary>
              /// Day properties map Sunday to index 0 through Saturday to index 6. The same mapping
              /// repeats for every step and every field in both classes, so Wednesday is index 3
              /// wherever it appears.
              /// </summary>
              public bool UseStep1_Sunday { set { _bUseStep1[0] = value; } get { bool b = _bUseStep1[0]; return b; } }
              public bool UseStep1_Monday { set { _bUseStep1[1] = value; } get { bool b = _bUseStep1[1]; return b; } }
              public bool UseStep1_Tuesday { set { _bUseStep1[2] = value; } get { bool b = _bUseStep1[2]; return b; } }
              public bool UseStep1_Wednesday { set { _bUseStep1[3] = value; } get { bool b = _bUseStep1[3]; return b; } }
              public bool UseStep1_Thursday { set { _bUseStep1[4] = value; } get { bool b = _bUseStep1[4]; return b; } }
              public bool UseStep1_Friday { set { _bUseStep1[5] = value; } get { bool b = _bUseStep1[5]; return b; } }
              /// <summary>
              /// Saturday uses the last slot, index 6, which is why STEP cannot drop below 7
              /// without these accessors failing.
              /// </summary>
              public bool UseStep1_Saturday { set { _bUseStep1[6] = value; } get { bool b = _bUseStep1[6]; return b; } }

              /// <summary>
              /// One flag array per step. New bool arrays are zero-filled, so a fresh model has
              /// every step of every day disabled until a setter turns it on.
              /// </summary>
              private bool[] _bUseStep1 = new bool[STEP];
              private bool[] _bUseStep2 = new bool[STEP];
              private bool[] _bUseStep3 = new bool[STEP];


              /// <summary>
              /// Start hours for each step, one slot per day, all 0 on creation. No setter
              /// range-checks its value, so an hour of 25 or -1 is stored as given and passed on to
              /// whoever reads it.
              /// </summary>
              private int[] _StartTimeStep1_Hour = new int[STEP];
              private int[] _StartTimeStep2_Hour = new int[STEP];
              private int[] _StartTimeStep3_Hour = new int[STEP];

              /// <summary>
              /// Finish hours run parallel to the start hours slot for slot; the pair at one index
              /// bounds one step on one day, but the class never checks that finish comes after
              /// start or that a day's three steps do not overlap.
              /// </summary>
              private int[] _FinishTimeStep1_Hour = new int[STEP];
              private int[] _FinishTimeStep2_Hour = new int[STEP];
              private int[] _FinishTimeStep3_Hour = new int[STEP];

              /// <summary>
              /// Minutes are kept apart from hours, so a time such as 9:30 takes two writes, one to
              /// each array, and a reader must combine both values to get the full time. Minutes
              /// also accept any int, including 60 or more.
              /// </summary>
              private int[] _StartTimeStep1_Min = new int[STEP];
              private int[] _StartTimeStep2_Min = new int[STEP];
              private int[] _StartTimeStep3_Min = new int[STEP];

              /// <summary>
              /// Finish minutes complete the four time arrays per step; an unedited step therefore
              /// reads as 0:00 to 0:00.
              /// </summary>
              private int[] _FinishTimeStep1_Min = new int[STEP];
              private int[] _FinishTimeStep2_Min = new int[STEP];
              private int[] _FinishTimeStep3_Min = new int[STEP];

              /// <summary>
              /// Worked example: StartStep1_Monday_Hour = 8 writes _StartTimeStep1_Hour[1];
              /// together with StartStep1_Monday_Min = 15 at the same index, step 1 on Monday
              /// starts at 8:15.
              /// </summary>
              public int StartStep1_Sunday_Hour { set { _StartTimeStep1_Hour[0] = value; } get { return _StartTimeStep1_Hour[0]; } }
              public int StartStep1_Monday_Hour { set { _StartTimeStep1_Hour[1] = value; } get { return _StartTimeStep1_Hour[1]; } }
              public int StartStep1_Tuesday_Hour { set { _StartTimeStep1_Hour[2] = value; } get { return _StartTimeStep1_Hour[2]; } }
              public int StartStep1_Wednesday_Hour { set { _StartTimeStep1_Hour[3] = value; } get { return _StartTimeStep1_Hour[3]; } }
              public int StartStep1_Thursday_Hour { set { _StartTimeStep1_Hour[4] = value; } get { return _StartTimeStep1_Hour[4]; } }
              public int StartStep1_Friday_Hour { set { _StartTimeStep1_Hour[5] = value; } get { return _StartTimeStep1_Hour[5]; } }
              public int StartStep1_Saturday_Hour { set { _StartTimeStep1_Hour[6] = value; } get { return _StartTimeStep1_Hour[6]; } }

              /// <summary>
              /// Start minutes for step 1, indexed the same way as the start hours above so each
              /// hour and minute pair lines up by day.
              /// </summary>
              public int StartStep1_Sunday_Min { set { _StartTimeStep1_Min[0] = value; } get { return _StartTimeStep1_Min[0]; } }
              public int StartStep1_Monday_Min { set { _StartTimeStep1_Min[1] = value; } get { return _StartTimeStep1_Min[1]; } }
              public int StartStep1_Tuesday_Min { set { _StartTimeStep1_Min[2] = value; } get { return _StartTimeStep1_Min[2]; } }
              public int StartStep1_Wednesday_Min { set { _StartTimeStep1_Min[3] = value; } get { return _StartTimeStep1_Min[3]; } }
              public int StartStep1_Thursday_Min { set { _StartTimeStep1_Min[4] = value; } get { return _StartTimeStep1_Min[4]; } }
              public int StartStep1_Friday_Min { set { _StartTimeStep1_Min[5] = value; } get { return _StartTimeStep1_Min[5]; } }
              public int StartStep1_Saturday_Min { set { _StartTimeStep1_Min[6] = value; } get { return _StartTimeStep1_Min[6]; } }

              /// <summary>
              /// Finish hours for step 1; writing one does not touch the matching start hour, so
              /// editing an end time leaves the start unchanged.
              /// </summary>
              public int FinishStep1_Sunday_Hour { set { _FinishTimeStep1_Hour[0] = value; } get { return _FinishTimeStep1_Hour[0]; } }
              public int FinishStep1_Monday_Hour { set { _FinishTimeStep1_Hour[1] = value; } get { return _FinishTimeStep1_Hour[1]; } }
              public int FinishStep1_Tuesday_Hour { set { _FinishTimeStep1_Hour[2] = value; } get { return _FinishTimeStep1_Hour[2]; } }
              public int FinishStep1_Wednesday_Hour { set { _FinishTimeStep1_Hour[3] = value; } get { return _FinishTimeStep1_Hour[3]; } }
              public int FinishStep1_Thursday_Hour { set { _FinishTimeStep1_Hour[4] = value; } get { return _FinishTimeStep1_Hour[4]; } }
              public int FinishStep1_Friday_Hour { set { _FinishTimeStep1_Hour[5] = value; } get { return _FinishTimeStep1_Hour[5]; } }
              public int FinishStep1_Saturday_Hour { set { _FinishTimeStep1_Hour[6] = value; } get { return _FinishTimeStep1_Hour[6]; } }

              /// <summary>
              /// Worked example: FinishStep1_Friday_Hour = 17 and FinishStep1_Friday_Min = 0 leave
              /// index 5 of the two finish arrays at 17 and 0, so step 1 on Friday ends at 17:00.
              /// </summary>
              public int FinishStep1_Sunday_Min { set { _FinishTimeStep1_Min[0] = value; } get { return _FinishTimeStep1_Min[0]; } }
              public int FinishStep1_Monday_Min { set { _FinishTimeStep1_Min[1] = value; } get { return _FinishTimeStep1_Min[1]; } }
              public int FinishStep1_Tuesday_Min { set { _FinishTimeStep1_Min[2] = value; } get { return _FinishTimeStep1_Min[2]; } }
              public int FinishStep1_Wednesday_Min { set { _FinishTimeStep1_Min[3] = value; } get { return _FinishTimeStep1_Min[3]; } }
              public int FinishStep1_Thursday_Min { set { _FinishTimeStep1_Min[4] = value; } get { return _FinishTimeStep1_Min[4]; } }
              public int FinishStep1_Friday_Min { set { _FinishTimeStep1_Min[5] = value; } get { return _FinishTimeStep1_Min[5]; } }
              public int FinishStep1_Saturday_Min { set { _FinishTimeStep1_Min[6] = value; } get { return _FinishTimeStep1_Min[6]; } }






              /// <summary>
              /// Step 2 repeats step 1's layout on its own arrays, so editing a step 2 property
              /// never changes the step 1 or step 3 values for the same day.
              /// </summary>
              public bool UseStep2_Sunday { set { _bUseStep2[0] = value; } get { bool b = _bUseStep2[0]; return b; } }
              public bool UseStep2_Monday { set { _bUseStep2[1] = value; } get { bool b = _bUseStep2[1]; return b; } }
              public bool UseStep2_Tuesday { set { _bUseStep2[2] = value; } get { bool b = _bUseStep2[2]; return b; } }
              public bool UseStep2_Wednesday { set { _bUseStep2[3] = value; } get { bool b = _bUseStep2[3]; return b; } }
              public bool UseStep2_Thursday { set { _bUseStep2[4] = value; } get { bool b = _bUseStep2[4]; return b; } }
              public bool UseStep2_Friday { set { _bUseStep2[5] = value; } get { bool b = _bUseStep2[5]; return b; } }
              public bool UseStep2_Saturday { set { _bUseStep2[6] = value; } get { bool b = _bUseStep2[6]; return b; } }

              /// <summary>
              /// Worked example: StartStep2_Wednesday_Hour = 9 with StartStep2_Wednesday_Min = 30
              /// writes 9 and 30 into slot 3 of the two step 2 start arrays.
              /// </summary>
              public int StartStep2_Sunday_Hour { set { _StartTimeStep2_Hour[0] = value; } get { return _StartTimeStep2_Hour[0]; } }
              public int StartStep2_Monday_Hour { set { _StartTimeStep2_Hour[1] = value; } get { return _StartTimeStep2_Hour[1]; } }
              public int StartStep2_Tuesday_Hour { set { _StartTimeStep2_Hour[2] = value; } get { return _StartTimeStep2_Hour[2]; } }
              public int StartStep2_Wednesday_Hour { set { _StartTimeStep2_Hour[3] = value; } get { return _StartTimeStep2_Hour[3]; } }
              public int StartStep2_Thursday_Hour { set { _StartTimeStep2_Hour[4] = value; } get { return _StartTimeStep2_Hour[4]; } }
              public int StartStep2_Friday_Hour { set { _StartTimeStep2_Hour[5] = value; } get { return _StartTimeStep2_Hour[5]; } }
              public int StartStep2_Saturday_Hour { set { _StartTimeStep2_Hour[6] = value; } get { return _StartTimeStep2_Hour[6]; } }

              /// <summary>
              /// Step 2 start minutes, paired by index with the step 2 start hours.
              /// </summary>
              public int StartStep2_Sunday_Min { set { _StartTimeStep2_Min[0] = value; } get { return _StartTimeStep2_Min[0]; } }
              public int StartStep2_Monday_Min { set { _StartTimeStep2_Min[1] = value; } get { return _StartTimeStep2_Min[1]; } }
              public int StartStep2_Tuesday_Min { set { _StartTimeStep2_Min[2] = value; } get { return _StartTimeStep2_Min[2]; } }
              public int StartStep2_Wednesday_Min { set { _StartTimeStep2_Min[3] = value; } get { return _StartTimeStep2_Min[3]; } }
              public int StartStep2_Thursday_Min { set { _StartTimeStep2_Min[4] = value; } get { return _StartTimeStep2_Min[4]; } }
              public int StartStep2_Friday_Min { set { _StartTimeStep2_Min[5] = value; } get { return _StartTimeStep2_Min[5]; } }
              public int StartStep2_Saturday_Min { set { _StartTimeStep2_Min[6] = value; } get { return _StartTimeStep2_Min[6]; } }

              /// <summary>
              /// Step 2 finish hours; as with step 1, no ordering against the start time or against
              /// the other steps is enforced.
              /// </summary>
              public int FinishStep2_Sunday_Hour { set { _FinishTimeStep2_Hour[0] = value; } get { return _FinishTimeStep2_Hour[0]; } }
              public int FinishStep2_Monday_Hour { set { _FinishTimeStep2_Hour[1] = value; } get { return _FinishTimeStep2_Hour[1]; } }
              public int FinishStep2_Tuesday_Hour { set { _FinishTimeStep2_Hour[2] = value; } get { return _FinishTimeStep2_Hour[2]; } }
              public int FinishStep2_Wednesday_Hour { set { _FinishTimeStep2_Hour[3] = value; } get { return _FinishTimeStep2_Hour[3]; } }
              public int FinishStep2_Thursday_Hour { set { _FinishTimeStep2_Hour[4] = value; } get { return _FinishTimeStep2_Hour[4]; } }
              public int FinishStep2_Friday_Hour { set { _FinishTimeStep2_Hour[5] = value; } get { return _FinishTimeStep2_Hour[5]; } }
              public int FinishStep2_Saturday_Hour { set { _FinishTimeStep2_Hour[6] = value; } get { return _FinishTimeStep2_Hour[6]; } }

              /// <summary>
              /// Step 2 finish minutes, the last of the four time values for this step.
              /// </summary>
              public int FinishStep2_Sunday_Min { set { _FinishTimeStep2_Min[0] = value; } get { return _FinishTimeStep2_Min[0]; } }
              public int FinishStep2_Monday_Min { set { _FinishTimeStep2_Min[1] = value; } get { return _FinishTimeStep2_Min[1]; } }
              public int FinishStep2_Tuesday_Min { set { _FinishTimeStep2_Min[2] = value; } get { return _FinishTimeStep2_Min[2]; } }
              public int FinishStep2_Wednesday_Min { set { _FinishTimeStep2_Min[3] = value; } get { return _FinishTimeStep2_Min[3]; } }
              public int FinishStep2_Thursday_Min { set { _FinishTimeStep2_Min[4] = value; } get { return _FinishTimeStep2_Min[4]; } }
              public int FinishStep2_Friday_Min { set { _FinishTimeStep2_Min[5] = value; } get { return _FinishTimeStep2_Min[5]; } }
              public int FinishStep2_Saturday_Min { set { _FinishTimeStep2_Min[6] = value; } get { return _FinishTimeStep2_Min[6]; } }








              /// <summary>
              /// Step 3 flags. The three step flags for a day are independent, so any combination
              /// from none to all three can be on, and a disabled step keeps whatever times were
              /// last written to it.
              /// </summary>
              public bool UseStep3_Sunday { set { _bUseStep3[0] = value; } get { bool b = _bUseStep3[0]; return b; } }
              public bool UseStep3_Monday { set { _bUseStep3[1] = value; } get { bool b = _bUseStep3[1]; return b; } }
              public bool UseStep3_Tuesday { set { _bUseStep3[2] = value; } get { bool b = _bUseStep3[2]; return b; } }
              public bool UseStep3_Wednesday { set { _bUseStep3[3] = value; } get { bool b = _bUseStep3[3]; return b; } }
              public bool UseStep3_Thursday { set { _bUseStep3[4] = value; } get { bool b = _bUseStep3[4]; return b; } }
              public bool UseStep3_Friday { set { _bUseStep3[5] = value; } get { bool b = _bUseStep3[5]; return b; } }
              public bool UseStep3_Saturday { set { _bUseStep3[6] = value; } get { bool b = _bUseStep3[6]; return b; } }

              /// <summary>
              /// Step 3 start hours, the third set of the same day-indexed layout.
              /// </summary>
              public int StartStep3_Sunday_Hour { set { _StartTimeStep3_Hour[0] = value; } get { return _StartTimeStep3_Hour[0]; } }
              public int StartStep3_Monday_Hour { set { _StartTimeStep3_Hour[1] = value; } get { return _StartTimeStep3_Hour[1]; } }
              public int StartStep3_Tuesday_Hour { set { _StartTimeStep3_Hour[2] = value; } get { return _StartTimeStep3_Hour[2]; } }
              public int StartStep3_Wednesday_Hour { set { _StartTimeStep3_Hour[3] = value; } get { return _StartTimeStep3_Hour[3]; } }
              public int StartStep3_Thursday_Hour { set { _StartTimeStep3_Hour[4] = value; } get { return _StartTimeStep3_Hour[4]; } }
              public int StartStep3_Friday_Hour { set { _StartTimeStep3_Hour[5] = value; } get { return _StartTimeStep3_Hour[5]; } }
              public int StartStep3_Saturday_Hour { set { _StartTimeStep3_Hour[6] = value; } get { return _StartTimeStep3_Hour[6]; } }

              /// <summary>
              /// Step 3 start minutes, paired by index with the step 3 start hours.
              /// </summary>
              public int StartStep3_Sunday_Min { set { _StartTimeStep3_Min[0] = value; } get { return _StartTimeStep3_Min[0]; } }
              public int StartStep3_Monday_Min { set { _StartTimeStep3_Min[1] = value; } get { return _StartTimeStep3_Min[1]; } }
              public int StartStep3_Tuesday_Min { set { _StartTimeStep3_Min[2] = value; } get { return _StartTimeStep3_Min[2]; } }
              public int StartStep3_Wednesday_Min { set { _StartTimeStep3_Min[3] = value; } get { return _StartTimeStep3_Min[3]; } }
              public int StartStep3_Thursday_Min { set { _StartTimeStep3_Min[4] = value; } get { return _StartTimeStep3_Min[4]; } }
              public int StartStep3_Friday_Min { set { _StartTimeStep3_Min[5] = value; } get { return _StartTimeStep3_Min[5]; } }
              public int StartStep3_Saturday_Min { set { _StartTimeStep3_Min[6] = value; } get { return _StartTimeStep3_Min[6]; } }

              /// <summary>
              /// Step 3 finish hours; values are stored as given with no check against the start
              /// time.
              /// </summary>
              public int FinishStep3_Sunday_Hour { set { _FinishTimeStep3_Hour[0] = value; } get { return _FinishTimeStep3_Hour[0]; } }
              public int FinishStep3_Monday_Hour { set { _FinishTimeStep3_Hour[1] = value; } get { return _FinishTimeStep3_Hour[1]; } }
              public int FinishStep3_Tuesday_Hour { set { _FinishTimeStep3_Hour[2] = value; } get { return _FinishTimeStep3_Hour[2]; } }
              public int FinishStep3_Wednesday_Hour { set { _FinishTimeStep3_Hour[3] = value; } get { return _FinishTimeStep3_Hour[3]; } }
              public int FinishStep3_Thursday_Hour { set { _FinishTimeStep3_Hour[4] = value; } get { return _FinishTimeStep3_Hour[4]; } }
              public int FinishStep3_Friday_Hour { set { _FinishTimeStep3_Hour[5] = value; } get { return _FinishTimeStep3_Hour[5]; } }
              public int FinishStep3_Saturday_Hour { set { _FinishTimeStep3_Hour[6] = value; } get { return _FinishTimeStep3_Hour[6]; } }

              /// <summary>
              /// Step 3 finish minutes, completing the hour and minute pairs for the last step.
              /// </summary>
              public int FinishStep3_Sunday_Min { set { _FinishTimeStep3_Min[0] = value; } get { return _FinishTimeStep3_Min[0]; } }
              public int FinishStep3_Monday_Min { set { _FinishTimeStep3_Min[1] = value; } get { return _FinishTimeStep3_Min[1]; } }
              public int FinishStep3_Tuesday_Min { set { _FinishTimeStep3_Min[2] = value; } get { return _FinishTimeStep3_Min[2]; } }
              public int FinishStep3_Wednesday_Min { set { _FinishTimeStep3_Min[3] = value; } get { return _FinishTimeStep3_Min[3]; } }
              public int FinishStep3_Thursday_Min { set { _FinishTimeStep3_Min[4] = value; } get { return _FinishTimeStep3_Min[4]; } }
              public int FinishStep3_Friday_Min { set { _FinishTimeStep3_Min[5] = value; } get { return _FinishTimeStep3_Min[5]; } }
              public int FinishStep3_Saturday_Min { set { _FinishTimeStep3_Min[6] = value; } get { return _FinishTimeStep3_Min[6]; } }


              /// <summary>
              /// No other member of this class raises a notification, so edits made through the
              /// properties are announced only when a caller runs Update, typically once after a
              /// batch of writes.
              /// </summary>
              public void Update()
              {
                     // A single call to the base class's NotifyPropertyChanged covers the whole
                     // batch instead of one call per setter.
                     this.NotifyPropertyChanged("");
              }

       }

       /// <summary>
       /// Single-value variant: same seven-day, three-step layout and the same Sunday-to-Saturday
       /// indices as the class above, but each start and finish is one integer instead of an hour
       /// and minute pair. The unit of that integer is not fixed here, and no conversion or range
       /// check is applied.
       /// </summary>
       public class ScheduleWnd_7W_3step_per_day_Model: XControls.BaseNotifyPropertyChanged
       {
              /// <summary>
              /// Must stay at least 7 for the same reason as above: the accessors in this class
              /// index up to 6.
              /// </summary>
              private const int STEP = 7;
              /// <summary>
              /// Backing value for Use; false on creation.
              /// </summary>
              private bool _bUse;
              /// <summary>
              /// Schedule-wide switch stored independently of the per-step flags, as in the
              /// split-time class.
              /// </summary>
              public bool Use
              {
                     set { _bUse = value; }
                     get { return _bUse; }
              }


              /// <summary>
              /// Sunday maps to index 0 and Saturday to index 6, matching the split-time class, so
              /// values for a day can be copied between the two models index for index.
              /// </summary>
              public bool UseStep1_Sunday { set { _bUseStep1[0] = value; } get { bool b = _bUseStep1[0]; return b; } }
              public bool UseStep1_Monday { set { _bUseStep1[1] = value; } get { bool b = _bUseStep1[1]; return b; } }
              public bool UseStep1_Tuesday { set { _bUseStep1[2] = value; } get { bool b = _bUseStep1[2]; return b; } }
              public bool UseStep1_Wednesday { set { _bUseStep1[3] = value; } get { bool b = _bUseStep1[3]; return b; } }
              public bool UseStep1_Thursday { set { _bUseStep1[4] = value; } get { bool b = _bUseStep1[4]; return b; } }
              public bool UseStep1_Friday { set { _bUseStep1[5] = value; } get { bool b = _bUseStep1[5]; return b; } }
              public bool UseStep1_Saturday { set { _bUseStep1[6] = value; } get { bool b = _bUseStep1[6]; return b; } }

              /// <summary>
              /// Step flags start false because new bool arrays are zero-filled, so a fresh model
              /// has no step enabled.
              /// </summary>
              private bool[] _bUseStep1 = new bool[STEP];
              private bool[] _bUseStep2 = new bool[STEP];
              private bool[] _bUseStep3 = new bool[STEP];


              /// <summary>
              /// One start value per day for each step, all 0 on creation; any int is accepted,
              /// including negatives.
              /// </summary>
              private int[] _StartTimeStep1 = new int[STEP];
              private int[] _StartTimeStep2 = new int[STEP];
              private int[] _StartTimeStep3 = new int[STEP];

              /// <summary>
              /// Finish values, parallel to the start arrays by index; nothing checks that finish
              /// is greater than start or that steps overlap.
              /// </summary>
              private int[] _FinishTimeStep1 = new int[STEP];
              private int[] _FinishTimeStep2 = new int[STEP];
              private int[] _FinishTimeStep3 = new int[STEP];

              /// <summary>
              /// Worked example: StartStep1_Thursday = 480 stores 480 unchanged at
              /// _StartTimeStep1[4]; whatever that number stands for is left to the code that reads
              /// it.
              /// </summary>
              public int StartStep1_Sunday { set { _StartTimeStep1[0] = value; } get { return _StartTimeStep1[0]; } }
              public int StartStep1_Monday { set { _StartTimeStep1[1] = value; } get { return _StartTimeStep1[1]; } }
              public int StartStep1_Tuesday { set { _StartTimeStep1[2] = value; } get { return _StartTimeStep1[2]; } }
              public int StartStep1_Wednesday { set { _StartTimeStep1[3] = value; } get { return _StartTimeStep1[3]; } }
              public int StartStep1_Thursday { set { _StartTimeStep1[4] = value; } get { return _StartTimeStep1[4]; } }
              public int StartStep1_Friday { set { _StartTimeStep1[5] = value; } get { return _StartTimeStep1[5]; } }
              public int StartStep1_Saturday { set { _StartTimeStep1[6] = value; } get { return _StartTimeStep1[6]; } }

              /// <summary>
              /// Finish values for step 1; setting one leaves the matching start value untouched.
              /// </summary>
              public int FinishStep1_Sunday { set { _FinishTimeStep1[0] = value; } get { return _FinishTimeStep1[0]; } }
              public int FinishStep1_Monday { set { _FinishTimeStep1[1] = value; } get { return _FinishTimeStep1[1]; } }
              public int FinishStep1_Tuesday { set { _FinishTimeStep1[2] = value; } get { return _FinishTimeStep1[2]; } }
              public int FinishStep1_Wednesday { set { _FinishTimeStep1[3] = value; } get { return _FinishTimeStep1[3]; } }
              public int FinishStep1_Thursday { set { _FinishTimeStep1[4] = value; } get { return _FinishTimeStep1[4]; } }
              public int FinishStep1_Friday { set { _FinishTimeStep1[5] = value; } get { return _FinishTimeStep1[5]; } }
              public int FinishStep1_Saturday { set { _FinishTimeStep1[6] = value; } get { return _FinishTimeStep1[6]; } }




              /// <summary>
              /// Step 2 flags on their own array, independent of step 1 and step 3 for the same
              /// day.
              /// </summary>
              public bool UseStep2_Sunday { set { _bUseStep2[0] = value; } get { bool b = _bUseStep2[0]; return b; } }
              public bool UseStep2_Monday { set { _bUseStep2[1] = value; } get { bool b = _bUseStep2[1]; return b; } }
              public bool UseStep2_Tuesday { set { _bUseStep2[2] = value; } get { bool b = _bUseStep2[2]; return b; } }
              public bool UseStep2_Wednesday { set { _bUseStep2[3] = value; } get { bool b = _bUseStep2[3]; return b; } }
              public bool UseStep2_Thursday { set { _bUseStep2[4] = value; } get { bool b = _bUseStep2[4]; return b; } }
              public bool UseStep2_Friday { set { _bUseStep2[5] = value; } get { bool b = _bUseStep2[5]; return b; } }
              public bool UseStep2_Saturday { set { _bUseStep2[6] = value; } get { bool b = _bUseStep2[6]; return b; } }

              /// <summary>
              /// Step 2 start values, indexed by day like the flags above.
              /// </summary>
              public int StartStep2_Sunday { set { _StartTimeStep2[0] = value; } get { return _StartTimeStep2[0]; } }
              public int StartStep2_Monday { set { _StartTimeStep2[1] = value; } get { return _StartTimeStep2[1]; } }
              public int StartStep2_Tuesday { set { _StartTimeStep2[2] = value; } get { return _StartTimeStep2[2]; } }
              public int StartStep2_Wednesday { set { _StartTimeStep2[3] = value; } get { return _StartTimeStep2[3]; } }
              public int StartStep2_Thursday { set { _StartTimeStep2[4] = value; } get { return _StartTimeStep2[4]; } }
              public int StartStep2_Friday { set { _StartTimeStep2[5] = value; } get { return _StartTimeStep2[5]; } }
              public int StartStep2_Saturday { set { _StartTimeStep2[6] = value; } get { return _StartTimeStep2[6]; } }


              /// <summary>
              /// Step 2 finish values; they stay as written even while the step's flag is off.
              /// </summary>
              public int FinishStep2_Sunday { set { _FinishTimeStep2[0] = value; } get { return _FinishTimeStep2[0]; } }
              public int FinishStep2_Monday { set { _FinishTimeStep2[1] = value; } get { return _FinishTimeStep2[1]; } }
              public int FinishStep2_Tuesday { set { _FinishTimeStep2[2] = value; } get { return _FinishTimeStep2[2]; } }
              public int FinishStep2_Wednesday { set { _FinishTimeStep2[3] = value; } get { return _FinishTimeStep2[3]; } }
              public int FinishStep2_Thursday { set { _FinishTimeStep2[4] = value; } get { return _FinishTimeStep2[4]; } }
              public int FinishStep2_Friday { set { _FinishTimeStep2[5] = value; } get { return _FinishTimeStep2[5]; } }
              public int FinishStep2_Saturday { set { _FinishTimeStep2[6] = value; } get { return _FinishTimeStep2[6]; } }











              /// <summary>
              /// Step 3 flags; any mix of the three steps can be enabled on a given day.
              /// </summary>
              public bool UseStep3_Sunday { set { _bUseStep3[0] = value; } get { bool b = _bUseStep3[0]; return b; } }
              public bool UseStep3_Monday { set { _bUseStep3[1] = value; } get { bool b = _bUseStep3[1]; return b; } }
              public bool UseStep3_Tuesday { set { _bUseStep3[2] = value; } get { bool b = _bUseStep3[2]; return b; } }
              public bool UseStep3_Wednesday { set { _bUseStep3[3] = value; } get { bool b = _bUseStep3[3]; return b; } }
              public bool UseStep3_Thursday { set { _bUseStep3[4] = value; } get { bool b = _bUseStep3[4]; return b; } }
              public bool UseStep3_Friday { set { _bUseStep3[5] = value; } get { bool b = _bUseStep3[5]; return b; } }
              public bool UseStep3_Saturday { set { _bUseStep3[6] = value; } get { bool b = _bUseStep3[6]; return b; } }

              /// <summary>
              /// Step 3 start values, one per day.
              /// </summary>
              public int StartStep3_Sunday { set { _StartTimeStep3[0] = value; } get { return _StartTimeStep3[0]; } }
              public int StartStep3_Monday { set { _StartTimeStep3[1] = value; } get { return _StartTimeStep3[1]; } }
              public int StartStep3_Tuesday { set { _StartTimeStep3[2] = value; } get { return _StartTimeStep3[2]; } }
              public int StartStep3_Wednesday { set { _StartTimeStep3[3] = value; } get { return _StartTimeStep3[3]; } }
              public int StartStep3_Thursday { set { _StartTimeStep3[4] = value; } get { return _StartTimeStep3[4]; } }
              public int StartStep3_Friday { set { _StartTimeStep3[5] = value; } get { return _StartTimeStep3[5]; } }
              public int StartStep3_Saturday { set { _StartTimeStep3[6] = value; } get { return _StartTimeStep3[6]; } }

              /// <summary>
              /// Step 3 finish values, completing the last step's start and finish pair.
              /// </summary>
              public int FinishStep3_Sunday { set { _FinishTimeStep3[0] = value; } get { return _FinishTimeStep3[0]; } }
              public int FinishStep3_Monday { set { _FinishTimeStep3[1] = value; } get { return _FinishTimeStep3[1]; } }
              public int FinishStep3_Tuesday { set { _FinishTimeStep3[2] = value; } get { return _FinishTimeStep3[2]; } }
              public int FinishStep3_Wednesday { set { _FinishTimeStep3[3] = value; } get { return _FinishTimeStep3[3]; } }
              public int FinishStep3_Thursday { set { _FinishTimeStep3[4] = value; } get { return _FinishTimeStep3[4]; } }
              public int FinishStep3_Friday { set { _FinishTimeStep3[5] = value; } get { return _FinishTimeStep3[5]; } }
              public int FinishStep3_Saturday { set { _FinishTimeStep3[6] = value; } get { return _FinishTimeStep3[6]; } }


              /// <summary>
              /// Same role as Update in the split-time class: setters stay silent, so a caller runs
              /// this once after editing to send a single notification.
              /// </summary>
              public void Update()
              {
                     this.NotifyPropertyChanged("");
              }
       }
}
