/*
 * Turns one brine chiller controller's raw data into what the rest of the program shows and
 * stores: change-log text for written settings, alarm lists and running/warning flags from status
 * bytes 64 to 68, a live summary row, and trend statistics. TrendDataLogging adds samples from
 * controller.recent_data into max/min/sum/count slots. SummaryTrendData averages those slots into
 * items keyed by addresses 236, 237, 238, 248, 249, 250 and 266 and then clears them, so logging
 * calls must come before each summary. The same seven addresses, in the same order, drive the
 * trend name list, the index-to-address lookup, the Excel template, the ten-column daily Excel
 * block and the printed log page. Callers reach one shared instance through Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Common;
using XControls;

using XProtocol.ProcessProtocol;
using XProtocol.FPContainer;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    public class PT_SCBrineChillerStepV39 : BaseProcessProtocolData, IProcessProtocolData
    {
			// For Singleton Instance
        private static volatile PT_SCBrineChillerStepV39 _instance = null;
        /// <summary>
        /// Lock object used only while the instance is first created; once _instance is set,
        /// callers skip the lock entirely.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock on every call, and
        /// the inner test under the lock stops two threads that both saw null from each creating an
        /// instance; volatile on _instance makes the finished assignment visible to other threads.
        /// </summary>
        public static PT_SCBrineChillerStepV39 Instance()
        {
            if ( _instance == null )
                lock ( syncRoot )
                    if ( _instance == null )
                        _instance = new PT_SCBrineChillerStepV39();

            return _instance;
        }
				
#region IProcessProtocol_Member
		/// <summary>
		/// Builds the log text for a setting written to the given address. Addresses are grouped by
		/// how their value is shown, and any address not listed here returns an empty string;
		/// controller is not read.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value )
        {
            string str = string.Empty;
            switch ( address )
            {
            case 201:
            case 202:
            case 211:
            case 212:
            case 213:
            case 214:
            case 215:
            case 216:
            case 217:
            case 218:
            case 219:
            case 220:
            case 221:
            case 222:
            case 223:
            case 240:
            case 241:
            case 242:
            case 243:
            case 244:
            case 245:
            case 246:
            case 247:
            case 251:
            case 252:
            case 261:
            case 262:
            case 269:
            case 270:
                // Plain numeric settings: the value uses default double formatting with the unit
                // appended directly, e.g. value 12.5 with unit "℃" gives "<itemName> <changed
                // text> : 12.5℃".
                str = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                break;
            case 205:
            case 206:
            case 253:
            case 254:
            case 256:
                // Zero means switched off, so the resource text for unused replaces the number;
                // any other value prints like the plain numeric group. The test is an exact
                // comparison on the double.
                if ( value == 0 )
                    str = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                else
                    str = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                break;
            case 208:
                // Two-state mode: 0 and any other value choose between two fixed Korean labels
                // written directly rather than through Res2Str.
                if ( value == 0 )
                    str = string.Format( "{0} 변경 : 기본", itemName );
                else
                    str = string.Format( "{0} 변경 : 자동", itemName );
                break;
            case 209:
                // Values 0 through 5 select one of six fixed labels; any other value, including a
                // fraction, matches no branch and leaves the result empty.
                if ( value == 0 )
                    str = string.Format( "{0} 변경 : 미쓰비시", itemName );
                else if ( value == 1 )
                    str = string.Format( "{0} 변경 : 히타치", itemName );
                else if ( value == 2 )
                    str = string.Format( "{0} 변경 : REF", itemName );
                else if ( value == 3 )
                    str = string.Format( "{0} 변경 : 롤텍", itemName );
                else if ( value == 4 )
                    str = string.Format( "{0} 변경 : 푸쉥", itemName );
                else if ( value == 5 )
                    str = string.Format( "{0} 변경 : 한벨", itemName );
                break;
            case 257:
            case 260:
            case 264:
                // On/off flags: 0 shows the unused text and any non-zero value the used text; the
                // number itself is never printed.
                if ( value == 0 )
                    str = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                else
                    str = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "used" ) );
                break;
            case 263:
                // 0 selects the master label, any other value the slave label.
                if ( value == 0 )
                    str = string.Format( "{0} 변경 : 마스터", itemName );
                else
                    str = string.Format( "{0} 변경 : 슬레이브", itemName );
                break;
            }
            return str;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0 to 22, and returns how many were
        /// added, or -1 when items is null. The dictionary is cleared first, so repeated calls
        /// don't accumulate, and since each key is added at most once, Add cannot meet a duplicate.
        /// data must reach at least index 68.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if ( items == null )
                return -1;

            items.Clear();

            // Byte 66: bits 0 to 5 give keys 0 to 5, bit 6 is not tested, and bit 7 gives key 6.
            // For example, data[66] = 0x81 adds keys 0 and 6.
            UInt16 addr = 66;
            #region A_TAB
            if ( ( data[addr] & ( 1 << 0 ) ) > 0 )
                items.Add( 0 , "토출가스이상" );
            if ( ( data[addr] & ( 1 << 1 ) ) > 0 )
                items.Add( 1 , "펌프알람" );
            if ( ( data[addr] & ( 1 << 2 ) ) > 0 )
                items.Add( 2 , "오일누적경보" );
            if ( ( data[addr] & ( 1 << 3 ) ) > 0 )
                items.Add( 3 , "브라인 입구 센서 경보" );
            if ( ( data[addr] & ( 1 << 4 ) ) > 0 )
                items.Add( 4 , "브라인 출구 센서 경보" );
            if ( ( data[addr] & ( 1 << 5 ) ) > 0 )
                items.Add( 5 , "냉수 출구 센서 경보" );
            if ( ( data[addr] & ( 1 << 7 ) ) > 0 )
                items.Add( 6 , "냉수 입구 센서 경보" );

            // Only bit 0 of byte 65 is tested, giving key 7.
            addr = 65;
            if ( ( data[addr] & ( 1 << 0 ) ) > 0 )
                items.Add( 7 , "브라인 출구 과냉 경보" );

            // All eight bits of byte 68 are tested, bit n giving key 8 + n; e.g. 0x09 adds keys 8
            // and 11.
            addr = 68;
            if ( ( data[addr] & ( 1 << 0 ) ) > 0 )
                items.Add( 8 , "고압설정 경보" );
            if ( ( data[addr] & ( 1 << 1 ) ) > 0 )
                items.Add( 9 , "저압설정 경보" );
            if ( ( data[addr] & ( 1 << 2 ) ) > 0 )
                items.Add( 10 , "응축기 경보" );
            if ( ( data[addr] & ( 1 << 3 ) ) > 0 )
                items.Add( 11 , "물흐름 경보" );
            if ( ( data[addr] & ( 1 << 4 ) ) > 0 )
                items.Add( 12 , "콤프과전류 경보" );
            if ( ( data[addr] & ( 1 << 5 ) ) > 0 )
                items.Add( 13 , "차압 경보" );
            if ( ( data[addr] & ( 1 << 6 ) ) > 0 )
                items.Add( 14 , "LP센서 경보" );
            if ( ( data[addr] & ( 1 << 7 ) ) > 0 )
                items.Add( 15 , "HP센서 경보" );

            // Byte 67 bits 1 to 7 give keys 16 to 22 and bit 0 is not tested; key 21 takes its
            // text from Res2Str while the others are fixed Korean strings.
            addr = 67;
            if ( ( data[addr] & ( 1 << 1 ) ) > 0 )
                items.Add( 16 , "제어센서 경보" );
            if ( ( data[addr] & ( 1 << 2 ) ) > 0 )
                items.Add( 17 , "토출센서 경보" );
            if ( ( data[addr] & ( 1 << 3 ) ) > 0 )
                items.Add( 18 , "냉매 경보" );
            if ( ( data[addr] & ( 1 << 4 ) ) > 0 )
                items.Add( 19 , "고압스위치 경보" );
            if ( ( data[addr] & ( 1 << 5 ) ) > 0 )
                items.Add( 20 , "오일레벨 경보" );
            if ( ( data[addr] & ( 1 << 6 ) ) > 0 )
                items.Add( 21 , Res2Str( "alarm_rp" ) );
            if ( ( data[addr] & ( 1 << 7 ) ) > 0 )
                items.Add( 22 , "토출고온 경보" );
            #endregion // A_TAB

            // Number of mapped alarm bits found, 0 when none. CheckControllerIsWarning tests whole
            // bytes, so it can report a warning while this returns 0 if only untested bits are
            // set.
            return items.Count();
        }

		/// <summary>
		/// Running is decided by status byte 64 alone: any non-zero value counts as running.
		/// </summary>
		public bool CheckControllerIsRunning( Common.Controller controller, byte[] data ) {
			if ( data[64] > 0 )
				return true;
			return false;
		}

		public bool CheckControllerIsWarning( Common.Controller controller, byte[] data ) {
			// A warning is any non-zero byte among 65 to 68, the same bytes CheckWarningData
			// decodes, but tested as whole bytes rather than per mapped bit.
			if ( (data[65]) > 0 ||
				 (data[66]) > 0 ||
				 (data[67]) > 0 || 
				 (data[68]) > 0
                 )
				return true;
			return false;
		}

		/// <summary>
		/// Adds one sample to each of seven statistics slots in controller.loggingDataForStatus.
		/// Each slot reads one recent_data entry, scales it, and updates max, min, sum and count;
		/// SummaryTrendData later averages and clears them.
		/// </summary>
		public void TrendDataLogging( Common.Controller controller ) {
			// Slot 0 uses a 0.01 scale, e.g. a raw 127 becomes 1.27; every later slot uses 0.1.
			double dValue = (double)controller.recent_data[36] * 0.01;
			// On the first sample after a clear (count 0) the value seeds max, min and sum
			// directly, so they never compare against values left from an earlier period.
			if ( controller.loggingDataForStatus[0].count == 0 )
			{
				controller.loggingDataForStatus[0].max = dValue;
				controller.loggingDataForStatus[0].min = dValue;
				controller.loggingDataForStatus[0].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[0].max )
					controller.loggingDataForStatus[0].max = dValue;
				if ( dValue < controller.loggingDataForStatus[0].min )
					controller.loggingDataForStatus[0].min = dValue;

				controller.loggingDataForStatus[0].sum += dValue;
			}
			// count rises on every sample, first or not, and later serves as the divisor for the
			// average.
			controller.loggingDataForStatus[0].count++;

			// Slot 1 reads recent_data[37], e.g. raw 185 becomes 18.5, with the same update
			// pattern as slot 0.
			dValue = (double)controller.recent_data[37] * 0.1;
			if ( controller.loggingDataForStatus[1].count == 0 )
			{
				controller.loggingDataForStatus[1].max = dValue;
				controller.loggingDataForStatus[1].min = dValue;
				controller.loggingDataForStatus[1].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[1].max )
					controller.loggingDataForStatus[1].max = dValue;
				if ( dValue < controller.loggingDataForStatus[1].min )
					controller.loggingDataForStatus[1].min = dValue;

				controller.loggingDataForStatus[1].sum += dValue;
			}
			controller.loggingDataForStatus[1].count++;

			// Slot 2 reads recent_data[38] and pairs with trend address 238 in SummaryTrendData.
			dValue = (double)controller.recent_data[38] * 0.1;
			if ( controller.loggingDataForStatus[2].count == 0 )
			{
				controller.loggingDataForStatus[2].max = dValue;
				controller.loggingDataForStatus[2].min = dValue;
				controller.loggingDataForStatus[2].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[2].max )
					controller.loggingDataForStatus[2].max = dValue;
				if ( dValue < controller.loggingDataForStatus[2].min )
					controller.loggingDataForStatus[2].min = dValue;

				controller.loggingDataForStatus[2].sum += dValue;
			}
			controller.loggingDataForStatus[2].count++;

			// Slots 3 to 5 read recent_data[48], [49] and [50] and pair with trend addresses 248,
			// 249 and 250.
			dValue = (double)controller.recent_data[48] * 0.1;
			if ( controller.loggingDataForStatus[3].count == 0 )
			{
				controller.loggingDataForStatus[3].max = dValue;
				controller.loggingDataForStatus[3].min = dValue;
				controller.loggingDataForStatus[3].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[3].max )
					controller.loggingDataForStatus[3].max = dValue;
				if ( dValue < controller.loggingDataForStatus[3].min )
					controller.loggingDataForStatus[3].min = dValue;

				controller.loggingDataForStatus[3].sum += dValue;
			}
			controller.loggingDataForStatus[3].count++;

			dValue = (double)controller.recent_data[49] * 0.1;
			if ( controller.loggingDataForStatus[4].count == 0 )
			{
				controller.loggingDataForStatus[4].max = dValue;
				controller.loggingDataForStatus[4].min = dValue;
				controller.loggingDataForStatus[4].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[4].max )
					controller.loggingDataForStatus[4].max = dValue;
				if ( dValue < controller.loggingDataForStatus[4].min )
					controller.loggingDataForStatus[4].min = dValue;

				controller.loggingDataForStatus[4].sum += dValue;
			}
			controller.loggingDataForStatus[4].count++;

			dValue = (double)controller.recent_data[50] * 0.1;
			if ( controller.loggingDataForStatus[5].count == 0 )
			{
				controller.loggingDataForStatus[5].max = dValue;
				controller.loggingDataForStatus[5].min = dValue;
				controller.loggingDataForStatus[5].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[5].max )
					controller.loggingDataForStatus[5].max = dValue;
				if ( dValue < controller.loggingDataForStatus[5].min )
					controller.loggingDataForStatus[5].min = dValue;

				controller.loggingDataForStatus[5].sum += dValue;
			}
			controller.loggingDataForStatus[5].count++;

			// Slot 6 reads recent_data[66] and pairs with trend address 266.
			dValue = (double)controller.recent_data[66] * 0.1;
			if ( controller.loggingDataForStatus[6].count == 0 )
			{
				controller.loggingDataForStatus[6].max = dValue;
				controller.loggingDataForStatus[6].min = dValue;
				controller.loggingDataForStatus[6].sum = dValue;
			}
			else
			{
				if ( dValue > controller.loggingDataForStatus[6].max )
					controller.loggingDataForStatus[6].max = dValue;
				if ( dValue < controller.loggingDataForStatus[6].min )
					controller.loggingDataForStatus[6].min = dValue;

				controller.loggingDataForStatus[6].sum += dValue;
			}
			controller.loggingDataForStatus[6].count++;
		}

		/// <summary>
		/// Converts the accumulated slots into one TrendLogItems, adding an entry only for a slot
		/// with at least one sample, then empties the buffer and restarts the logging period from
		/// now. Skipping slots with count 0 also keeps the average from dividing by zero.
		/// </summary>
		public Common.TrendLogItems SummaryTrendData( Common.Controller controller )
		{
			double dMax = 0;
			double dMin = 0;
			double dAvg = 0;

			Common.TrendLogItems trendLogItems = new Common.TrendLogItems( controller );
			if ( controller.loggingDataForStatus[0].count > 0 ) 
			{
				dMax = controller.loggingDataForStatus[0].max;
				// Max, min and average are each rounded to one decimal, even for slot 0, whose
				// samples carry two; a max of 1.27 is stored as 1.3.
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[0].min;
				dMin = System.Math.Round( dMin, 1 );
				// The average is sum over count, e.g. samples 1.0, 1.2 and 1.4 give 3.6 / 3 = 1.2.
				dAvg = (double)( controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count );
				dAvg = System.Math.Round( dAvg, 1 );

				// Addresses 236, 237 and 250 also carry a set value taken from recent_data[2], [1]
				// and [51] with the same scale as their samples, flagged true; the other four pass
				// 0 and false.
				trendLogItems.AddTrendItem( 236, dMax, dAvg, dMin,
					(double)controller.recent_data[2] * 0.01, true );
			}

			if ( controller.loggingDataForStatus[1].count > 0 )
			{
				dMax = controller.loggingDataForStatus[1].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[1].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count );
				dAvg = System.Math.Round( dAvg, 1 );

				trendLogItems.AddTrendItem( 237, dMax, dAvg, dMin,
					(double)controller.recent_data[1] * 0.1, true );
			}

			if ( controller.loggingDataForStatus[2].count > 0 )
			{
				dMax = controller.loggingDataForStatus[2].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[2].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count );
				dAvg = System.Math.Round( dAvg, 1 );

				// The discharge gas entry carries no set value.
				trendLogItems.AddTrendItem( 238, dMax, dAvg, dMin, 0, false );
			}

			if ( controller.loggingDataForStatus[3].count > 0 )
			{
				dMax = controller.loggingDataForStatus[3].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[3].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count );
				dAvg = System.Math.Round( dAvg, 1 );
				trendLogItems.AddTrendItem( 248, dMax, dAvg, dMin, 0, false );
			}

			if ( controller.loggingDataForStatus[4].count > 0 )
			{
				dMax = controller.loggingDataForStatus[4].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[4].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count );
				dAvg = System.Math.Round( dAvg, 1 );
				trendLogItems.AddTrendItem( 249, dMax, dAvg, dMin, 0, false );
			}

			if ( controller.loggingDataForStatus[5].count > 0 )
			{
				dMax = controller.loggingDataForStatus[5].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[5].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count );
				dAvg = System.Math.Round( dAvg, 1 );

				trendLogItems.AddTrendItem( 250, dMax, dAvg, dMin,
					(double)controller.recent_data[51] * 0.1, true );
			}

			if ( controller.loggingDataForStatus[6].count > 0 )
			{
				dMax = controller.loggingDataForStatus[6].max;
				dMax = System.Math.Round( dMax, 1 );
				dMin = controller.loggingDataForStatus[6].min;
				dMin = System.Math.Round( dMin, 1 );
				dAvg = (double)( controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count );
				dAvg = System.Math.Round( dAvg, 1 );

				trendLogItems.AddTrendItem( 266, dMax, dAvg, dMin, 0, false );
			}

			// Clearing comes after every slot has been read; the next TrendDataLogging call then
			// reseeds each slot from count 0.
			controller.ClearLoggingBuffer();
			controller.first_data_logging_time = DateTime.Now;
			return trendLogItems;
		}

		/// <summary>
		/// Writes one controller's block onto the daily worksheet starting at column datum: the
		/// layout helper draws headers and borders, then the print helper fills the logged values.
		/// On success datum moves 10 columns right so the next controller's block starts beside
		/// this one; any exception returns false and leaves datum unchanged.
		/// </summary>
		public bool ExcelPrintData( OfficeOpenXml.ExcelWorksheet worksheet,	ref int datum, Common.Controller controller,
			Dictionary<UInt16, Common.LogValue[]> log )
		{
			try
			{
				ExcelBaseLayoutForSCScrewCoolerBrineChillerStepV40Daily( worksheet, datum, controller.Name );
				ExcelPrintDataForSCScrewCoolerBrineChillerStepV40Daily( worksheet, datum, log );

				// 10 matches the columns datum through datum + 9 that both helpers use.
				datum += 10;
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Describes the seven trend series for Excel export in the same order and with the same
		/// addresses as GetTrendDataItems and GetTrendDataItemAddress. LP, HP and the cold water
		/// outlet each get a setting and a measured sub-item on one address, true marking the
		/// setting one; the other four are single series 14 wide.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate( Common.Controller controller )
		{
			string name = controller.Name;
			Common.ExcelDraw.ExcelTrendGroup trendGroup;
			Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[7];

			items[0] = new Common.ExcelDraw.ExcelTrenditems("LP", new Common.ExcelDraw.ExcelTrenditem( Res2Str( "setting" ),
					236, true ),
					new Common.ExcelDraw.ExcelTrenditem( Res2Str( "measure" ), 236, false ) );
			items[1] = new Common.ExcelDraw.ExcelTrenditems("HP", new Common.ExcelDraw.ExcelTrenditem( Res2Str( "setting" ),
					237, true ),
					new Common.ExcelDraw.ExcelTrenditem( Res2Str( "measure" ), 237, false ) );
			items[2] = new Common.ExcelDraw.ExcelTrenditems("토출가스 온도", 238) { horizontalWidth = 14 };
			items[3] = new Common.ExcelDraw.ExcelTrenditems("브라인 입구 온도", 248) { horizontalWidth = 14 };
			items[4] = new Common.ExcelDraw.ExcelTrenditems("브라인 출구 온도", 249) { horizontalWidth = 14 };
            items[5] = new Common.ExcelDraw.ExcelTrenditems("냉수 출구 온도", new Common.ExcelDraw.ExcelTrenditem( Res2Str( "setting" ),
					250, true ),
					new Common.ExcelDraw.ExcelTrenditem( Res2Str( "measure" ), 250, false ) );
			items[6] = new Common.ExcelDraw.ExcelTrenditems("냉수 입구 온도", 266) { horizontalWidth = 14 };

			trendGroup = new Common.ExcelDraw.ExcelTrendGroup( name, items );
			return trendGroup;
		}

		/// <summary>
		/// Draws the header and grid of one ten-column block from column datum. Row 4 holds the
		/// controller name, row 5 the item names, row 6 the setting/measure captions, and rows 7 to
		/// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data area filled by the print helper below.
		/// </summary>
		private void ExcelBaseLayoutForSCScrewCoolerBrineChillerStepV40Daily( OfficeOpenXml.ExcelWorksheet ws,
			int datum, string controllerName )
		{
			if ( ws == null )
				return;

			int COL;
			string address;

			// Last column of the block; for example, datum 2 gives columns 2 to 11.
			COL = datum + 9;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 4, datum, 4, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName );

			// The LP header spans datum and datum + 1, its setting and measured columns.
			COL = datum;
			COL++;

			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, datum, 5, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "LP" );

			int COL2 = 5;
			// Both ++COL run left to right, so with COL at datum + 1 the merge covers datum + 2 to
			// datum + 3 for HP and leaves COL at datum + 3.
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, ++COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "HP" );

			COL2 = 5;
			// A single cell: COL rises once and serves as both corners, giving datum + 4 for
			// discharge gas temperature; the next two headers take datum + 5 and datum + 6.
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "토출가스온도" );

			COL2 = 5;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "B-입구온도" );

			COL2 = 5;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "B-출구온도" );

			COL2 = 5;
			// Two-column merge again, datum + 7 to datum + 8, for the cold water outlet's setting
			// and measured columns.
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, ++COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "냉수출구온도" );

			COL2 = 5;
			// The last header sits at datum + 9, the block's final column.
			address = OfficeOpenXml.ExcelCellBase.GetAddress( COL2, ++COL, 5, COL );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "냉수입구온도" );

			// Row 6 captions follow the same column order: columns inside setting/measure pairs
			// are 6.63 wide and single measured columns are 14.
			COL = datum;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "setting" ) );
			ws.Column( COL ).Width = 6.63;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 6.63;

			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "setting" ) );
			ws.Column( COL ).Width = 6.63;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 6.63;

			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 14;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 14;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 14;

			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "setting" ) );
			ws.Column( COL ).Width = 6.63;

			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 6.63;
	
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, ++COL );
			SetExcelText( ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
				OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
				OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str( "measure" ) );
			ws.Column( COL ).Width = 14;

			// Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across all ten
			// columns.
			COL = datum + 9;
			SetBorderAround( ws, OfficeOpenXml.ExcelCellBase.GetAddress( 4, datum ), OfficeOpenXml.ExcelCellBase.GetAddress( 4, COL ),
				OfficeOpenXml.ExcelCellBase.GetAddress( 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum ),
				OfficeOpenXml.ExcelCellBase.GetAddress( 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL ),
				OfficeOpenXml.Style.ExcelBorderStyle.Thin );

			COL = datum + 9;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, datum, 5, COL );
			ws.Cells[ address ].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			ws.Cells[ address ].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			COL = datum;
			COL += 9;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, datum, 6, COL );
			ws.Cells[ address ].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			// Dotted left borders at datum + 1, datum + 3 and datum + 8 separate the setting
			// column from the measured column inside the LP, HP and cold water outlet pairs.
			COL = datum + 1;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			COL += 2;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			COL += 5;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 6, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;


			// Thin left borders at datum + 2, 4, 5, 6, 7 and 9, starting from row 5, mark the
			// boundaries between the seven item groups.
			COL = datum + 2;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			COL += 2;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			COL++;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			COL++;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			COL++;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
			COL += 2;
			address = OfficeOpenXml.ExcelCellBase.GetAddress( 5, COL, 6 +
				BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, COL );
			ws.Cells[ address ].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

			COL = datum + 9;
			// Dotted lines go under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
			// data row is bounded by the outline's bottom edge, hence the count minus one.
			for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i )
			{
				address = OfficeOpenXml.ExcelCellBase.GetAddress(
					i + 7, datum, i + 7, COL );
				ws.Cells[ address ].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills rows 7 onward of the block, one row per record index i, from each address's
		/// LogValue array in logValues. A missing or null array leaves its columns blank, and
		/// within an array only records with bSet are written. Each array must hold at least
		/// DAILY_REPORT_TOTAL_RECORD_COUNT entries, since the loop indexes up to that count.
		/// </summary>
		private void ExcelPrintDataForSCScrewCoolerBrineChillerStepV40Daily( OfficeOpenXml.ExcelWorksheet ws,
			int datum, Dictionary<UInt16, Common.LogValue[]> logValues )
		{
			if ( ws == null )
				return;

			if ( logValues == null )
				return;

			int COL;
			string address = string.Empty;

			// COL is the measured column; datum itself is the setting column of the current pair.
			COL = datum;
			COL += 1;

			// LP: guide goes to column datum and avg to datum + 1, on row i + 7, so record 0 lands
			// on row 7.
			if ( logValues.ContainsKey( 236 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 236, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].guide );

								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
			// datum is a local copy here; moving it 2 right points at the HP pair without changing
			// ExcelPrintData's own datum.
			datum += 2;

			COL = datum;
			COL += 1;
			if ( logValues.ContainsKey( 237 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 237, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].guide );

								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
			// Measured-only items follow in original datum + 4, + 5 and + 6, each writing only
			// avg.
			COL++;

			if ( logValues.ContainsKey( 238 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 238, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
			COL++;

			if ( logValues.ContainsKey( 248 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 248, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
			COL++;

			if ( logValues.ContainsKey( 249 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 249, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}

			// Jumps from the HP pair start to the cold water outlet pair: guide at original datum
			// + 7 and avg at + 8.
			datum += 5;

			COL = datum;
			COL += 1;

			if ( logValues.ContainsKey( 250 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 250, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].guide );

								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
			// The final column, original datum + 9, holds address 266.
			COL++;

			if ( logValues.ContainsKey( 266 ) )
			{
				Common.LogValue[] values = null;
				if ( logValues.TryGetValue( 266, out values ) )
				{
					if ( values != null )
					{
						for ( int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( values[ i ].bSet )
							{
								address = OfficeOpenXml.ExcelCellBase.GetAddress( i + 7, COL );
								SetExcelText( ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
									OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
									OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[ i ].avg );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills items with the seven trend names and returns 7, or -1 for a null list. A name's
		/// position is the index that GetTrendDataItemAddress maps to its address, so both methods
		/// must keep the same order.
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if ( items == null )
				return -1;

			items.Clear();

			items.Add( "LP" );
			items.Add( "HP" );
			items.Add( "토출가스온도" );
			items.Add( "브라인 입구 온도" );
			items.Add( "브라인 출구 온도" );
			items.Add( "냉수 출구 온도" );
			items.Add( "냉수 입구 온도" );
			return items.Count();
        }

		public UInt16 GetTrendDataItemAddress(int index)
		{

			// UInt16.MaxValue is what any index outside 0 to 6 returns.
			UInt16 addr = UInt16.MaxValue;

			if ( index == 0 )
                addr = 236;
			else if ( index == 1 )
                addr = 237;
            else if ( index == 2 )
                addr = 238;
            else if ( index == 3 )
                addr = 248;
            else if ( index == 4 )
                addr = 249;
            else if ( index == 5 )
                addr = 250;
            else if ( index == 6 )
                addr = 266;

			return addr;
        }

		public int GetPollingDataCount()
        {
			return -1;
		}

		public byte[] GetPollingData(byte id, int index) {
			return null;
        }

		public bool CheckRecvData( Common.Controller controller, byte[] packet, int length )
        {
			return false;
		}

		/// <summary>
		/// 500 equals the column widths PrintLogData draws: 100 + 100 + 50 + 50 + 50 + 100 + 50.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 500;
		}

		/// <summary>
		/// Draws one controller's section of the log page: a 30-high title at y 70, a 20-high item
		/// row, a 20-high setting/measure row, then the data columns starting at y 120.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset,
			int PageNo)
		{
			int yOffset = 70;

			int pageWidth = GetPrintPageWidth();

			DrawTextWithRect( controller.Name, g, mControllerNameFont, leftOffset, yOffset, pageWidth,
				30, mSFAlignmentCenter );
			yOffset += 30;

			DrawTextWithRect( "LP", g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter );
			DrawTextWithRect( "HP", g, mNormalFont, leftOffset+100, yOffset, 100, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "discharge_temper" ), g, mNormalFont, leftOffset+200, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( "브라인 입구", g, mNormalFont, leftOffset+250, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( "브라인 출구", g, mNormalFont, leftOffset+300, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( "냉수 출구온도", g, mNormalFont, leftOffset+350, yOffset, 100, 20, mSFAlignmentCenter );
			DrawTextWithRect( "냉수 입구온도", g, mNormalFont, leftOffset+450, yOffset, 50, 20, mSFAlignmentCenter );
			yOffset += 20;

			DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 250, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 300, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset + 350, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 400, yOffset, 50, 20, mSFAlignmentCenter );
			DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 450, yOffset, 50, 20, mSFAlignmentCenter );
			yOffset += 20;

			int top = yOffset;
			// true marks the two-column items (setting and measure, 100 wide) and false the single
			// measured ones (50 wide); leftOffset advances by that width after each item, matching
			// the header positions above.
			PrintLogDataItem( g, 236, logValues, leftOffset, yOffset, true, PageNo );
			leftOffset += 100;
			PrintLogDataItem( g, 237, logValues, leftOffset, yOffset, true, PageNo );
			leftOffset += 100;
			PrintLogDataItem( g, 238, logValues, leftOffset, yOffset,
				false, PageNo );
			leftOffset += 50;
			PrintLogDataItem( g, 248, logValues, leftOffset, yOffset, false, PageNo );
			leftOffset += 50;
			PrintLogDataItem( g, 249, logValues, leftOffset, yOffset, false, PageNo );
			leftOffset += 50;
			PrintLogDataItem( g, 250, logValues, leftOffset, yOffset, true, PageNo );
			leftOffset += 100;
			PrintLogDataItem( g, 266, logValues, leftOffset, yOffset, false,
				PageNo );
		}
			
		/// <summary>
		/// Builds this controller's detail view and initializes its UI before returning it.
		/// </summary>
		public BaseDetailView GetDetailView( Common.Controller controller ) {
			BaseDetailView detailView = new DV_SCBrineChillerStepV39( controller, controller.Name );
			detailView.InitializeUI();
			return detailView;
		}

		/// <summary>
		/// Four label/placeholder pairs for the summary row; the placeholder formats match the
		/// strings UpdateUIForControllerItem writes into Value1Current to Value4Current.
		/// </summary>
		public ControllerItem GetControllerItem( Common.Controller controller ) {
			return new ControllerItem( controller.ConverterID, controller.ID, controller.Name,
				"LP",					"-0.00Bar",
				"HP",					"-0.0Bar",
				"B-입구",				"-0.0℃",
				"B-출구",				"-0.0℃",
				4, false, false, false );
		}

		public void NoReplyForControllerItem( ControllerItem item, Common.Controller controller ) {
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Decodes four signed 16-bit readings stored high byte first in the packet. Each pair is
		/// copied low byte first into b so that BitConverter.ToInt16 yields the value on a
		/// little-endian host: packet[75] = 0x01 and packet[76] = 0x2C give 300, shown as 3.00bar,
		/// and 0xFF 0x9C give -100, shown as -1.00bar.
		/// </summary>
		public void UpdateUIForControllerItem( ControllerItem item, Common.Controller controller, byte[] packet ) {
			byte[] b = new byte[2];
			b[0] = packet[76];
			b[1] = packet[75];
			Int16 value = BitConverter.ToInt16( b, 0 );
			item.Value1Current = string.Format( "{0:F2}bar", (double)( value * 0.01 ) );

			// HP comes from packet[77] and [78] at a 0.1 scale with one decimal, e.g. 185 is shown
			// as 18.5bar.
			b[0] = packet[78];
			b[1] = packet[77];
			value = BitConverter.ToInt16( b, 0 );
			item.Value2Current = string.Format( "{0:F1}bar", (double)( value * 0.1 ) );

			// Brine inlet and outlet temperatures come from packet[99..100] and [101..102] at a
			// 0.1 scale, e.g. -52 is shown as -5.2℃.
			b[0] = packet[100];
			b[1] = packet[99];
			value = BitConverter.ToInt16( b, 0 );
			item.Value3Current = string.Format( "{0:F1}℃", (double)( value * 0.1 ) );

			b[0] = packet[102];
			b[1] = packet[101];
			value = BitConverter.ToInt16( b, 0 );
			item.Value4Current = string.Format( "{0:F1}℃", (double)( value * 0.1 ) );

			// Running and warning come from the controller's stored flags, not from this packet;
			// receiving a packet marks the item connected.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
		}

		/// <summary>
		/// Floor plan updates are handed to a shared panel updater instance along with the raw
		/// packet.
		/// </summary>
		public void UpdateFloorPlanPanel( FloorPlanPanel panel, Common.Controller controller, byte[] packet ) {
			FPPProcess.FPP_SCDDC470BRINECHILLERV40001.Instance.UpdateFPP( panel, controller, packet );
		}

		/// <summary>
		/// Sends the run/stop change through the shared XProtocolManager with address 230, the
		/// value 1 and bRun, passing the Run and Stop texts along with it.
		/// </summary>
		public void RunControl( Common.Controller controller, bool bRun ) {
			XProtocol.XProtocolManager.Instance().ChangeBit( controller, Res2Str( "run_handling" ),
				230, 1, bRun, "Run", "Stop" );
		}

		public void SetClock( Common.Controller controller ) {
		}
#endregion // IProcessProtocol_Member
	}
}
