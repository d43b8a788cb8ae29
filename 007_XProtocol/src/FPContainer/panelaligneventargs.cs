/*
 * Carries one alignment choice for an event: LEFT, CENTER and RIGHT, then TOP, MIDDLE and BOTTOM,
 * numbered 0 to 5 in that order.
 */
using System;

namespace XProtocol.FPContainer
{
    public class PanelAlignEventArgs : EventArgs
    {
        public enum AlignType
        {
            LEFT = 0,
            CENTER,
            RIGHT,
            TOP,
            MIDDLE,
            BOTTOM
        }

        AlignType align;

        public AlignType Align
        {
            get { return align; }
            set { align = value; }
        }

        public PanelAlignEventArgs(AlignType align)
            : base()
        {
            Align = align;
        }
    }
}
