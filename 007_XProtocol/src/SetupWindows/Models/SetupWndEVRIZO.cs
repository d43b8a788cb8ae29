/*
 * Holds the text values edited in an EVRIZO setup window as 96 string properties: four groups
 * (SingleSet, DoubleSet, Floating_FanSet, Heating_HotwaterSet), each with Used, Temp, StrtTime and
 * EndTime values for slots 1 to 6. Every property reads and writes its own private field directly,
 * with no validation, conversion or change notification, so the stored text is exactly what was
 * assigned. init empties all 96 values and then raises one change notice for the whole object,
 * while UIUpdate raises the same notice without touching any value. Code that assigns properties
 * directly therefore has to call UIUpdate afterwards before bound views show the new values.
 */
using System;

using XControls;

namespace XProtocol.SetupWindows.Models
{
    /// <summary>
    /// EVRIZO 모델 설정창에서의 데이터를 관리하는 ViewModel
    /// </summary>
    public class SetupWndEVRIZO : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Slot fields come in blocks of six, numbered 1 to 6 with no slot 0. The group, the kind
        /// (Used, Temp, StrtTime, EndTime) and the slot number together pick exactly one field,
        /// which gives 4 × 4 × 6 = 96 fields. None has an initializer, so each one is null until
        /// init or a setter runs.
        /// </summary>
        private string _singleSetUsed1;
        private string _singleSetUsed2;
        private string _singleSetUsed3;
        private string _singleSetUsed4;
        private string _singleSetUsed5;
        private string _singleSetUsed6;
        /// <summary>
        /// Temp values are kept as raw strings. Nothing in this class checks a range or number
        /// format, so code that parses them must itself handle empty text, null and non-numeric
        /// input.
        /// </summary>
        private string _singleSetTemp1;
        private string _singleSetTemp2;
        private string _singleSetTemp3;
        private string _singleSetTemp4;
        private string _singleSetTemp5;
        private string _singleSetTemp6;
        /// <summary>
        /// StrtTime and EndTime fields use the same slot numbers as the Used and Temp fields above.
        /// Nothing here compares them, so an EndTime earlier than its StrtTime, or one left empty
        /// while the other is set, is stored as given.
        /// </summary>
        private string _singleSetStrtTime1;
        private string _singleSetStrtTime2;
        private string _singleSetStrtTime3;
        private string _singleSetStrtTime4;
        private string _singleSetStrtTime5;
        private string _singleSetStrtTime6;
        private string _singleSetEndTime1;
        private string _singleSetEndTime2;
        private string _singleSetEndTime3;
        private string _singleSetEndTime4;
        private string _singleSetEndTime5;
        private string _singleSetEndTime6;
        /// <summary>
        /// DoubleSet fields mirror the SingleSet layout one for one: the same four kinds, the same
        /// six slots, in the same order.
        /// </summary>
        private string _doubleSetUsed1;
        private string _doubleSetUsed2;
        private string _doubleSetUsed3;
        private string _doubleSetUsed4;
        private string _doubleSetUsed5;
        private string _doubleSetUsed6;
        private string _doubleSetTemp1;
        private string _doubleSetTemp2;
        private string _doubleSetTemp3;
        private string _doubleSetTemp4;
        private string _doubleSetTemp5;
        private string _doubleSetTemp6;
        private string _doubleSetStrtTime1;
        private string _doubleSetStrtTime2;
        private string _doubleSetStrtTime3;
        private string _doubleSetStrtTime4;
        private string _doubleSetStrtTime5;
        private string _doubleSetStrtTime6;
        private string _doubleSetEndTime1;
        private string _doubleSetEndTime2;
        private string _doubleSetEndTime3;
        private string _doubleSetEndTime4;
        private string _doubleSetEndTime5;
        private string _doubleSetEndTime6;
        /// <summary>
        /// Floating_FanSet fields keep the same four-by-six layout. Their backing names drop the
        /// underscore that the public Floating_FanSet properties carry, so a text search for one
        /// spelling will miss the other.
        /// </summary>
        private string _floatingFanSetUsed1;
        private string _floatingFanSetUsed2;
        private string _floatingFanSetUsed3;
        private string _floatingFanSetUsed4;
        private string _floatingFanSetUsed5;
        private string _floatingFanSetUsed6;
        private string _floatingFanSetTemp1;
        private string _floatingFanSetTemp2;
        private string _floatingFanSetTemp3;
        private string _floatingFanSetTemp4;
        private string _floatingFanSetTemp5;
        private string _floatingFanSetTemp6;
        private string _floatingFanSetStrtTime1;
        private string _floatingFanSetStrtTime2;
        private string _floatingFanSetStrtTime3;
        private string _floatingFanSetStrtTime4;
        private string _floatingFanSetStrtTime5;
        private string _floatingFanSetStrtTime6;
        private string _floatingFanSetEndTime1;
        private string _floatingFanSetEndTime2;
        private string _floatingFanSetEndTime3;
        private string _floatingFanSetEndTime4;
        private string _floatingFanSetEndTime5;
        private string _floatingFanSetEndTime6;
        /// <summary>
        /// Heating_HotwaterSet fields complete the fourth block of 24. Like the Floating_FanSet
        /// fields, their names have no underscore, unlike the matching public properties.
        /// </summary>
        private string _heatingHotwaterSetUsed1;
        private string _heatingHotwaterSetUsed2;
        private string _heatingHotwaterSetUsed3;
        private string _heatingHotwaterSetUsed4;
        private string _heatingHotwaterSetUsed5;
        private string _heatingHotwaterSetUsed6;
        private string _heatingHotwaterSetTemp1;
        private string _heatingHotwaterSetTemp2;
        private string _heatingHotwaterSetTemp3;
        private string _heatingHotwaterSetTemp4;
        private string _heatingHotwaterSetTemp5;
        private string _heatingHotwaterSetTemp6;
        private string _heatingHotwaterSetStrtTime1;
        private string _heatingHotwaterSetStrtTime2;
        private string _heatingHotwaterSetStrtTime3;
        private string _heatingHotwaterSetStrtTime4;
        private string _heatingHotwaterSetStrtTime5;
        private string _heatingHotwaterSetStrtTime6;
        private string _heatingHotwaterSetEndTime1;
        private string _heatingHotwaterSetEndTime2;
        private string _heatingHotwaterSetEndTime3;
        private string _heatingHotwaterSetEndTime4;
        private string _heatingHotwaterSetEndTime5;
        private string _heatingHotwaterSetEndTime6;

        #region SingleSet 123456    DoubleSet 123456
        //SingleSet 123456
        public string SingleSetUsed1 { get => _singleSetUsed1; set => _singleSetUsed1 = value; }
        public string SingleSetUsed2 { get => _singleSetUsed2; set => _singleSetUsed2 = value; }
        public string SingleSetUsed3 { get => _singleSetUsed3; set => _singleSetUsed3 = value; }
        public string SingleSetUsed4 { get => _singleSetUsed4; set => _singleSetUsed4 = value; }
        public string SingleSetUsed5 { get => _singleSetUsed5; set => _singleSetUsed5 = value; }
        public string SingleSetUsed6 { get => _singleSetUsed6; set => _singleSetUsed6 = value; }
        /// <summary>
        /// Each property passes straight through to its field. The setter stores the value even
        /// when it equals the current one and raises no PropertyChanged. A bound control therefore
        /// does not refresh by itself after an assignment made in code, so call UIUpdate once after
        /// a batch of sets.
        /// </summary>
        public string SingleSetTemp1 { get => _singleSetTemp1; set => _singleSetTemp1 = value; }
        public string SingleSetTemp2 { get => _singleSetTemp2; set => _singleSetTemp2 = value; }
        public string SingleSetTemp3 { get => _singleSetTemp3; set => _singleSetTemp3 = value; }
        public string SingleSetTemp4 { get => _singleSetTemp4; set => _singleSetTemp4 = value; }
        public string SingleSetTemp5 { get => _singleSetTemp5; set => _singleSetTemp5 = value; }
        public string SingleSetTemp6 { get => _singleSetTemp6; set => _singleSetTemp6 = value; }
        /// <summary>
        /// Reading a property before init returns null rather than empty text, because its backing
        /// field has no initializer. Depending on whether init has run, callers can see either null
        /// or empty for a slot that holds no value.
        /// </summary>
        public string SingleSetStrtTime1 { get => _singleSetStrtTime1; set => _singleSetStrtTime1 = value; }
        public string SingleSetStrtTime2 { get => _singleSetStrtTime2; set => _singleSetStrtTime2 = value; }
        public string SingleSetStrtTime3 { get => _singleSetStrtTime3; set => _singleSetStrtTime3 = value; }
        public string SingleSetStrtTime4 { get => _singleSetStrtTime4; set => _singleSetStrtTime4 = value; }
        public string SingleSetStrtTime5 { get => _singleSetStrtTime5; set => _singleSetStrtTime5 = value; }
        public string SingleSetStrtTime6 { get => _singleSetStrtTime6; set => _singleSetStrtTime6 = value; }
        /// <summary>
        /// The properties are independent of each other. Setting SingleSetEndTime1 alone leaves
        /// SingleSetStrtTime1 as it was, and any pairing of a start value with an end value is left
        /// to the code that reads them.
        /// </summary>
        public string SingleSetEndTime1 { get => _singleSetEndTime1; set => _singleSetEndTime1 = value; }
        public string SingleSetEndTime2 { get => _singleSetEndTime2; set => _singleSetEndTime2 = value; }
        public string SingleSetEndTime3 { get => _singleSetEndTime3; set => _singleSetEndTime3 = value; }
        public string SingleSetEndTime4 { get => _singleSetEndTime4; set => _singleSetEndTime4 = value; }
        public string SingleSetEndTime5 { get => _singleSetEndTime5; set => _singleSetEndTime5 = value; }
        public string SingleSetEndTime6 { get => _singleSetEndTime6; set => _singleSetEndTime6 = value; }

        //DoubleSet 123456
        public string DoubleSetUsed1 { get => _doubleSetUsed1; set => _doubleSetUsed1 = value; }
        public string DoubleSetUsed2 { get => _doubleSetUsed2; set => _doubleSetUsed2 = value; }
        public string DoubleSetUsed3 { get => _doubleSetUsed3; set => _doubleSetUsed3 = value; }
        public string DoubleSetUsed4 { get => _doubleSetUsed4; set => _doubleSetUsed4 = value; }
        public string DoubleSetUsed5 { get => _doubleSetUsed5; set => _doubleSetUsed5 = value; }
        public string DoubleSetUsed6 { get => _doubleSetUsed6; set => _doubleSetUsed6 = value; }
        /// <summary>
        /// DoubleSet properties follow the same pass-through pattern. A binding that writes
        /// DoubleSetTemp3, for example, changes only _doubleSetTemp3 and leaves every other slot
        /// and group untouched.
        /// </summary>
        public string DoubleSetTemp1 { get => _doubleSetTemp1; set => _doubleSetTemp1 = value; }
        public string DoubleSetTemp2 { get => _doubleSetTemp2; set => _doubleSetTemp2 = value; }
        public string DoubleSetTemp3 { get => _doubleSetTemp3; set => _doubleSetTemp3 = value; }
        public string DoubleSetTemp4 { get => _doubleSetTemp4; set => _doubleSetTemp4 = value; }
        public string DoubleSetTemp5 { get => _doubleSetTemp5; set => _doubleSetTemp5 = value; }
        public string DoubleSetTemp6 { get => _doubleSetTemp6; set => _doubleSetTemp6 = value; }
        public string DoubleSetStrtTime1 { get => _doubleSetStrtTime1; set => _doubleSetStrtTime1 = value; }
        public string DoubleSetStrtTime2 { get => _doubleSetStrtTime2; set => _doubleSetStrtTime2 = value; }
        public string DoubleSetStrtTime3 { get => _doubleSetStrtTime3; set => _doubleSetStrtTime3 = value; }
        public string DoubleSetStrtTime4 { get => _doubleSetStrtTime4; set => _doubleSetStrtTime4 = value; }
        public string DoubleSetStrtTime5 { get => _doubleSetStrtTime5; set => _doubleSetStrtTime5 = value; }
        public string DoubleSetStrtTime6 { get => _doubleSetStrtTime6; set => _doubleSetStrtTime6 = value; }
        public string DoubleSetEndTime1 { get => _doubleSetEndTime1; set => _doubleSetEndTime1 = value; }
        public string DoubleSetEndTime2 { get => _doubleSetEndTime2; set => _doubleSetEndTime2 = value; }
        public string DoubleSetEndTime3 { get => _doubleSetEndTime3; set => _doubleSetEndTime3 = value; }
        public string DoubleSetEndTime4 { get => _doubleSetEndTime4; set => _doubleSetEndTime4 = value; }
        public string DoubleSetEndTime5 { get => _doubleSetEndTime5; set => _doubleSetEndTime5 = value; }
        public string DoubleSetEndTime6 { get => _doubleSetEndTime6; set => _doubleSetEndTime6 = value; }
        #endregion

        #region Floating_FanSet 123456    Heating_HotwaterSet 123456
        //Floating_FanSet 123456
        public string Floating_FanSetUsed1 { get => _floatingFanSetUsed1; set => _floatingFanSetUsed1 = value; }
        public string Floating_FanSetUsed2 { get => _floatingFanSetUsed2; set => _floatingFanSetUsed2 = value; }
        public string Floating_FanSetUsed3 { get => _floatingFanSetUsed3; set => _floatingFanSetUsed3 = value; }
        public string Floating_FanSetUsed4 { get => _floatingFanSetUsed4; set => _floatingFanSetUsed4 = value; }
        public string Floating_FanSetUsed5 { get => _floatingFanSetUsed5; set => _floatingFanSetUsed5 = value; }
        public string Floating_FanSetUsed6 { get => _floatingFanSetUsed6; set => _floatingFanSetUsed6 = value; }
        /// <summary>
        /// Public names in this group and the next contain an underscore (Floating_FanSet...,
        /// Heating_HotwaterSet...), unlike SingleSet and DoubleSet. Bindings and any lookup by
        /// property name must use these exact spellings.
        /// </summary>
        public string Floating_FanSetTemp1 { get => _floatingFanSetTemp1; set => _floatingFanSetTemp1 = value; }
        public string Floating_FanSetTemp2 { get => _floatingFanSetTemp2; set => _floatingFanSetTemp2 = value; }
        public string Floating_FanSetTemp3 { get => _floatingFanSetTemp3; set => _floatingFanSetTemp3 = value; }
        public string Floating_FanSetTemp4 { get => _floatingFanSetTemp4; set => _floatingFanSetTemp4 = value; }
        public string Floating_FanSetTemp5 { get => _floatingFanSetTemp5; set => _floatingFanSetTemp5 = value; }
        public string Floating_FanSetTemp6 { get => _floatingFanSetTemp6; set => _floatingFanSetTemp6 = value; }
        /// <summary>
        /// Like every property here, the Floating_FanSetStrtTime setters accept null as well as
        /// text. Only init guarantees a non-null value.
        /// </summary>
        public string Floating_FanSetStrtTime1 { get => _floatingFanSetStrtTime1; set => _floatingFanSetStrtTime1 = value; }
        public string Floating_FanSetStrtTime2 { get => _floatingFanSetStrtTime2; set => _floatingFanSetStrtTime2 = value; }
        public string Floating_FanSetStrtTime3 { get => _floatingFanSetStrtTime3; set => _floatingFanSetStrtTime3 = value; }
        public string Floating_FanSetStrtTime4 { get => _floatingFanSetStrtTime4; set => _floatingFanSetStrtTime4 = value; }
        public string Floating_FanSetStrtTime5 { get => _floatingFanSetStrtTime5; set => _floatingFanSetStrtTime5 = value; }
        public string Floating_FanSetStrtTime6 { get => _floatingFanSetStrtTime6; set => _floatingFanSetStrtTime6 = value; }
        public string Floating_FanSetEndTime1 { get => _floatingFanSetEndTime1; set => _floatingFanSetEndTime1 = value; }
        public string Floating_FanSetEndTime2 { get => _floatingFanSetEndTime2; set => _floatingFanSetEndTime2 = value; }
        public string Floating_FanSetEndTime3 { get => _floatingFanSetEndTime3; set => _floatingFanSetEndTime3 = value; }
        public string Floating_FanSetEndTime4 { get => _floatingFanSetEndTime4; set => _floatingFanSetEndTime4 = value; }
        public string Floating_FanSetEndTime5 { get => _floatingFanSetEndTime5; set => _floatingFanSetEndTime5 = value; }
        public string Floating_FanSetEndTime6 { get => _floatingFanSetEndTime6; set => _floatingFanSetEndTime6 = value; }

        //Heating_HotwaterSet 123456
        public string Heating_HotwaterSetUsed1 { get => _heatingHotwaterSetUsed1; set => _heatingHotwaterSetUsed1 = value; }
        public string Heating_HotwaterSetUsed2 { get => _heatingHotwaterSetUsed2; set => _heatingHotwaterSetUsed2 = value; }
        public string Heating_HotwaterSetUsed3 { get => _heatingHotwaterSetUsed3; set => _heatingHotwaterSetUsed3 = value; }
        public string Heating_HotwaterSetUsed4 { get => _heatingHotwaterSetUsed4; set => _heatingHotwaterSetUsed4 = value; }
        public string Heating_HotwaterSetUsed5 { get => _heatingHotwaterSetUsed5; set => _heatingHotwaterSetUsed5 = value; }
        public string Heating_HotwaterSetUsed6 { get => _heatingHotwaterSetUsed6; set => _heatingHotwaterSetUsed6 = value; }
        /// <summary>
        /// Heating_HotwaterSet is the last of the four groups. No collection or loop ties the
        /// groups together, so adding a group or a seventh slot means adding a field, a property
        /// and a reset line in init for each new value.
        /// </summary>
        public string Heating_HotwaterSetTemp1 { get => _heatingHotwaterSetTemp1; set => _heatingHotwaterSetTemp1 = value; }
        public string Heating_HotwaterSetTemp2 { get => _heatingHotwaterSetTemp2; set => _heatingHotwaterSetTemp2 = value; }
        public string Heating_HotwaterSetTemp3 { get => _heatingHotwaterSetTemp3; set => _heatingHotwaterSetTemp3 = value; }
        public string Heating_HotwaterSetTemp4 { get => _heatingHotwaterSetTemp4; set => _heatingHotwaterSetTemp4 = value; }
        public string Heating_HotwaterSetTemp5 { get => _heatingHotwaterSetTemp5; set => _heatingHotwaterSetTemp5 = value; }
        public string Heating_HotwaterSetTemp6 { get => _heatingHotwaterSetTemp6; set => _heatingHotwaterSetTemp6 = value; }
        /// <summary>
        /// These setters also keep no earlier value: the last write wins. Restoring a previous
        /// setting requires saving the values somewhere else before editing.
        /// </summary>
        public string Heating_HotwaterSetStrtTime1 { get => _heatingHotwaterSetStrtTime1; set => _heatingHotwaterSetStrtTime1 = value; }
        public string Heating_HotwaterSetStrtTime2 { get => _heatingHotwaterSetStrtTime2; set => _heatingHotwaterSetStrtTime2 = value; }
        public string Heating_HotwaterSetStrtTime3 { get => _heatingHotwaterSetStrtTime3; set => _heatingHotwaterSetStrtTime3 = value; }
        public string Heating_HotwaterSetStrtTime4 { get => _heatingHotwaterSetStrtTime4; set => _heatingHotwaterSetStrtTime4 = value; }
        public string Heating_HotwaterSetStrtTime5 { get => _heatingHotwaterSetStrtTime5; set => _heatingHotwaterSetStrtTime5 = value; }
        public string Heating_HotwaterSetStrtTime6 { get => _heatingHotwaterSetStrtTime6; set => _heatingHotwaterSetStrtTime6 = value; }
        public string Heating_HotwaterSetEndTime1 { get => _heatingHotwaterSetEndTime1; set => _heatingHotwaterSetEndTime1 = value; }
        public string Heating_HotwaterSetEndTime2 { get => _heatingHotwaterSetEndTime2; set => _heatingHotwaterSetEndTime2 = value; }
        public string Heating_HotwaterSetEndTime3 { get => _heatingHotwaterSetEndTime3; set => _heatingHotwaterSetEndTime3 = value; }
        public string Heating_HotwaterSetEndTime4 { get => _heatingHotwaterSetEndTime4; set => _heatingHotwaterSetEndTime4 = value; }
        public string Heating_HotwaterSetEndTime5 { get => _heatingHotwaterSetEndTime5; set => _heatingHotwaterSetEndTime5 = value; }
        public string Heating_HotwaterSetEndTime6 { get => _heatingHotwaterSetEndTime6; set => _heatingHotwaterSetEndTime6 = value; }
        #endregion


        /// <summary>
        /// Returns the window to a blank state by writing String.Empty through each public setter,
        /// group by group in field order, so no property is null after it returns. The single
        /// notification comes after all 96 assignments, so a view that refreshes on it reads values
        /// that are already all empty.
        /// </summary>
        public void init()
        {
            // Going through the properties rather than the fields gives the same result, because
            // the setters only store the value. If a setter ever gains logic, init will run that
            // logic too.
            SingleSetUsed1              = String.Empty;
            SingleSetUsed2              = String.Empty;
            SingleSetUsed3              = String.Empty;
            SingleSetUsed4              = String.Empty;
            SingleSetUsed5              = String.Empty;
            SingleSetUsed6              = String.Empty;
            SingleSetTemp1              = String.Empty;
            SingleSetTemp2              = String.Empty;
            SingleSetTemp3              = String.Empty;
            SingleSetTemp4              = String.Empty;
            SingleSetTemp5              = String.Empty;
            SingleSetTemp6              = String.Empty;
            SingleSetStrtTime1          = String.Empty;
            SingleSetStrtTime2          = String.Empty;
            SingleSetStrtTime3          = String.Empty;
            SingleSetStrtTime4          = String.Empty;
            SingleSetStrtTime5          = String.Empty;
            SingleSetStrtTime6          = String.Empty;
            SingleSetEndTime1           = String.Empty;
            SingleSetEndTime2           = String.Empty;
            SingleSetEndTime3           = String.Empty;
            SingleSetEndTime4           = String.Empty;
            SingleSetEndTime5           = String.Empty;
            SingleSetEndTime6           = String.Empty;

            // DoubleSet is cleared second. The order of the groups has no effect on the result,
            // because no setter depends on any other value.
            DoubleSetUsed1              = String.Empty;
            DoubleSetUsed2              = String.Empty;
            DoubleSetUsed3              = String.Empty;
            DoubleSetUsed4              = String.Empty;
            DoubleSetUsed5              = String.Empty;
            DoubleSetUsed6              = String.Empty;
            DoubleSetTemp1              = String.Empty;
            DoubleSetTemp2              = String.Empty;
            DoubleSetTemp3              = String.Empty;
            DoubleSetTemp4              = String.Empty;
            DoubleSetTemp5              = String.Empty;
            DoubleSetTemp6              = String.Empty;
            DoubleSetStrtTime1          = String.Empty;
            DoubleSetStrtTime2          = String.Empty;
            DoubleSetStrtTime3          = String.Empty;
            DoubleSetStrtTime4          = String.Empty;
            DoubleSetStrtTime5          = String.Empty;
            DoubleSetStrtTime6          = String.Empty;
            DoubleSetEndTime1           = String.Empty;
            DoubleSetEndTime2           = String.Empty;
            DoubleSetEndTime3           = String.Empty;
            DoubleSetEndTime4           = String.Empty;
            DoubleSetEndTime5           = String.Empty;
            DoubleSetEndTime6           = String.Empty;

            // Floating_FanSet values take 24 assignments: slots 1 to 6 for each of the four kinds.
            Floating_FanSetUsed1        = String.Empty;
            Floating_FanSetUsed2        = String.Empty;
            Floating_FanSetUsed3        = String.Empty;
            Floating_FanSetUsed4        = String.Empty;
            Floating_FanSetUsed5        = String.Empty;
            Floating_FanSetUsed6        = String.Empty;
            Floating_FanSetTemp1        = String.Empty;
            Floating_FanSetTemp2        = String.Empty;
            Floating_FanSetTemp3        = String.Empty;
            Floating_FanSetTemp4        = String.Empty;
            Floating_FanSetTemp5        = String.Empty;
            Floating_FanSetTemp6        = String.Empty;
            Floating_FanSetStrtTime1    = String.Empty;
            Floating_FanSetStrtTime2    = String.Empty;
            Floating_FanSetStrtTime3    = String.Empty;
            Floating_FanSetStrtTime4    = String.Empty;
            Floating_FanSetStrtTime5    = String.Empty;
            Floating_FanSetStrtTime6    = String.Empty;
            Floating_FanSetEndTime1     = String.Empty;
            Floating_FanSetEndTime2     = String.Empty;
            Floating_FanSetEndTime3     = String.Empty;
            Floating_FanSetEndTime4     = String.Empty;
            Floating_FanSetEndTime5     = String.Empty;
            Floating_FanSetEndTime6     = String.Empty;

            // Heating_HotwaterSet values are the last 24 of the 96 that are reset.
            Heating_HotwaterSetUsed1        = String.Empty;
            Heating_HotwaterSetUsed2        = String.Empty;
            Heating_HotwaterSetUsed3        = String.Empty;
            Heating_HotwaterSetUsed4        = String.Empty;
            Heating_HotwaterSetUsed5        = String.Empty;
            Heating_HotwaterSetUsed6        = String.Empty;
            Heating_HotwaterSetTemp1        = String.Empty;
            Heating_HotwaterSetTemp2        = String.Empty;
            Heating_HotwaterSetTemp3        = String.Empty;
            Heating_HotwaterSetTemp4        = String.Empty;
            Heating_HotwaterSetTemp5        = String.Empty;
            Heating_HotwaterSetTemp6        = String.Empty;
            Heating_HotwaterSetStrtTime1    = String.Empty;
            Heating_HotwaterSetStrtTime2    = String.Empty;
            Heating_HotwaterSetStrtTime3    = String.Empty;
            Heating_HotwaterSetStrtTime4    = String.Empty;
            Heating_HotwaterSetStrtTime5    = String.Empty;
            Heating_HotwaterSetStrtTime6    = String.Empty;
            Heating_HotwaterSetEndTime1     = String.Empty;
            Heating_HotwaterSetEndTime2     = String.Empty;
            Heating_HotwaterSetEndTime3     = String.Empty;
            Heating_HotwaterSetEndTime4     = String.Empty;
            Heating_HotwaterSetEndTime5     = String.Empty;
            Heating_HotwaterSetEndTime6     = String.Empty;

            // Under the INotifyPropertyChanged convention, an empty property name tells listeners
            // that every property may have changed. The setters raise nothing, so this one call is
            // what makes bound controls show the cleared values. Calling init a second time simply
            // repeats the reset and the notice.
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// UI 업데이트
        /// </summary>
        public void UIUpdate()
        {
            // Raises the same whole-object notice as the end of init but changes no values. Use it
            // after assigning properties directly, for example after filling all six SingleSet
            // slots in code, so the view re-reads every property in one pass instead of needing 96
            // separate notices.
            NotifyPropertyChanged("");
        }
    }
}
