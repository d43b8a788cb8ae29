/*
 * Reads the dehumidify type and a weekly schedule from a register snapshot into bindable
 * properties, then notifies the view once. Init returns every property to its default, including
 * the twelve output flags that Update never writes.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the TALLAVIK HV DDC470 V1.0.3: the dehumidify type (register 266:
    /// 0 unused, 1 cooling, 2 heating, as the view's list offers it) and the schedule (use 362,
    /// start hours 271-277, end hours 278-284, day flags 285-291, Sunday to Saturday), at the
    /// registers the view's setup writes. The handler gives no register for the outputs the
    /// animation shows, so those stay at their defaults.
    /// </summary>
    public class DV_HVDDC470TALLAVIKV103Model : DetailViewModelBase
    {
        /// <summary>
        /// The members equal the raw register codes, so the cast in Update maps a code straight to
        /// its member.
        /// </summary>
        public enum DEHUMI_TYPE
        {
            UNUSED = 0,
            COOLING = 1,
            HEATING = 2,
        }

        /// <summary>
        /// Set by casting the raw register, so a code outside 0 to 2 is kept as an enum value with
        /// no name rather than rejected.
        /// </summary>
        public DEHUMI_TYPE OS_EN_DehumiType { get; set; }

        /// <summary>
        /// Update never writes these; they keep whatever Init or a setter last gave them.
        /// </summary>
        public bool Output_SF { get; set; }
        public bool Output_RF { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_HH1 { get; set; }
        public bool Output_RH1 { get; set; }
        public bool Output_RH2 { get; set; }
        public bool Output_RH3 { get; set; }
        public bool Output_RH4 { get; set; }
        public bool Output_RH5 { get; set; }

        /// <summary>
        /// Start and finish hold the raw signed register value widened to int. The use flags are
        /// true only for values above zero, so 0 and any negative value count as off.
        /// </summary>
        public bool Schedule_Use { get; set; }
        public int Schedule_Start_Sunday { get; set; }
        public int Schedule_Finish_Sunday { get; set; }
        public bool Schedule_Use_Sunday { get; set; }
        public int Schedule_Start_Monday { get; set; }
        public int Schedule_Finish_Monday { get; set; }
        public bool Schedule_Use_Monday { get; set; }
        public int Schedule_Start_Tuesday { get; set; }
        public int Schedule_Finish_Tuesday { get; set; }
        public bool Schedule_Use_Tuesday { get; set; }
        public int Schedule_Start_Wednesday { get; set; }
        public int Schedule_Finish_Wednesday { get; set; }
        public bool Schedule_Use_Wednesday { get; set; }
        public int Schedule_Start_Thursday { get; set; }
        public int Schedule_Finish_Thursday { get; set; }
        public bool Schedule_Use_Thursday { get; set; }
        public int Schedule_Start_Friday { get; set; }
        public int Schedule_Finish_Friday { get; set; }
        public bool Schedule_Use_Friday { get; set; }
        public int Schedule_Start_Saturday { get; set; }
        public int Schedule_Finish_Saturday { get; set; }
        public bool Schedule_Use_Saturday { get; set; }

        /// <summary>
        /// Day d, counting Sunday as 0, reads start 271 + d, finish 278 + d and flag 285 + d; for
        /// example, Wednesday (d = 3) reads 274, 281 and 288.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty snapshot returns early, keeps every previous value and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;

            OS_EN_DehumiType = (DEHUMI_TYPE)CalAddress.mGetConverterAddrToInt16(data, 266);

            // Only a positive value enables the schedule; 0 and negative values leave it off.
            Schedule_Use = CalAddress.mGetConverterAddrToInt16(data, 362) > 0;
            Schedule_Start_Sunday = CalAddress.mGetConverterAddrToInt16(data, 271);
            Schedule_Finish_Sunday = CalAddress.mGetConverterAddrToInt16(data, 278);
            Schedule_Use_Sunday = CalAddress.mGetConverterAddrToInt16(data, 285) > 0;
            Schedule_Start_Monday = CalAddress.mGetConverterAddrToInt16(data, 272);
            Schedule_Finish_Monday = CalAddress.mGetConverterAddrToInt16(data, 279);
            Schedule_Use_Monday = CalAddress.mGetConverterAddrToInt16(data, 286) > 0;
            Schedule_Start_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 273);
            Schedule_Finish_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 280);
            Schedule_Use_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 287) > 0;
            Schedule_Start_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 274);
            Schedule_Finish_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 281);
            Schedule_Use_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 288) > 0;
            Schedule_Start_Thursday = CalAddress.mGetConverterAddrToInt16(data, 275);
            Schedule_Finish_Thursday = CalAddress.mGetConverterAddrToInt16(data, 282);
            Schedule_Use_Thursday = CalAddress.mGetConverterAddrToInt16(data, 289) > 0;
            Schedule_Start_Friday = CalAddress.mGetConverterAddrToInt16(data, 276);
            Schedule_Finish_Friday = CalAddress.mGetConverterAddrToInt16(data, 283);
            Schedule_Use_Friday = CalAddress.mGetConverterAddrToInt16(data, 290) > 0;
            Schedule_Start_Saturday = CalAddress.mGetConverterAddrToInt16(data, 277);
            Schedule_Finish_Saturday = CalAddress.mGetConverterAddrToInt16(data, 284);
            Schedule_Use_Saturday = CalAddress.mGetConverterAddrToInt16(data, 291) > 0;

            // The empty property name follows the INotifyPropertyChanged convention for "all
            // properties", so every binding refreshes at once.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets the type to UNUSED, every flag to false and every hour to 0, then notifies once,
        /// so the view shows defaults until the next Update.
        /// </summary>
        public void Init()
        {
            OS_EN_DehumiType = DEHUMI_TYPE.UNUSED;
            Output_SF = false;
            Output_RF = false;
            Output_SV1 = false;
            Output_SV2 = false;
            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_HH1 = false;
            Output_RH1 = false;
            Output_RH2 = false;
            Output_RH3 = false;
            Output_RH4 = false;
            Output_RH5 = false;

            Schedule_Use = false;
            Schedule_Start_Sunday = 0;
            Schedule_Finish_Sunday = 0;
            Schedule_Use_Sunday = false;
            Schedule_Start_Monday = 0;
            Schedule_Finish_Monday = 0;
            Schedule_Use_Monday = false;
            Schedule_Start_Tuesday = 0;
            Schedule_Finish_Tuesday = 0;
            Schedule_Use_Tuesday = false;
            Schedule_Start_Wednesday = 0;
            Schedule_Finish_Wednesday = 0;
            Schedule_Use_Wednesday = false;
            Schedule_Start_Thursday = 0;
            Schedule_Finish_Thursday = 0;
            Schedule_Use_Thursday = false;
            Schedule_Start_Friday = 0;
            Schedule_Finish_Friday = 0;
            Schedule_Use_Friday = false;
            Schedule_Start_Saturday = 0;
            Schedule_Finish_Saturday = 0;
            Schedule_Use_Saturday = false;

            OnPropertyChanged("");
        }
    }
}
