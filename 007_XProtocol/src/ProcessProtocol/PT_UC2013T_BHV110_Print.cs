/*
 * Draws one controller's block on a printed log page. The block is a 400-unit-wide area holding
 * the controller name, a row of item titles and a row of setting and measure captions, followed by
 * value columns that PrintLogDataItem draws for each of the five addresses.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Common;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Layout starts at y = 70: the name row is 30 high and the title and caption rows are 20
        /// each, so value rows start at y = 140. Title widths of 100, 100, 100, 50 and 50 add up to
        /// the 400 returned by GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int bottomOffset = 70;

            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, bottomOffset, pageWidth, 30, mSFAlignmentCenter);
            bottomOffset += 30;

            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset, bottomOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("실내습도", g, mNormalFont, leftOffset + 100, bottomOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인온도", g, mNormalFont, leftOffset + 200, bottomOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 300, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 350, bottomOffset, 50, 20, mSFAlignmentCenter);

            bottomOffset += 20;

            // Each two-column item gets a setting caption and a measure caption 50 units wide,
            // while the last two items get only a measure caption.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, bottomOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, bottomOffset, 50, 20, mSFAlignmentCenter);

            bottomOffset += 20;

            int bottomOffsetTemp = bottomOffset;

            // 실내온도
            bool bTwoCol = true;
            // bTwoCol tells PrintLogDataItem whether the item has setting and measure columns or
            // only a measure column. leftOffset then advances by 100 or 50 to stay aligned with
            // the header widths above, and all five items start from the same y.
            PrintLogDataItem(g, 250, logValues, leftOffset, bottomOffset, bTwoCol, PageNo);
            leftOffset += (bTwoCol ? 100 : 50);

            // 실내습도
            bTwoCol = true;
            PrintLogDataItem(g, 251, logValues, leftOffset, bottomOffset, bTwoCol, PageNo);
            leftOffset += (bTwoCol ? 100 : 50);

            // 브라인 온도
            bTwoCol = true;
            PrintLogDataItem(g, 252, logValues, leftOffset, bottomOffset, bTwoCol, PageNo);
            leftOffset += (bTwoCol ? 100 : 50);

            // 품온 온도
            bTwoCol = false;
            PrintLogDataItem(g, 257, logValues, leftOffset, bottomOffset, bTwoCol, PageNo);
            leftOffset += (bTwoCol ? 100 : 50);

            // 토출 온도
            bTwoCol = false;
            PrintLogDataItem(g, 258, logValues, leftOffset, bottomOffset, bTwoCol, PageNo);
        }
    }
}
