/*
 * Decodes one polled register buffer into three sensor-use texts and twelve numeric readings, then
 * raises one notification for all properties. Init clears them to empty text and zeros and
 * notifies the same way. Registers 220-222, 223-225 and 226-228 each hold ammonia, hydrogen
 * sulfide and carbon monoxide, scaled by 0.1, 0.01 and 1.0 in that order. TVOC, temperature and
 * humidity follow.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the odor detector V1.0.1: sensor use (register 260 bits 3, 4 and 5
    /// for ammonia, hydrogen sulfide and carbon monoxide) shown as the "used"/"unused" text the
    /// view compares with, and the readings the realtime graph plots at the handler's
    /// measurement addresses and multipliers (220-228, TVOC 231 as a CDAB double word, 233, 234).
    /// </summary>
    public class DV_OdorDetection_V101Model : DetailViewModelBase
    {
        public string AmmoniaSensor { get; set; } = string.Empty;
        public string Hydrogen_sulfide_Sensor { get; set; } = string.Empty;
        public string Carbon_monoxide_Sensor { get; set; } = string.Empty;

        public double dAmmonia_in_cattle_shed { get; set; }
        public double dHydrogen_sulfide_in_axons { get; set; }
        public double dCarbon_monoxide_in_axon { get; set; }
        public double dExternal_ammonia { get; set; }
        public double dExternal_hydrogen_sulfide { get; set; }
        public double dExternal_carbon_monoxide { get; set; }
        public double dAmmonia_now { get; set; }
        public double dHydrogen_sulfide_at_present { get; set; }
        public double dCarbon_monoxide_at_present { get; set; }
        public double dCurrentTVOC { get; set; }
        public double dCurrentTemp { get; set; }
        public double dCurrentHumi { get; set; }

        public void Update(byte[] data)
        {
            // Null or empty input leaves every property, and therefore the view, unchanged.
            if (data == null) return;
            if (data.Length == 0) return;

            // Only bits 3-5 matter. Example: use = 0x18 sets ammonia and hydrogen sulfide to the
            // used text and carbon monoxide to the unused text.
            int use = CalAddress.mGetConverterAddrToUInt16(data, 260);
            AmmoniaSensor = (use & 0x08) > 0 ? Res2Str("used") : Res2Str("unused");
            Hydrogen_sulfide_Sensor = (use & 0x10) > 0 ? Res2Str("used") : Res2Str("unused");
            Carbon_monoxide_Sensor = (use & 0x20) > 0 ? Res2Str("used") : Res2Str("unused");

            dAmmonia_in_cattle_shed = CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1;
            // Hydrogen sulfide keeps two decimals: raw 125 becomes 1.25, whereas ammonia raw 125
            // becomes 12.5.
            dHydrogen_sulfide_in_axons = CalAddress.mGetConverterAddrToInt16(data, 221) * 0.01;
            dCarbon_monoxide_in_axon = CalAddress.mGetConverterAddrToInt16(data, 222) * 1.0;
            dExternal_ammonia = CalAddress.mGetConverterAddrToInt16(data, 223) * 0.1;
            dExternal_hydrogen_sulfide = CalAddress.mGetConverterAddrToInt16(data, 224) * 0.01;
            dExternal_carbon_monoxide = CalAddress.mGetConverterAddrToInt16(data, 225) * 1.0;
            dAmmonia_now = CalAddress.mGetConverterAddrToInt16(data, 226) * 0.1;
            dHydrogen_sulfide_at_present = CalAddress.mGetConverterAddrToInt16(data, 227) * 0.01;
            dCarbon_monoxide_at_present = CalAddress.mGetConverterAddrToInt16(data, 228) * 1.0;
            // TVOC spans two registers starting at 231, combined in CDAB word order and stored
            // unscaled, which is why temperature starts at 233.
            dCurrentTVOC = CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 231);
            dCurrentTemp = CalAddress.mGetConverterAddrToInt16(data, 233) * 0.1;
            dCurrentHumi = CalAddress.mGetConverterAddrToInt16(data, 234) * 0.1;

            OnPropertyChanged("");
        }

        /// <summary>
        /// The sensor texts return to empty rather than the unused text, so until the next Update
        /// they match neither used nor unused.
        /// </summary>
        public void Init()
        {
            AmmoniaSensor = string.Empty;
            Hydrogen_sulfide_Sensor = string.Empty;
            Carbon_monoxide_Sensor = string.Empty;

            dAmmonia_in_cattle_shed = 0;
            dHydrogen_sulfide_in_axons = 0;
            dCarbon_monoxide_in_axon = 0;
            dExternal_ammonia = 0;
            dExternal_hydrogen_sulfide = 0;
            dExternal_carbon_monoxide = 0;
            dAmmonia_now = 0;
            dHydrogen_sulfide_at_present = 0;
            dCarbon_monoxide_at_present = 0;
            dCurrentTVOC = 0;
            dCurrentTemp = 0;
            dCurrentHumi = 0;

            OnPropertyChanged("");
        }
    }
}
