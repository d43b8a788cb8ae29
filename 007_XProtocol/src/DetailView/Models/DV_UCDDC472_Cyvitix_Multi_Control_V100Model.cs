/*
 * Decodes an individual-control flag and a grid of 8 units by 6 defrost steps from a received
 * block. Update splits each step word into an hour byte and a minute byte and writes them into
 * fixed arrays in place. Init zeroes the same arrays. Both methods reach the sixteen public arrays
 * through the private Hours and Mins properties, which gather them so they can be indexed by unit.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Cyvitix multi-control unit cooler DDC472 V1.0.0: individual
    /// control (register 358 == 9, as the handler reads it) and the defrost step start times of
    /// units 1-8 (unit n, step k+1 at register 276 + (n-1)*10 + k, hour in the high byte and
    /// minute in the low byte, the way the view's time setup writes them).
    /// </summary>
    public class DV_UCDDC472_Cyvitix_Multi_Control_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// True only when the word at register 358 equals exactly 9. Any other value, including 0,
        /// reads as false.
        /// </summary>
        public bool Individualcontrol { get; set; }

        /// <summary>
        /// Get-only and created once, so the view binds to the same array while Update overwrites
        /// its six elements in place. Index k holds step k+1.
        /// </summary>
        public byte[] DefrostStepStartHour1 { get; } = new byte[6];
        public byte[] DefrostStepStartMin1 { get; } = new byte[6];
        public byte[] DefrostStepStartHour2 { get; } = new byte[6];
        public byte[] DefrostStepStartMin2 { get; } = new byte[6];
        public byte[] DefrostStepStartHour3 { get; } = new byte[6];
        public byte[] DefrostStepStartMin3 { get; } = new byte[6];
        public byte[] DefrostStepStartHour4 { get; } = new byte[6];
        public byte[] DefrostStepStartMin4 { get; } = new byte[6];
        public byte[] DefrostStepStartHour5 { get; } = new byte[6];
        public byte[] DefrostStepStartMin5 { get; } = new byte[6];
        public byte[] DefrostStepStartHour6 { get; } = new byte[6];
        public byte[] DefrostStepStartMin6 { get; } = new byte[6];
        public byte[] DefrostStepStartHour7 { get; } = new byte[6];
        public byte[] DefrostStepStartMin7 { get; } = new byte[6];
        public byte[] DefrostStepStartHour8 { get; } = new byte[6];
        public byte[] DefrostStepStartMin8 { get; } = new byte[6];

        /// <summary>
        /// Builds a new outer array on each access, but its entries are the public arrays
        /// themselves, so writes through it land in those properties.
        /// </summary>
        private byte[][] Hours { get { return new byte[][] { DefrostStepStartHour1, DefrostStepStartHour2, DefrostStepStartHour3, DefrostStepStartHour4, DefrostStepStartHour5, DefrostStepStartHour6, DefrostStepStartHour7, DefrostStepStartHour8 }; } }
        private byte[][] Mins { get { return new byte[][] { DefrostStepStartMin1, DefrostStepStartMin2, DefrostStepStartMin3, DefrostStepStartMin4, DefrostStepStartMin5, DefrostStepStartMin6, DefrostStepStartMin7, DefrostStepStartMin8 }; } }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Individualcontrol = CalAddress.mGetConverterAddrToUInt16(data, 358) == 9;

            // Taken once, before the loops, so the outer arrays are not rebuilt on each of the 48
            // reads.
            byte[][] hours = Hours;
            byte[][] mins = Mins;
            for (int unit = 0; unit < 8; unit++)
            {
                for (int step = 0; step < 6; step++)
                {
                    // Each unit owns a block of 10 registers, of which only the first 6 are read.
                    // Example: unit index 2, step 4 reads 276 + 20 + 4 = 300, and a value of
                    // 0x0A1E gives hour 10 and minute 30.
                    int value = CalAddress.mGetConverterAddrToUInt16(data, 276 + unit * 10 + step);
                    hours[unit][step] = (byte)((value & 0xFF00) >> 8);
                    mins[unit][step] = (byte)(value & 0x00FF);
                }
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            Individualcontrol = false;

            byte[][] hours = Hours;
            byte[][] mins = Mins;
            for (int unit = 0; unit < 8; unit++)
            {
                for (int step = 0; step < 6; step++)
                {
                    hours[unit][step] = 0;
                    mins[unit][step] = 0;
                }
            }

            OnPropertyChanged("");
        }
    }
}
