// Register/frame positions named by DV_SCCoolerBitzerSteplessFENTEMEXV100 (PV.CHnnn). Each CHnnn is
// position nnn, as the sibling DV_SCStepless_TH_V222 view writes them as plain numbers: data[4]/data[6]
// current hour/minute, data[288] defrost duration, recent_data[100]/[164], register 244 power,
// registers 344..353/354..363 defrost start hours/minutes.
using System;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzerSteplessFENTEMEXV100
    {
        /// <summary>
        /// Visible only inside the partial class. Each value equals the number in its name. Because
        /// a ushort converts to int implicitly, each constant can index data or recent_data without
        /// a cast.
        /// </summary>
        private static class PV
        {
            public const ushort CH04_CURRENT_TIME_HOUR = 4;
            public const ushort CH06_CURRENT_TIME_MINUTE = 6;
            /// <summary>
            /// CH48 to CH52 are five consecutive positions. Their names add nothing beyond the
            /// number, which is the only guide to what each reads.
            /// </summary>
            public const ushort CH48 = 48;
            public const ushort CH49 = 49;
            public const ushort CH50 = 50;
            public const ushort CH51 = 51;
            public const ushort CH52 = 52;
            public const ushort CH73 = 73;
            public const ushort CH74 = 74;
            public const ushort CH75 = 75;
            public const ushort CH76 = 76;
            public const ushort CH79 = 79;
            public const ushort CH80 = 80;
            public const ushort CH81 = 81;
            public const ushort CH82 = 82;
            public const ushort CH83 = 83;
            public const ushort CH84 = 84;
            public const ushort CH85 = 85;
            public const ushort CH86 = 86;
            public const ushort CH87 = 87;
            public const ushort CH88 = 88;
            public const ushort CH89 = 89;
            public const ushort CH90 = 90;
            public const ushort CH91 = 91;
            public const ushort CH92 = 92;
            public const ushort CH93 = 93;
            public const ushort CH94 = 94;
            /// <summary>
            /// The run from 73 has gaps: 77, 78, 95 and 97 to 99 have no constant. Stepping through
            /// these names therefore does not cover a complete range.
            /// </summary>
            public const ushort CH96 = 96;
            public const ushort CH100 = 100;
            public const ushort CH101 = 101;
            public const ushort CH102 = 102;
            public const ushort CH103 = 103;
            public const ushort CH104 = 104;
            public const ushort CH105 = 105;
            public const ushort CH106 = 106;
            public const ushort CH107 = 107;
            public const ushort CH108 = 108;
            public const ushort CH109 = 109;
            public const ushort CH110 = 110;
            public const ushort CH111 = 111;
            public const ushort CH112 = 112;
            public const ushort CH113 = 113;
            public const ushort CH114 = 114;
            public const ushort CH115 = 115;
            public const ushort CH116 = 116;
            /// <summary>
            /// 117, 120 and 129 are skipped, and so are 131 to 138 before CH139.
            /// </summary>
            public const ushort CH118 = 118;
            public const ushort CH119 = 119;
            public const ushort CH121 = 121;
            public const ushort CH122 = 122;
            public const ushort CH123 = 123;
            public const ushort CH124 = 124;
            public const ushort CH125 = 125;
            public const ushort CH126 = 126;
            public const ushort CH127 = 127;
            public const ushort CH128 = 128;
            public const ushort CH130 = 130;
            public const ushort CH139 = 139;
            public const ushort CH140 = 140;
            public const ushort CH164 = 164;
            public const ushort CH165 = 165;
            public const ushort CH166 = 166;
            public const ushort CH185 = 185;
            public const ushort CH186 = 186;
            /// <summary>
            /// Nothing is named between CH186 and CH201. Before CH208, 203 and 205 to 207 are
            /// skipped.
            /// </summary>
            public const ushort CH201 = 201;
            public const ushort CH202 = 202;
            public const ushort CH204 = 204;
            public const ushort CH208 = 208;
            public const ushort CH209 = 209;
            public const ushort CH210 = 210;
            /// <summary>
            /// CH244_ is a register number while CH288_ is a data position. A caller must know
            /// which array each constant indexes.
            /// </summary>
            public const ushort CH244_ = 244;
            public const ushort CH288_ = 288;
            /// <summary>
            /// Start hours and minutes sit ten apart: start n (0 to 9) has its hour at 344 + n and
            /// its minute at 354 + n. For example, the third start pairs CH346_ with CH356_.
            /// </summary>
            public const ushort CH344_ = 344;
            public const ushort CH345_ = 345;
            public const ushort CH346_ = 346;
            public const ushort CH347_ = 347;
            public const ushort CH348_ = 348;
            public const ushort CH349_ = 349;
            public const ushort CH350_ = 350;
            public const ushort CH351_ = 351;
            public const ushort CH352_ = 352;
            public const ushort CH353_ = 353;
            /// <summary>
            /// The minute block begins right after CH353_, the last hour slot.
            /// </summary>
            public const ushort CH354_ = 354;
            public const ushort CH355_ = 355;
            public const ushort CH356_ = 356;
            public const ushort CH357_ = 357;
            public const ushort CH358_ = 358;
            public const ushort CH359_ = 359;
            public const ushort CH360_ = 360;
            public const ushort CH361_ = 361;
            public const ushort CH362_ = 362;
            /// <summary>
            /// CH363_ closes the minute block and pairs with CH353_, so each block holds exactly
            /// ten slots.
            /// </summary>
            public const ushort CH363_ = 363;
        }
    }
}
