/*
 * Builds a fixed 16-bit register image for a virtual controller. Init registers a set of keys
 * through AddKey, then sizes Data at two bytes per tag address between the controller's start and
 * end addresses. It fills Data in sequence with 180 literal values, each converted by
 * BitConverter, passed through CRC.HTONS and copied at a running byte cursor. GetData runs
 * RandomizeKeyValues on every call and then returns that same Data array. Init must run before
 * GetData, and the address range must cover at least 180 values or the copying throws.
 */
using System;
using System.Text;
using Util;

namespace Common.Virtual
{
    /// <summary>
    /// A subclass of VirtualController whose only state here is what Init writes into the inherited
    /// Data field and the keys it registers. Its two overrides are meant to be called in order,
    /// Init first and then GetData, because GetData hands back Data exactly as Init left it.
    /// </summary>
    class VC_HVDDC470V132001 : VirtualController
    {

        /// <summary>
        /// Uses the controller only for its StartTagAddress and EndTagAddress. Every value placed
        /// in Data is a literal in this method, so two controllers with the same address range get
        /// byte-identical buffers. Calling Init again reallocates Data and repeats every AddKey
        /// call; what AddKey does with a repeated first argument is decided in the base class.
        /// </summary>
        public override void Init(Controller controller)
        {
            /////////////////////// Patterns
            /// Value change
            AddKey(213, 22.3d, 23.0d, 10);
            // Key 214 spans 10.0 between its bounds, against 0.7 for key 213. The trailing
            // argument stays 10, as it does in every call in this block.
            AddKey(214, 67.5d, 77.5d, 10);
            /// Band change
            AddKey(220, 18, 19, 10);
            // Keys 220 to 223 take integer literals and their first arguments are consecutive. The
            // bounds of 220 (18 to 19) and 221 (19 to 20) meet at 19, and those of 222 (17 to 22)
            // contain both of them.
            AddKey(221, 19, 20, 10);
            AddKey(222, 17, 22, 10);
            // Key 223 runs from 15 to 18. It overlaps 222's range of 17 to 22 only between 17 and
            // 18, and it touches 220's range only at 18.
            AddKey(223, 15, 18, 10);

            // Keys 230 to 235 form a second consecutive group. Their widths between the bounds are
            // 10, 20, 10, 14, 10 and 10, for 230 through 235.
            AddKey(230, 25, 35, 10);
            AddKey(231, 55, 75, 10);
            AddKey(232, 31, 41, 10);
            // Key 233 (36 to 50) overlaps 232 (31 to 41) from 36 to 41 and meets 234 (50 to 60) at
            // 50.
            AddKey(233, 36, 50, 10);
            AddKey(234, 50, 60, 10);
            // Key 235, from 20 to 30, is the only key in this group whose range starts below 230's
            // lower bound of 25. No two AddKey calls in Init share a first argument.
            AddKey(235, 20, 30, 10);
            /////////////////////// End Patterns

            /// Init the list of values
            Int32 amount = controller.EndTagAddress - controller.StartTagAddress + 1;
            // Allocates two bytes per tag address, counting both ends. StartTagAddress 0 and
            // EndTagAddress 179 give an amount of 180 and a 360-byte array, exactly what the 180
            // writes below fill. A smaller range makes a later Buffer.BlockCopy throw
            // ArgumentException once pos passes the end; for example, an amount of 100 fails on
            // the 101st value at pos 200. A negative amount makes this allocation throw
            // OverflowException. A larger range leaves every byte from offset 360 onward
            // untouched.
            Data = new Byte[amount * 2];
            // A fresh byte array already starts at zero. After this clear, every byte the writes
            // below do not reach, those from offset 360 onward, stays zero.
            Array.Clear(Data, 0, Data.Length);

            // A byte cursor into Data. Each write advances it by n16a.Length, which is 2 for both
            // Int16 and UInt16. After k values pos equals 2k, and the value at index i sits at
            // offsets 2i and 2i+1.
            Int32 pos = 0;
            // One Int16 is reused for every literal below. Int16 holds −32768 to 32767, and every
            // literal assigned to it fits that range; the one larger constant, 65535, goes through
            // a UInt16 instead.
            Int16 n16 = 1;
            // BitConverter.GetBytes returns a new two-byte array in the machine's native byte
            // order on each call, so n16a is replaced rather than refilled. On a little-endian
            // machine the value 1 becomes 01 00.
            Byte[] n16a = BitConverter.GetBytes(n16);
            // HTONS is called for its effect on the array itself, since its return value is
            // discarded. The bytes copied next are whatever it leaves in n16a, so it must run
            // before the copy for its effect to reach Data.
            CRC.HTONS(n16a);
            // Copies both bytes into Data at pos. This throws ArgumentException if pos + 2 exceeds
            // Data.Length, which is what stops Init when the address range is smaller than the 180
            // values written here.
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            // Advancing by the array length rather than a literal 2 keeps the cursor correct for
            // both the Int16 and the UInt16 conversion. The same four steps (convert, HTONS, copy,
            // advance) repeat for every value to the end of Init, always in that order.
            pos += n16a.Length;

            // The second through fifth values, at offsets 2, 4, 6 and 8, are also 1. That gives
            // five 1s at the start of Data.
            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 5, offset 10, holds 15, the first value that differs from 1. Index 6, at
            // offset 12, holds 0.
            n16 = 15;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 7, offset 14, holds 255. This value fits in the low byte alone, so on a
            // little-endian machine BitConverter gives FF 00.
            n16 = 255;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 8, offset 16, holds 63. Index 9 holds 1, and indexes 10 to 12 hold zeros.
            n16 = 63;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 13 to 15, at offsets 26, 28 and 30, hold 110, 456 and 61. 456 is the first
            // value above 255, so both of its bytes are non-zero: BitConverter gives C8 01 on a
            // little-endian machine.
            n16 = 110;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 456;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 61;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 17 and 18, at offsets 34 and 36, hold 12 and 34. Seven zeros follow at
            // indexes 19 to 25.
            n16 = 12;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 34;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 26, offset 52, holds 100. It is followed by 1, 2, 1 and 2 at indexes 27 to 30,
            // offsets 54 to 60.
            n16 = 100;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 2;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 2;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 31 to 36, at offsets 62 to 72, hold 30, 400, 390, 700, 192 and 540.
            n16 = 30;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 400;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 390;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 700;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 192;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 540;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 37 to 40, at offsets 74 to 80, step by ten: 10, 20, 30, 40. Four zeros
            // follow at indexes 41 to 44.
            n16 = 10;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 20;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 30;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 40;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 45, offset 90, holds 3. Three zeros follow at indexes 46 to 48.
            n16 = 3;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 49 to 54, at offsets 98 to 108, hold 5 and 60, then four 5s.
            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 60;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 55 to 61, at offsets 110 to 122, hold 800, −200, 900, 100, 50, 200 and 500.
            n16 = 800;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // This is the only negative literal. Int16 −200 is stored in two's complement as
            // 0xFF38, so BitConverter gives 38 FF on a little-endian machine. Anything that reads
            // this slot back as unsigned sees 65336 rather than −200.
            n16 = -200;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 900;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 100;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 50;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 200;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 500;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Four zeros sit at indexes 62 to 65, offsets 124 to 130.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 66 to 71, at offsets 132 to 142, hold 4, 1, 5, 2, 1 and 1.
            n16 = 4;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 5;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 2;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // A run of 23 zeros starts here, covering indexes 72 to 94 at offsets 144 to 188.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 95, offset 190. 65535 does not fit in Int16, whose maximum is 32767, so it
            // goes through a UInt16 instead. GetBytes(UInt16) still returns two bytes, FF FF,
            // which is the same bit pattern Int16 −1 would give, so pos still advances by 2.
            UInt16 un16 = 65535;
            n16a = BitConverter.GetBytes(un16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Back to the Int16 variable for index 96, offset 192, which holds 3.
            n16 = 3;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;


            // A run of 18 zeros covers indexes 97 to 114, at offsets 194 to 228.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 115 to 125, at offsets 230 to 250, hold eleven values between 354 and 1034:
            // 998, 1034, 1014, 1009, 567, 354, 728, 923, 443, 890 and 900.
            n16 = 998;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1034;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1014;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1009;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 567;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 354;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 728;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 923;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 443;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 890;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 900;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Nine zeros cover indexes 126 to 134, at offsets 252 to 268.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 135, offset 270, holds 1000, which is E8 03 from BitConverter on a
            // little-endian machine. It is followed by 0 at index 136 and 1000 again at index 137,
            // offset 274.
            n16 = 1000;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1000;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Seven zeros cover indexes 138 to 144, at offsets 276 to 288.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 145, offset 290, holds 1. Seven zeros follow at indexes 146 to 152.
            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Indexes 153 to 155, at offsets 306 to 310, hold three 1s. Twelve zeros follow at
            // indexes 156 to 167.
            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 168, offset 336, starts the same 1000, 0, 1000 sequence seen at indexes 135 to
            // 137, here covering offsets 336 to 340.
            n16 = 1000;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 1000;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Seven zeros cover indexes 171 to 177, at offsets 342 to 354.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 178, offset 356, holds 4.
            n16 = 4;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;

            // Index 179, the last value, goes at offset 358. pos ends at 360, so Data must hold at
            // least 360 bytes (an amount of 180) for Init to finish without an exception.
            n16 = 0;
            n16a = BitConverter.GetBytes(n16);
            CRC.HTONS(n16a);
            Buffer.BlockCopy(n16a, 0, Data, pos, n16a.Length);
            pos += n16a.Length;


        }

        /// <summary>
        /// Calls RandomizeKeyValues on every call before returning, so each read runs that step
        /// once more; what it changes is decided in the base class. The return value is the Data
        /// field itself, not a copy, so a caller that writes into the array alters what later
        /// GetData calls return. Data is assigned only in Init within this class, so Init must have
        /// run first.
        /// </summary>
        public override Byte[] GetData()
        {
            /////////////////////// INCIDENTS
            RandomizeKeyValues();
            ////////////////////////////////

            return Data;
        }
    }
}
