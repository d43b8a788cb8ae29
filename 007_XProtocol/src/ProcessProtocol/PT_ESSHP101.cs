/*
 * Implements the protocol handling for one kind of controller unit. It builds two polling
 * requests, reassembles their two replies into the controller's buffer, and reads register words
 * as run, warning and defrost flags and as readings scaled by 0.1. Thirteen trend addresses
 * (213–218, 229–232, 238–240), always in the same order, link several parts: TrendDataLogging's
 * slots, SummaryTrendData's output, the Excel header and data columns, the printed columns, and
 * the trend name and address lists. A change to one of these lists must be made in all of them.
 * TrendDataLogging collects samples into controller.loggingDataForStatus, and SummaryTrendData
 * turns them into max/avg/min and empties the buffer. Setting changes are turned into readable
 * messages per register address, and Instance() hands out one shared object.
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls; 
    using OfficeOpenXml;

    using Common;
    using Util;
    using Common.ExcelDraw;
    using System.Drawing.Drawing2D;

    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess; 
    

    using XControls;

    /// <summary>
    /// EAE-SHP-101(10HP+10HP+10HP, Single Outdoor Unit),2016.02.16   
    /// </summary>
    internal class PT_ESSHP101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance, created on first use. It is volatile so that a thread
        /// reading it outside the lock sees either null or a fully built object.
        /// </summary>
        private static volatile PT_ESSHP101 _instance                       = null;
        /// <summary>
        /// Lock object used only while the instance is first created, so two threads racing on
        /// first use cannot each build one.
        /// </summary>
        private static object syncRoot                                      = new object(); 
        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists, and the inner test stops a second thread from building another instance after it
        /// waits on the lock.
        /// </summary>
        public static PT_ESSHP101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Re-checked inside the lock, because another thread may have created the
                    // instance between the outer test and taking the lock.
                    if (_instance == null)
                        _instance = new PT_ESSHP101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 상태변경 제어문자열 리턴
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address matches no case below, or when a listed enumerated
            // setting gets a value outside its known codes. Callers get an empty string rather
            // than null in those cases.
            string retValue = string.Empty;
 
            // Cases are grouped by how the new value is shown: enumerated text, a plain number
            // with unit, a number where zero means unused, or a number where a fixed negative
            // sentinel means unused.
            switch (address)
            {
                case 302:		//Mode	
                    // Mode is an enumeration: 0, 1 and 2 map to the "cooling", "heating" and
                    // "cooling_heating" text keys. Any other value, for example 3, matches no
                    // branch and leaves the result empty.
                    if (value == 0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if(value == 1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_heating"));
                    // Without this break, mode 302 would fall into the numeric group below and
                    // overwrite the text with the raw number.
                    break;
                // Every address stacked from here to 434 shares one branch. The value is printed
                // as-is with the unit appended and no space between them. For example, itemName
                // "Cooling Set", value 7.5 and unit "℃" give "Cooling Set <changed text> : 7.5℃".
                case 303:		//Cooling Set	
                case 304:		//Heating Set
                
                // The address list skips 305 here. An address missing from every case produces an
                // empty message, so a new setting needs its own case line.
                case 310:		//DRH On Diff
                case 311:		//DRH Off Diff	
                case 312:		//Fan 1 $x5B50;$xC804;$xAE30;$xB3D9;$xC791;$xB3D9;$xC628;$xB3C4;
                case 313:		//Fan 2 $x5B50;$xC804;$xAE30;$xB3D9;$xC791;$xB3D9;$xC628;$xB3C4;
                case 316:		//MC-8NT AI2	
                case 318:		//MC-8NT AI4	
                case 320:		//MC-8NT AI6	
                case 323:		//OA $x52A0;$xC00C;$xC628;$xB3C4;$xCE58;
                case 327:		//MC-8NT AI3	
                case 328:		//MC-8NT AI5	
                case 329:		//MC-8NT AI7	
                case 331:		//Target Superheat	
                case 332:		//Minimum Superheat	
                case 333:		//First Expansion Valve OD Step	
                case 335:		//EEV1 Delta T Control Target	
                case 336:		//EEV Force Open Step	
                case 337:		//EEV Force Open Time(sec)	
                case 338:		//EEV Start OD Step	
                case 339:		//EEV Low Limit	
                case 340:		//Min OD Step	
                case 343:		//HP Alarm Temper	
                case 344:		//HP Pressure Differential	
                case 345:		//LP Alarm Pressure in PSI	
                case 346:		//Alarm Delay Time	
                case 347:		//Second Compressor On Delay Time	
                case 348:		//Alarm Diff Temper	
                case 349:		//$xC5B4;$xD3A8;$xC2DC;$x0020;$xC708;$xB3C4;$xC7A5;$xC2DC;$x0020;$xC124;$xC815;$xC628;$xB3D9;$d;$xC628;$xB3C4;	(Outlet WaterOn Temp)
                case 350:		//$xC5B4;$xD3A8;$xC2DC;$x0020;$xC624;$xD504;$xB3C4;$xC7A5;$xC2DC;$x0020;$xC124;$xC815;$xC628;$xB3D9;$d;$xC628;$xB3C4;	(Outlet WaterOff Temp)
                case 394:		//AI8 Diff $xC628;$xB3C4;
                case 395:		//AI8 Delay $xC2DC;$xAC04; (sec)
                case 396:		//$xD56D $xC0C1;$xC2DC;$xAC04; ;(fan run time(sec))
                case 400:		//MISO $xC6B4;$xC804;$xB300; $xC124;$xC815;$xC628;$xB3C4;
                case 401:		//$xC7A5;$xBE44;$xD2B8; $xAC00;$xC554; $xB300; $xC124;$xC815;$xC628;$xB3C4;
                case 405:		//(OH121)MISO Pulse $xC6B4;$xC804;$xB300; $xC124;$xC815;$xC628;$xB3C4;	
                case 406:		//(OH121)MISO Pulse $xC7A5;$xBE44;$xD2B8; $xAC00;$xC554; $xB300; $xC124;$xC815;$xC628;$xB3C4;	
                case 407:		//(OH121)MISO Pulse $xD56D;$xC0C1;$xC2DC;$xAC04; (sec)	
                case 411:		//(MISO84A)MISO Pulse $xC6B4;$xC804;$xB300; $xC124;$xC815;$xC628;$xB3C4;	
                case 412:		//(MISO84A)MISO Pulse $xC7A5;$xBE44;$xD2B8; $xAC00;$xC554; $xB300; $xC124;$xC815;$xC628;$xB3C4;	
                case 416:		//Fan Modulation OA $xC6B4;$xC804;$xC628;$xB3C4;
                case 417:		//Fan Modulation HP1 $xC6B4;$xC804;$xC555;
                case 418:		//Fan Modulation LP1 $xC6B4;$xC804;$xC555;
                case 422:		//?Fan Low Ref In ($x5172;$xC2E0;$xC628;$xB3C4;)
                case 423:		//?Fan Low Ref Out ($x5172;$xC2E0;$xC628;$xB3C4;)
                case 427:		//$xDE74;$xD37C;$xC2DC;$x0020;$xC2DC;$xC791;$xC628;$xB3D9;$xC758; $xC124;$xC815;$xC628;$xB3C4;
                case 428:		//$xCD5C;$xB300;$x0020;$xB0B4;$xD310;$xB3D9; $xC124;$xC815;$xC628;$xB3C4;
                case 429:		//$xC720;$xB7C9; $xC138;$xC11C;$xC11C; $xC124;$xC815;$xC628;$xB3D9; $xC2DC;$xAC04; ($xCD08;)
                case 433:		//$xCD08;$xACFC; $xBC0F; $xB4DC;$xB7EC;$xB9B0;
                case 434:		//$xB4DC;$xB7EC;$xB9B0; $xC720;$xC9C0; $xC2DC;$xAC04; ($xC2DC;$xC791;$xC2DC;$xC810;=0)
                    // The double is formatted with default ToString rules, so 7 prints as "7" and
                    // 7.25 as "7.25". No rounding or fixed decimals are applied.
                    retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For every address stacked down to 432, a value of exactly 0 is shown as the
                // "unused" text instead of a number.
                case 306:		//Cooling P	
                case 307:		//Cooling I	
                case 308:		//Heating P	
                case 309:		//Heating I	
                case 315:		//MC-8NT AI1	
                case 317:		//MC-8NT AI3	
                case 319:		//MC-8NT AI5	
                case 321:		//MC-8NT AI7	
                case 322:		//OA $xC628;$xB3C4;$x0020;$xC0AC;$xC6A9;	from cloud
                case 324:		//MC-8NT AI1	

                case 353:		//Compressor1 $xB3D9;$xC791;$xC2DC;$xAC04;	(min)
                case 354:		//Compressor2 $xB3D9;$xC791;$xC2DC;$xAC04;	(min)
                case 355:		//DEF Start OD Temp	
                case 356:		//Service Check HP Pressure Differential	
                case 357:		//Alarm Delay Time	
                case 358:		//PO Temper	
                case 359:		//$xD1B5;$xACFC;$xC784;$x0020;$xC5ED;$xC5B4;$xB0B4;$xAE30;$xC704;$xD574;$xC11C;$xB294;$xC77C;$xB9C9;$xC5ED;$xC740;$xC77C;$xB9C9; (Set `Yes` check P/Out)
                case 360:		//PO Voltage	
                case 361:		//PO Current Unload	
                case 364:		//$xADF8;$xB9AC;&$xC628;$xB3C4;&$xBCF4;$xC815; (MAsterInLet)
                case 371:		//EEV2 Delta T Control Target	
                case 372:		//Use EEV2	
                case 373:		//EEV Unit	
                case 374:		//EEV Force Open Step	
                case 375:		//EEV Start OD Step	
                case 376:		//EEV Low Limit	
                case 377:		//Second Expansion Valve OD Step	
                case 378:		//EEV2 Delta T Control Setpoint	
                case 391:		//$xCD08;$xACFC;$xACC4;$xC0B0; (superheat degree calc)
                case 392:		//$xD589;$xBC95;$xBE44;$xB85C;&$xC18C;$xC694;$xADF8;$xB9AC;&$xC628;$xB3C4;$xBCF4;$xC815; (MAstering InLet Calc)
                case 393:		//AI2-AI7 $xC2A4;$xBE0C; $xC788;$xC74C;
                case 397:		//HP $xAC12;	
                case 398:		//LP $xAC12;	
                case 399:		//Indoor $xC628;$xB3C4;	
                case 402:		//(OH121)MISO Pulse $xC6B4;$xC804;$xC555;	
                case 403:		//(OH121)MISO Pulse $xC7A5;$xBE44;$xD2B8; $xAC00;$xC554;$xC555;	
                case 404:		//(OH121)MISO Pulse $x0031;$xB2E8;$xACC4; (P)	
                case 408:		//(MISO84A)MISO Pulse $xC6B4;$xC804;$xC555;	
                case 409:		//(MISO84A)MISO Pulse $xC7A5;$xBE44;$xD2B8; $xAC00;$xC554; $xC555;	
                case 410:		//(MISO84A)MISO Pulse $x0033;$xB2E8;$xACC4; (P)	
                case 413:		//Fan Modulation HP1 $xC6B4;$xC804;$xC555;	
                case 414:		//Fan Modulation LP1 $xC6B4;$xC804;$xC555;	
                case 415:		//Fan Modulation $x0020;$xD3EC;$xD654;$xD658 (P)	
                case 419:		//Fan Low Ref HP Set($x43B0;$xC2E0;$xC555;)	
                case 420:		//Fan Low Ref LP Set($x43B0;$xC2E0;$xC555;)	
                case 421:		//Fan Low Ref $xD3EC;$xD654;$xD658; (P)	
                case 424:		//$xC131;$xAE30;$xB3D9;$xC791;$xC2DC;$xAC04; ($xCD08;)	
                case 425:		//$xC131;$xC791;$xC2DC;$x0020;$xC5F0;$xADF0;$xBE44;$xC728; ($xCD08;)	
                case 426:		//$x0050;$x0049;$xB514;$xC81C;$xC5B4; $xC77C;&$xD30C;$xD2B8;$xC640;&$xC628;$xB3C4;$xCC28; &$xBE44;$xB840;
                case 430:		//$xAD6C;$xAC04;$x0020;$xBC0F;$x0020;$xC131; $xB300;Step	
                case 431:		//$xC131;$xACC4; &$xB3C4;$xB2EC; $xBE44;$xC728; ($xCD08;)	

                case 432:		//$xC131;$xACC4; &$xB3C4;$xB2EC; $xC811;$xADFC;&$xC2DC;$xAC04; ($xCD08;)	
                    // Exact comparison with 0. A value such as 0.0 from a scaled register still
                    // matches, but any non-zero reading, however small, is printed as a number.
                    if (value == 0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Enumerated setting: 0 maps to "unused", 1 to "always2" and 2 to "run". Other
                // values leave the message empty.
                case 314:		//Cooling $xACE0;$xC815;$xC138;$xC11C;$xC11C; $xC124;$xC815;	
                    if (value == 0)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;

                // For these three addresses, the sentinel -1.1 means unused rather than zero, so 0
                // here is printed as a real value "0" plus the unit.
                case 325:		//LP Sensor OffSet($x0030;$xB3C4;=$x0020;$xC7A0;$xC6A9;)
                case 326:		//HP Sensor OffSet($x0030;$xB3C4;=$x0020;$xC7A0;$xC6A9;)
                case 330:		//Defrost Damper $xC2DC;$xAC04;	
                    // Exact double equality. The caller has to pass the same double literal -1.1
                    // for this branch to be taken; a value computed to -1.1000000001 would be
                    // printed as a number.
                    if (value == -1.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Address 438 uses its own sentinel, -50.1, to mean unused. Zero and every other
                // value are printed with the unit.
                case 438:		//OA $xD1B5;$xADF8;$xB4DC; $xC138;$xC11C;$xC11C; PID P$xAC12; MOD
                    if (value == -50.1)
                        retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            // Returns whatever the matching case built, or the empty string from the start.
            return retValue;
        }

        /// <summary>
        /// 경고 데긱
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary yields -1, which callers can tell apart from a count of 0 meaning
            // no warnings. A null data array is not checked and would throw.
            if(items == null)
                return -1;

            // Cleared so that the result reflects only the bits set in this packet. It also keeps
            // the Add calls below from meeting keys left over from an earlier call, since Add
            // throws on a duplicate key.
            items.Clear(); 
 
            // Each warning register occupies two bytes in the buffer. Keys 0–7 come from the byte
            // at startAddress+1 and keys 8–15 from the byte at startAddress, so when the word is
            // stored high byte first, each key equals the bit number within the word. Example:
            // bytes 0x01 at startAddress and 0x82 at startAddress+1 add keys 1 and 7 (pump is bit
            // 0, so not set) and key 8.
            int startAddress                        = CalAddress.mGetConverterAddressPos(298);
             
            if ((data[startAddress + 1] & 0x01) > 0)		items.Add(0, Res2Str("pump"));
            if ((data[startAddress + 1] & 0x02) > 0)		items.Add(1, Res2Str("fan1"));
            if ((data[startAddress + 1] & 0x04) > 0)		items.Add(2, Res2Str("fan2"));
            if ((data[startAddress + 1] & 0x08) > 0)		items.Add(3, Res2Str("comp"));	
            // Some entries use a fixed label instead of a Res2Str key, so their text is not looked
            // up like the others.
            if ((data[startAddress + 1] & 0x10) > 0)		items.Add(4, "WFS1");	//$xC5D0;$xC5B4;$xD3A8;$xC2DC;$xD50C;$xB85C;$xC6CC;
            if ((data[startAddress + 1] & 0x20) > 0)		items.Add(5, "WFS2");	//$xC5D0;$xC5B4;$xD3A8;$xC2DC;$xD50C;$xB85C;$xC6CC;
            if ((data[startAddress + 1] & 0x40) > 0)		items.Add(6, "NPR");	//$xACE0;$xC555;$xBC29;$xC9C0;;$xC528;
            if ((data[startAddress + 1] & 0x80) > 0)		items.Add(7, Res2Str("water_outlet_low_temp"));		//$xC5D0;$xC5B4;$xD3A8;$xC2DC;$xC800;$xC628;
            if ((data[startAddress] & 0x01) > 0)		items.Add(8, Res2Str("water_outlet_high_temp"));		//$xC5D0;$xC5B4;$xD3A8;$xC2DC;$xACE0;$xC628;
            if ((data[startAddress] & 0x02) > 0)		items.Add(9, Res2Str("water_inlet_low_temp"));		//$xC724;$xD504;$xB3C4;$xC2DC;$xC800;$xC628;
            if ((data[startAddress] & 0x04) > 0)		items.Add(10, Res2Str("water_inlet_high_temp")); //$xC724;$xD504;$xB3C4;$xC2DC;$xACE0;$xC628;
            if ((data[startAddress] & 0x08) > 0)		items.Add(11, Res2Str("defrost_unstable"));	//$xC785;$xBC29;$xC9C0;&$xB545;$xB514;$xC81C;$xC5B4;
            if ((data[startAddress] & 0x10) > 0)		items.Add(12, Res2Str("lp_unstable"));		//LP&$xB545;$xB514;$xC81C;$xC5B4;
            if ((data[startAddress] & 0x20) > 0)		items.Add(13, Res2Str("oa_inhale_temp_diff"));		//OA $xD759;$xC785;$xC628;$xB3C4;$xCC28;
            if ((data[startAddress] & 0x40) > 0)		items.Add(14, Res2Str("discharge_temper"));		//$xD1A0;$xCD9C;$xC628;$xB3C4;
            if ((data[startAddress] & 0x80) > 0)		items.Add(15, Res2Str("hp"));	

            // Register 299 contributes only its low four bits, as keys 16–19. Bits 4–15 of this
            // word are ignored, so setting them adds nothing to the dictionary.
            startAddress                            = CalAddress.mGetConverterAddressPos(299);

            if ((data[startAddress + 1] & 0x01) > 0)		items.Add(16, Res2Str("lp"));		
            if ((data[startAddress + 1] & 0x02) > 0)		items.Add(17, Res2Str("emergency_hp"));	//$xBE44;$xC0C1;HP$x002F;$xC5F0;$xB3D9;HP$x0020;$xBE0C;&$xC740;(Cut Off)
            if ((data[startAddress + 1] & 0x04) > 0)		items.Add(18, Res2Str("freeze"));	//$xD1B5;$xD569;
            if ((data[startAddress + 1] & 0x08) > 0)		items.Add(19, "OCS");	//$xC2A4;$xC548;$xACAC;$xB4A4;$xBC29;$xC9C0; $xC791;$xB3D9;


            // Register 300 uses all sixteen bits, keys 20–35. Its low byte holds sensor names such
            // as Coil In and Comp Out, and its high byte holds water, plate and port inputs.
            startAddress                            = CalAddress.mGetConverterAddressPos(300);

            if ((data[startAddress + 1] & 0x01) > 0)		items.Add(20, Res2Str("oa_temper"));	
            if ((data[startAddress + 1] & 0x02) > 0)		items.Add(21, "Coil In");	
            if ((data[startAddress + 1] & 0x04) > 0)		items.Add(22, "Coil Out");	
            if ((data[startAddress + 1] & 0x08) > 0)		items.Add(23, "Comp In");	
            if ((data[startAddress + 1] & 0x10) > 0)		items.Add(24, "Comp Out");	
            if ((data[startAddress + 1] & 0x20) > 0)		items.Add(25, "DRH");	
            if ((data[startAddress + 1] & 0x40) > 0)		items.Add(26, "AI7");	
            if ((data[startAddress + 1] & 0x80) > 0)		items.Add(27, "AI8");	
            if ((data[startAddress] & 0x01) > 0)		items.Add(28, Res2Str("water_inlet"));
            if ((data[startAddress] & 0x02) > 0)		items.Add(29, Res2Str("water_outlet"));
            if ((data[startAddress] & 0x04) > 0)		items.Add(30, "PHE In");	
            if ((data[startAddress] & 0x08) > 0)		items.Add(31, "PHE Out");	
            if ((data[startAddress] & 0x10) > 0)		items.Add(32, "MC-8NT PORT5");	
            if ((data[startAddress] & 0x20) > 0)		items.Add(33, "MC-8NT PORT6");	
            if ((data[startAddress] & 0x40) > 0)		items.Add(34, "MC-8NT PORT7");	
            if ((data[startAddress] & 0x80) > 0)		items.Add(35, "MC-8NT PORT8");	

            // Register 301 uses its low four bits, keys 36–39, for sensor and communication
            // faults. Its other bits are ignored.
            startAddress                            = CalAddress.mGetConverterAddressPos(301);

            if ((data[startAddress + 1] & 0x01) > 0)		items.Add(36, Res2Str("hp_sensor"));
            if ((data[startAddress + 1] & 0x02) > 0)		items.Add(37, Res2Str("lp_sensor"));
            if ((data[startAddress + 1] & 0x04) > 0)		items.Add(38, Res2Str("pressure_sensor_comm"));	
            if ((data[startAddress + 1] & 0x08) > 0)		items.Add(39, Res2Str("mc8nt_comm"));	


            // Keys run 0 to 39 with no repeats, so the count is between 0 and 40 and equals the
            // number of set bits that have a meaning.
            return items.Count();		
        }
     
        /// <summary>
        /// 운전or 정지 체크
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The running flag is bit 0 of the low-order byte (startAddress+1) of register 297.
            // The same register's bit 4 is read as defrosting in UpdateUIForControllerItem.
            int startAddress                        = CalAddress.mGetConverterAddressPos(297);
            if ((data[startAddress + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 경고 체크
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Returns true when any of the eight bytes starting at register 298's position is
            // non-zero. Unlike CheckWarningData, it does not look at which bits are set, so any
            // set bit in that span counts, including bits that CheckWarningData does not map to a
            // message.
            int startAddress                        = CalAddress.mGetConverterAddressPos(298);
            if (data[startAddress + 0] > 0 || data[startAddress + 1] > 0 || data[startAddress + 2] > 0 || data[startAddress + 3] > 0 ||
                data[startAddress + 4] > 0 || data[startAddress + 5] > 0 || data[startAddress + 6] > 0 || data[startAddress + 7] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 로깅데이터기록
        /// loggingDataForStatus[10] = { max, min, sum, count }
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Samples go into loggingDataForStatus slots 0–12 in the same order that
            // SummaryTrendData reads them and tags them with trend addresses 213–218, 229–232 and
            // 238–240. Reordering one method without the other mislabels the logged data.
            double item                             = 0;
            int index                               = 0;

            // Each recent_data index is the trend address minus 200: 13 pairs with 213 and 38 with
            // 238. The gate bits in element 134 decide whether the matching slot is sampled; a
            // clear bit empties the slot, so SummaryTrendData skips it for this interval.
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // Raw values are in tenths: a stored 235 is logged as 23.5. Unlike slots 10–12,
                // these six are not passed through Math.Round, so the 0.1 multiplication can leave
                // small binary fractions in the sum.
                item                                = (controller.recent_data[13]) * 0.1;
                // AddValue is expected to update the slot's max, min, sum and count, which
                // SummaryTrendData later reads; its second argument is passed as true for every
                // slot.
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                item                                = (controller.recent_data[14]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                item                                = (controller.recent_data[15]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                item                                = (controller.recent_data[16]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                item                                = (controller.recent_data[17]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();

            index++;
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                item                                = (controller.recent_data[18]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();


            index++;
            // Slots 6–9 are gated by element 235 bits 0–3 instead of element 134. The same gate is
            // read as register 435 in UpdateUIForControllerItem to show values 1 and 2.
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                item                                = (controller.recent_data[29]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();


            index++;
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                item                                = (controller.recent_data[30]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();


            index++;
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                item                                = (controller.recent_data[31]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();


            index++;
            if ((controller.recent_data[235] & 0x08) > 0)
            {
                item                                = (controller.recent_data[32]) * 0.1;
                controller.loggingDataForStatus[index].AddValue(item, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();


            index++;
            // Slots 10–12 have no gate bit: they are sampled on every call and never cleared here.
            // Each is rounded to one decimal, so raw 123 becomes 12.3.
            item                                    = Math.Round((controller.recent_data[38]) * 0.1, 1);	
            controller.loggingDataForStatus[index].AddValue(item, true);

            index++;
            item                                    = Math.Round((controller.recent_data[39]) * 0.1, 1);	
            controller.loggingDataForStatus[index].AddValue(item, true);

            index++;
            item                                    = Math.Round((controller.recent_data[40]) * 0.1, 1);	
            controller.loggingDataForStatus[index].AddValue(item, true);
        }

        /// <summary>
        /// 로깅데이터생성
        /// loggingDataForStatus[10] = { max, min, sum, count }
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // The three accumulators are reused for every slot; each one is overwritten before it
            // is used, so nothing leaks from one slot to the next.
            double dMax                             = 0;
            double dMin                             = 0;
            double dAvg                             = 0; 
            // Starts empty; an item is added only for slots holding at least one sample, so the
            // result can hold anywhere from 0 to 13 items.
            TrendLogItems items                     = new TrendLogItems(controller);

            int index                               = 0;
            // The count check skips slots that were cleared or never sampled, which also avoids
            // dividing the sum by zero below.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                // Average is the sum divided by the count, rounded to one decimal. For example,
                // samples 23.4, 23.5 and 23.6 give sum 70.5 and count 3, so the average is 23.5.
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                // AddTrendItem takes the address, then max, then average, then min; keep this
                // order when adding or changing items.
                items.AddTrendItem(213, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(214, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(215, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(216, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(217, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(218, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                // After the six gated slots for 213–218, the address jumps to 229 for slot 6,
                // matching recent_data index 29 in TrendDataLogging.
                items.AddTrendItem(229, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(230, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(231, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(232, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                // Slots 10–12 map to 238–240, the three ungated readings that TrendDataLogging
                // samples on every call.
                items.AddTrendItem(238, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(239, dMax, dAvg, dMin);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax                                = controller.loggingDataForStatus[index].max;
                dMax                                = Math.Round(dMax, 1);
                dMin                                = controller.loggingDataForStatus[index].min;
                dMin                                = Math.Round(dMin, 1);
                dAvg                                = ((double)controller.loggingDataForStatus[index].sum) / controller.loggingDataForStatus[index].count;
                dAvg                                = Math.Round(dAvg, 1);
                items.AddTrendItem(240, dMax, dAvg, dMin);
            }


            // Emptying the buffer and restamping the start time makes each call summarize only the
            // samples gathered since the previous call. Calling it twice in a row returns an empty
            // set the second time.
            controller.ClearLoggingBuffer();
            // Records when the new interval began, taken from the local clock.
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }
          
        /// <summary>
        /// 엑셀출력
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Draws the header and borders, then fills the data cells, for one controller
                // block that starts at column datum.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Moves datum past this controller's 13 columns (datum through datum+12), so the
                // next block starts right after it. For example, datum 2 uses columns 2–14 and
                // leaves datum at 15.
                datum                               += 13;
            }
            catch
            {
                // Any exception from the drawing calls ends up here. Because the increment above
                // is then skipped, datum is left unchanged on failure and the caller's next block
                // reuses the same columns.
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Column order and addresses match TrendDataLogging's slots and SummaryTrendData's
            // items. The first ten columns get a width of 10; the last three are left at the
            // ExcelTrenditems default.
            ExcelTrendGroup info                    = new ExcelTrendGroup(controller.Name, 
                                                                                new ExcelTrenditems(Res2Str("oa_temper"), 213) { horizontalWidth = 10}, 
                                                                                new ExcelTrenditems("Coil In", 214) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("Coil Out", 215) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("Comp In", 216) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("Comp Out", 217) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("DRH", 218) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("Water In", 229) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("Water Out", 230) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("PHE In", 231) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems("PHE Out", 232) { horizontalWidth = 10 }, 
                                                                                new ExcelTrenditems(Res2Str("superheat_degree"), 238), 
                                                                                new ExcelTrenditems("HP", 239), 
                                                                                new ExcelTrenditems("LP", 240));

            return info;
        }


#region LogValue Excel Values

        /// <summary>
        /// base layout 
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // With no worksheet the method does nothing and reports no error; ExcelPrintData still
            // advances datum afterwards.
            if (ws == null)
                return;

            int lastCharAlphabet;
            string excelAddress                     = string.Empty;
            // This is the offset of the last column from datum, not the number of columns: datum
            // through datum+12 covers the 13 trend items.
            const int maxItemCount = 12;

            lastCharAlphabet = datum + maxItemCount;
            // Row 4 across the block's 13 columns is merged into one cell and holds the controller
            // name centered, in 10-point text.
            excelAddress = ExcelCellBase.GetAddress(4, datum, 4, lastCharAlphabet);
            ws.Cells[excelAddress].Merge = true;
            SetExcelText(ws, excelAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
   
            /// item name
            lastCharAlphabet                        = datum;
            // Each call places one header label and then moves to the next column, in the same
            // order as the trend addresses. Fill colors mostly alternate between excelCellColor3
            // and excelCellColor4.
            ExcelDrawTrendItem(ws, lastCharAlphabet++, Res2Str("oa_temper"), ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Coil In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Coil Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Comp In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Comp Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "DRH", ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Water In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "Water Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "PHE In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "PHE Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, Res2Str("superheat_degree"), ref excelCellColor4);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "HP", ref excelCellColor3);
            ExcelDrawTrendItem(ws, lastCharAlphabet++, "LP", ref excelCellColor4);

            /// border setting
            lastCharAlphabet                        = datum + maxItemCount;
            // Draws a thin frame around the whole block, from row 4 down to row 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT, between the first and last columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, lastCharAlphabet),
                                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastCharAlphabet),
                                            OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            /// 24H side border
            lastCharAlphabet = datum + maxItemCount;
            // Row 5 gets thin top and bottom borders across every column of the block.
            excelAddress                            = ExcelCellBase.GetAddress(5, datum, 5, lastCharAlphabet);
            ws.Cells[excelAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[excelAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
           
            /// 24H bottom border
            lastCharAlphabet = datum;
            lastCharAlphabet += maxItemCount;
            // Row 6 gets a thin bottom border, separating the heading rows from the data rows.
            excelAddress = ExcelCellBase.GetAddress(6, datum, 6, lastCharAlphabet);
            ws.Cells[excelAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            /// 정각 border
            lastCharAlphabet = datum;
            // Frames every second column, datum+1, +3 and so on up to +11 (six columns), with thin
            // left and right borders from row 5 to the bottom row. Together with the outer frame,
            // this outlines every column.
            for (lastCharAlphabet = datum + 1; lastCharAlphabet < (datum + maxItemCount); lastCharAlphabet += 2)
            {
                excelAddress = ExcelCellBase.GetAddress(5, lastCharAlphabet, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastCharAlphabet);
                ws.Cells[excelAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                ws.Cells[excelAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
            
            // Convert.ToChar returns the char whose code is datum+12, and assigning it to an int
            // gives that same number back, so the last column stays datum+12.
            lastCharAlphabet                        = Convert.ToChar(datum + maxItemCount);
            // Draws dotted bottom borders on rows 7 up to 5 plus DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last data row is left without one, since the outer thin frame already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelAddress                        = ExcelCellBase.GetAddress(i + 7, datum, i + 7, lastCharAlphabet);
                ws.Cells[excelAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
 
            }
        }

        /// <summary> 
        /// </summary>  
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Both guards return quietly, so a missing log leaves the block drawn with headers and
            // borders but no values.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int lastCharAlphabet;
            string excelAddress                     = string.Empty;

            lastCharAlphabet                        = datum;
            // One column per trend address, in the same order as the headers drawn by
            // ExcelBaseLayoutForDaily. An address missing from logValues is left to
            // ExcelPrintLogValues to handle.
            ExcelPrintLogValues(ws, logValues, 213, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 214, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 215, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 216, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 217, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 218, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 229, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 230, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 231, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 232, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 238, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 239, lastCharAlphabet++);
            ExcelPrintLogValues(ws, logValues, 240, lastCharAlphabet++);
        }
#endregion

#region Trend Data
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1, matching CheckWarningData's convention, instead of throwing.
            if(items == null)
                return -1;

            // Names are listed in the same order as GetTrendDataItemAddress, so position i in this
            // list and index i there describe the same reading.
            items.Clear();
            items.Add(Res2Str("oa_temper"));
            items.Add("Coil In");
            items.Add("Coil Out");
            items.Add("Comp In");
            items.Add("Comp Out");
            items.Add("DRH");
            items.Add("Water In");
            items.Add("Water Out");
            items.Add("PHE In");
            items.Add("PHE Out");
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");

            // Always 13 when the list is non-null.
            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–12, including negative values, so callers
            // can detect an unknown index.
            UInt16 address                          = 0xFFFF;
            // Index 0–5 map to 213–218, index 6–9 to 229–232, and index 10–12 to 238–240, the same
            // order as the names in GetTrendDataItems.
            if (index == 0)   address               = 213;
            else if (index == 1)   address          = 214;
            else if (index == 2)   address          = 215;
            else if (index == 3)   address          = 216;
            else if (index == 4)   address          = 217;
            else if (index == 5)   address          = 218;
            else if (index == 6)   address          = 229;
            else if (index == 7)   address          = 230;
            else if (index == 8)   address          = 231;
            else if (index == 9)   address          = 232;
            else if (index == 10) address           = 238;
            else if (index == 11) address           = 239;
            else if (index == 12) address           = 240;

            return address;
        }

        #endregion

        /// <summary>
        /// 폴링데이터 개수 
        /// </summary>
        public int GetPollingDataCount()
        {
            // Two requests make up one full poll cycle; GetPollingData answers index 0 and 1, and
            // CheckRecvData expects their replies in that order.
            return 2;
        }

        /// <summary>
        /// 폴링데이터 얻기
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Each request has the layout of a Modbus RTU function 0x03 frame: unit id, function
            // code, start register, register count, and a 16-bit CRC, eight bytes in all.
            UInt16 address;
            byte[] bytes;

            // Any index other than 0 or 1 returns null.
            if (index == 0)
            {
                byte[] data                         = new byte[8];
                data[0]                             = id;
                data[1]                             = 0x03;
                // The first request starts at register 200 (360 − 160). This matches
                // TrendDataLogging's indices, which are register addresses minus 200.
                address                             = 360 - 160;
                bytes                               = BitConverter.GetBytes(address);
                // On a little-endian machine, BitConverter puts the low byte in bytes[0], so
                // writing bytes[1] first puts the high byte of the address on the wire first. For
                // 200 (0x00C8), that gives 0x00 then 0xC8.
                data[2]                             = bytes[1];
                data[3]                             = bytes[0];
                // Asks for 120 registers. The reply then holds 240 data bytes plus 3 header bytes
                // and 2 CRC bytes, which is the 245 that CheckRecvData checks for.
                address                             = 120;
                bytes                               = BitConverter.GetBytes(address);
                data[4]                             = bytes[1];
                data[5]                             = bytes[0];
                // The CRC covers the first six bytes. Its two bytes are written in the same order
                // as the fields above: bytes[1] first, then bytes[0].
                address                             = CRC.GetCRC16(data, data.Length - 2);
                bytes                               = BitConverter.GetBytes(address);
                data[6]                             = bytes[1];
                data[7]                             = bytes[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data                         = new byte[8];
                data[0]                             = id;
                data[1]                             = 0x03;
                // The second request starts at register 320, directly after the 120 registers
                // (200–319) of the first.
                address                             = 320;
                bytes                               = BitConverter.GetBytes(address);
                data[2]                             = bytes[1];
                data[3]                             = bytes[0];
                // Asks for 119 registers, so the expected reply is 238 data bytes plus 5 framing
                // bytes, 243 in all.
                address                             = 119;
                bytes                               = BitConverter.GetBytes(address);
                data[4]                             = bytes[1];
                data[5]                             = bytes[0];
                address                             = CRC.GetCRC16(data, data.Length - 2);
                bytes                               = BitConverter.GetBytes(address);
                data[6]                             = bytes[1];
                data[7]                             = bytes[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// recv data check by getpolling count
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Treats the packet as the reply to the first request while nothing is buffered yet,
            // and as the reply to the second request otherwise.
            if (controller.DataBufferingCount == 0)
            {
                // 245 bytes fits 120 registers plus 5 framing bytes. The call passes offset 0 and
                // length − 2 (243), so the header is kept and the final two bytes are left out.
                if (length == 245)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A first packet of any other length resets the buffer, so the cycle has to
                    // start again from the first request.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 243 bytes fits the second reply's 119 registers. The call passes start 3 and
                // length − 3 (240), so the header is skipped.
                if (length == 243)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // True only here, once both replies have been accepted in order; this tells
                    // the caller the buffer is complete.
                    return true;
                }
                else
                {
                    // A wrong-length second reply throws away the first reply too, so a partial
                    // buffer never counts as complete.
                    controller.ClearDataBuffer();
                }
            }

            // False covers a first reply that was buffered (waiting for the second) as well as any
            // rejected packet.
            return false;
        }
        
        /// <summary>
        /// 프린트폭
        /// </summary>
        public int GetPrintPageWidth()
        {
            // 650 is 13 columns of 50 units each, the width used by PrintLogData.
            return 650;
        }

        /// <summary>
        /// 프린트출력
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The page starts 70 units down. The title row is 30 high and the header row 40, so
            // log rows begin at 140.
            int topOffset                           = 70;
            int pageWidth                           = GetPrintPageWidth();
            
            // The controller name is centered across the full 650-unit width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset                               += 30;
           
            // Header cells are 50 wide and 40 high, one per trend address, in the same order as
            // the data columns printed below.
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil In", g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil Out", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp In", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Comp Out", g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("DRH", g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water In", g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Water Out", g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE In", g, mNormalFont, leftOffset + 400, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE OUt", g, mNormalFont, leftOffset + 450, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 500, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 550, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 600, topOffset, 50, 40, mSFAlignmentCenter);
           
            topOffset                               += 40;
            int logTopOffset                        = topOffset;
            // Each data column is printed at the current leftOffset, which then moves right by 50,
            // keeping data under its header.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset                              += 50;
        }
             
        /// <summary>
        /// 상세보기 전달
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built for this controller and initialized before being returned,
            // so callers get a view that is ready to show.
            BaseDetailView baseView                 = new DV_ESSHP101(controller, controller.Name);
            baseView.InitializeUI();

            return baseView;
        }

        /// <summary>
        /// controller item
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four display slots (inlet water, outlet water, outside air, superheat), each
            // starting at "-℃" until UpdateUIForControllerItem fills it in. The same slot order is
            // used there as values 1 to 4.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("inlet_water_temper"), "-℃", Res2Str("water_outlet_temper"), "-℃", Res2Str("oa_temper"), "-℃", Res2Str("superheat_degree"), "-℃", 4);
        }

        /// <summary>
        /// noreply controller item
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Nothing is read from the controller here; the item is simply reset to its no-reply
            // state.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// update controller item
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] convert = new byte[2];
            Int16 tempValue;
            int startType;

            // The low byte of register 435 holds show flags. Bit 0 enables value 1 (address 229)
            // and bit 1 enables value 2 (address 230), the same gate TrendDataLogging reads as
            // recent_data[235].
            startType = CalAddress.mGetConverterAddressPos(435);
            if ((packet[startType + 1] & 0x01) > 0)
            {
                // Read as a signed 16-bit value, so temperatures below zero display correctly: raw
                // −52 becomes "-5.2℃" and 235 becomes "23.5℃".
                tempValue = CalAddress.mGetConverterAddrToInt16(packet, 229);
                item.Value1Current = string.Format("{0:F1}℃", tempValue * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                // When the flag is clear the value is hidden but its text is left unchanged, so
                // the previous reading stays in place in case it is shown again later.
                item.IsShowValue1 = false;
            }

            if ((packet[startType + 1] & 0x02) > 0)
            {
                tempValue = CalAddress.mGetConverterAddrToInt16(packet, 230);
                item.Value2Current = string.Format("{0:F1}℃", tempValue * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // Value 3 (address 213) is gated by bit 0 of register 334, the same bit that gates
            // slot 0 in TrendDataLogging.
            startType = CalAddress.mGetConverterAddressPos(334);
            if ((packet[startType + 1] & 0x01) > 0)
            {
                tempValue = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", tempValue * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Value 4 (address 238) has no gate and is updated on every call, like the ungated
            // slots 10–12 in the logging methods.
            tempValue = CalAddress.mGetConverterAddrToInt16(packet, 238);
            item.Value4Current = string.Format("{0:F1}℃", tempValue * 0.1);

            // Run and warning state are copied from the controller rather than decoded from this
            // packet, so they show whatever the controller last recorded.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            startType = CalAddress.mGetConverterAddressPos(297);
            // Defrosting is bit 4 (0x10) of the low byte of register 297; bit 0 of the same byte
            // is the run flag read by CheckControllerIsRunning.
            item.IsDefrosting = ((packet[startType + 1] & 0x10) > 0);
            // Marks the item connected on every packet, undoing the state set by
            // NoReplyForControllerItem.
            item.IsConnected = true;
        }

        /// <summary>
        /// update floor plan panel
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Hands the whole packet to FPP_ESSHP101's shared instance, which updates the
            // floor-plan panel.
            FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// onoff & ventilating
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 297, the register whose low bit CheckControllerIsRunning reads, to
            // XProtocolManager. Along with it go the requested state and the "Run"/"Stop" labels,
            // which go with the state being set.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// set clock
        /// </summary>
        public void SetClock(Controller controller)
        {
            /* nothing*/ 
        }
    } 
}
