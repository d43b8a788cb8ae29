/*
 * Builds the polling requests for one controller type, collects its two-part reply into the
 * controller's data buffer, and reads run and warning bits from that buffer. It also turns setting
 * changes into readable log lines and keeps running max/min/sum/count figures for thirteen trend
 * channels, which it later summarises. The summarised daily log can be laid out as a block on an
 * Excel worksheet or drawn on a printed page. All thirteen channels keep one fixed order across
 * the logging, summary, item list, address lookup, Excel and print code, keyed by addresses 213,
 * 214, 246, 223, 229 to 234 and 220 to 222. State for each controller lives in the Controller
 * passed to every call; Instance() hands out one lazily created shared instance.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Res2Str, SetExcelText, SetBorderAround, DrawTextWithRect, the fonts, colours and
	/// DAILY_REPORT_* constants are used without being declared here, so they come from
	/// BaseProcessProtocolData. The class is not partial.
	/// </summary>
	class PT_HVACCO2License_DDC470_V100 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region ! 싱글톤

		/// <summary>
		/// The field is volatile so that a thread passing the first null test in Instance sees a
		/// fully built object and not a half-published reference.
		/// </summary>
		private static volatile PT_HVACCO2License_DDC470_V100 _instance = null;
		/// <summary>
		/// Lock used only by Instance to serialise the first creation of the shared object.
		/// </summary>
		private static object syncRoot = new Object();
		#endregion

		#region ! 인터페이스 구현

		/// <summary>
		/// Uses double-checked locking. The outer test keeps later calls off the lock, and the
		/// inner test stops two threads that both saw null from each building an instance. Every
		/// caller receives the same object.
		/// </summary>
		public static PT_HVACCO2License_DDC470_V100 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					// A second test inside the lock is needed because another thread may have
					// created the instance while this one waited for syncRoot.
					if (_instance == null)
						_instance = new PT_HVACCO2License_DDC470_V100();
				}
			}
			return _instance;
		}
	
		/// <summary>
		/// Returns the log line for a change written to one setting address. The shape is
		/// "itemName, the localised 'changed' word, a colon, then either a localised keyword or the
		/// raw value". The address alone picks how the value is read. Any address not listed below,
		/// and any listed enum value that no branch matches, returns an empty string.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string ret = string.Empty;

			switch (address)
			{
				// In this group a value of 0 means the feature is off, and any other value is
				// printed with its unit. For example itemName "X", value 30 and unit "min" give "X
				// <changed> : 30min", while value 0 gives "X <changed> : <unused>".
				case 256:	//운전시간
				case 257:	//20시간동안 절전모드일 때 절전모드해제시간
				case 258:	//적정 정지 경고 설정값
				case 259:	//팬 1A, 2A 필터 교환 시간
				case 260:	//팬 1B, 2B 필터 교환 시간
				case 261:	//H1 필터 교환 시간
				case 266:	//AI6 보일러 ON 순시 정전 시간 AI6 보일러 ON 순시 정전 시간
				case 302:	//전열기 코일 Under Shoot H
				case 303:	//전열기 코일 Under Shoot L
				case 304:	//온수 코일 Under Shoot H
				case 305:	//온수 코일 Under Shoot L
				case 306:	//증기 코일 Under Shoot H
				case 307:	//증기 코일 Under Shoot L
				case 308:	//가습기 Under Shoot H
				case 309:	//가습기 Under Shoot L
				case 310:	//냉각 코일 Under Shoot H
				case 311:	//냉각 코일 Under Shoot L
				case 312:	//CO₂C Under Shoot H
				case 313:	//CO₂C Under Shoot L
				case 314:	//CO₂H Under Shoot H
				case 315:	//CO₂H Under Shoot L
					// The 0 test is an exact double comparison. A value such as 0.0001 coming from
					// scaling is therefore shown as a number and not as unused.
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// For these two addresses the "unused" marker is -20.1 and not 0. A value must
				// compare exactly equal to the double -20.1 to be shown as unused. Any other
				// value, 0 included, is printed with the unit.
				case 262:	//과부하 알람 감지율
				case 263:	//과부하 알람 회복율
					if (value == -20.1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// Same pattern as 262/263, but the "unused" marker is -0.1. For example -0.1
				// prints the unused keyword, while 0 prints "0" followed by the unit.
				case 264:	//과부하 알람 감지율
				case 265:	//과부하 알람 회복율
					if (value == -0.1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// These addresses have no special values. Every value, zero and negatives
				// included, is printed as the number followed by itemUnit.
				case 267:	//과부하 알람 기동지연 시간
				case 268:	//과부하 알람 복원지연 시간
				case 269:	//결로 감지율
				case 270:	//결로 회복율
				case 271:	//과냉 감지율
				case 272:	//과냉 회복율
				case 320:	//자동 온도 수동습도 적용온도
				case 321:	//자동 온도 수동습도 상하한차(PI-PID)
				case 337:	//전열기 최대열출력 H
				case 338:	//전열기 최대열출력 M
				case 339:	//전열기 최대열출력 L
				case 340:	//온수 코일 최대열출력 H
				case 341:	//온수 코일 최대열출력 M
				case 342:	//온수 코일 최대열출력 L
				case 343:	//증기 코일 최대열출력 H
				case 344:	//증기 코일 최대열출력 L
				case 353:	//전열기 동작유량 미만 신호강제열림(True)
				case 354:	//온수 코일 동작유량 미만 신호강제열림(True)
				case 355:	//증기 코일 동작유량 미만 신호강제열림(True)
				case 356:	//냉각 코일 동작유량 미만 신호강제열림(True)
				case 364:	//AI1 설정온도 기준 편차
				case 365:	//AI2 설정온조 기준 편차
				case 366:	//AI3 설정온도 기준 편차
				case 367:	//AI4 설정온도 기준 편차
				case 368:	//AI5 설정온도 기준 편차
				case 369:	//인터락 해제 지연 시간
				case 373:	//난방 전환 OA 미교축 기준 시간
				case 374:	//AI3 전원 설정 온도
				case 375:	//AI1, AI2 전원 설정 온도
				case 379:	//실내온도 제어시 적분 초기값
				case 380:	//재열 목표온도 완화할 때 적분 초기값
				case 381:	//과냉시 정지법 비례대
				case 382:	//과냉시 정지법 적분계수
				case 383:	//과냉시 정지법 미분계수
				case 384:	//정지시 절대습도 유지법 비례대
				case 385:	//정지시 절대습도 유지법 적분계수
				case 386:	//정지시 절대습도 유지법 미분계수
				case 389:	//CO₂C 목표온도 완화할 때 적분 초기값
				case 390:	//습도 제어시 적분 초기값
				case 391:	//가습 제어시 적분 초기값
				case 392:	//재열제습시 재열 목표온도 완화할 때 적분 초기값
				case 399:	//개폐기 완전 개폐기 시간
				case 400:	//개폐기 보호 펄스폭
				case 405:	//온도차이 설정값 동작회복율
				case 406:	//온도차이 설정값 동작감지율
				case 407:	//온도차이 설정값 지연 복원시간
				case 408:	//온도차이 설정값 지연 작동시간
				case 409:	//온도차이 설정값 설정온도 기준 편차
				case 412:	//BYPASS 개폐율 설정값
				case 413:	//AI 습도센서 정전후 습도 제어온도
				case 414:	//AI 습도센서 정전후 경과시간
				case 415:	//AI 습도센서 정전후 재가동 지연 시간
					ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// 0 is unused, 4 and 5 are the direct and inverse proportional keywords, and any
				// other value is printed as a count followed by the localised "step" word in place
				// of itemUnit. For example 2 gives "2<step>".
				case 273:	//냉각 코일 SN
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 4)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 5)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
						ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
					break;

				// Three-way choice. 0 is unused, 1 is the cooling keyword, and every other value
				// falls to the heating keyword, not just 2.
				case 274:	//AI2 전원 설정
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
					break;

				// Same layout as 273, but the proportional codes move up to 5 and 6. Here 4 is
				// printed as "4<step>".
				case 275:	//CO₂ 제습제상
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 5)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 6)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
						ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
					break;
				// Any nonzero value gives only the "step" keyword, without the number.
				case 276:	//가습 설정
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
					break;
				// Plain on/off flags: 0 maps to "unused" and every nonzero value maps to "used".
				case 277:	//과RPM SA팬(1):ALL
				case 357:	//전열기 잠금 사용
				case 358:	//온수 코일 잠금 사용
				case 359:	//증기 코일 잠금 사용
				case 360:	//냉각 코일 잠금 사용
				case 361:	//AI1 잠금 사용
				case 362:	//AI2 잠금 사용
				case 363:	//AI3 잠금 사용
				case 388:	//냉각 강제운전 사용
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;
				// Maps codes 0 to 13 to keywords. Code 11 is written out as the literal text
				// CO₂REC instead of a resource. A value outside 0 to 13 matches no branch, so ret
				// stays empty and no log line is produced.
				case 333:	//SA압0:냉각,1:가열,2:가습,3:온도,4:습도,5:직교외기,6:직교배기,7:직교순환,8:외기구동,9:CO₂비례,10:CO₂역,11:CO₂REC,12:CO₂, 13.풍량
				case 334:	//SA압1:냉각,1:가열,2:가습,3:온도,4:습도,5:직교외기,6:직교배기,7:직교순환,8:외기구동,9:CO₂비례,10:CO₂역,11:CO₂REC,12:CO₂, 13.풍량
				case 335:	//SA압2:냉각,1:가열,2:가습,3:온도,4:습도,5:직교외기,6:직교배기,7:직교순환,8:외기구동,9:CO₂비례,10:CO₂역,11:CO₂REC,12:CO₂, 13.풍량
				case 336:	//SA압3:냉각,1:가열,2:가습,3:온도,4:습도,5:직교외기,6:직교배기,7:직교순환,8:외기구동,9:CO₂비례,10:CO₂역,11:CO₂REC,12:CO₂, 13.풍량
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else if (value == 2)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else if (value == 3)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 4)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
					else if (value == 5)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
					else if (value == 6)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
					else if (value == 7)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
					else if (value == 8)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
					else if (value == 9)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_direct_prop"));
					else if (value == 10)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_inverse_prop"));
					else if (value == 11)
						ret = string.Format("{0} {1} : CO₂REC", itemName, Res2Str("changed"));
					else if (value == 12)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_damper"));
					else if (value == 13)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
					break;
				// Two-way choice. 0 is the "wl" keyword and every other value is "dehumi".
				case 345:	//신호강제열림: 0:WL, 1:Dehumi
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
					break;
				// 0 gives the "seq_shift" keyword and any nonzero value gives "integral_shift",
				// for all three addresses.
				case 347:	//인터락 선지연 시간 제어: 0:일반, 1:아날로그
				case 348:	//인터락 후지연 시간 제어: 0:일반, 1:아날로그
				case 349:	//인터락 해제 지연 시간:0:일반, 1:아날로그
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
					break;
				// 0 is manual and every other value is the interlock keyword.
				case 394:	//폐수 기동 형태 : 0:Manual, 1:Interlock2
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
					break;
				// Only 0, 1 and 2 are mapped. Values of 3 or more leave ret empty.
				case 395:	//폐수 팬운전, 전기로, 팬, 전기로
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
					else if (value == 2)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_heater"));
					break;

				// 0 prints the literal text "AI" instead of a resource string, and any other value
				// prints the "comm" keyword.
				case 397:	//폐수 습도제어 입력설정
					if (value == 0)
						ret = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
					break;
				// 0 and 1 pick cooling and heating mode, and every value above 1 falls to the
				// constant temperature keyword.
				case 398:	//폐수 운전 모드 선택
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
					break;
				
				// Four-way choice. Values 0, 1 and 2 are named, and anything else, including
				// negatives, falls to the temperature keyword.
				case 401:	//압축기 출력 시간 사용 - Unused
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
					else if (value == 2)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					break;

				// 0 is unused, 1 is manual, and all other values are auto.
				case 404: // 냉각코일 PI/PID 출력 설정:0:Unused, 1:Manual, 2:Auto
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;
				// Codes 0 to 4 are mapped. Any other value leaves ret empty.
				case 410:	//폐수 온도제어 입력 설정
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
					else if (value == 2)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
					else if (value == 3)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else if (value == 4)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

					break;
				// The voltage labels are literal strings, not resources. Only codes 0 to 4 produce
				// a line, so for example code 2 gives "440V".
				case 411:	//히터 타입 사용전원
					if (value == 0)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
					else if (value == 1)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
					else if (value == 2)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
					else if (value == 3)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
					else if (value == 4)
						ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
					break;
				// Addresses outside the lists above are not described, and the caller receives an
				// empty string.
				default:
					break;
			}

			// Callers get string.Empty both for unknown addresses and for unmapped enum values, so
			// an empty result means there is nothing to log.
			return ret;
		}

		// 경고(이상) 데이터 정보. 컨트롤러에서 각 비트의 MEANING을 구현 그대로 순서대로 넣어주면 된다.
		public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
		{
			// A null list is reported as -1 and not as zero warnings, so callers can tell "no
			// list" from "no active warnings".
			if (items == null)
				return -1;

			// The list is rebuilt from scratch on every call. Only warnings active in this packet
			// remain, and reused keys cannot hit a duplicate-key error from Add.
			items.Clear();

			// Gets the byte position of word 253 inside the buffered data. The low byte sits at +1
			// and the high byte at +0, so keys 0 to 7 come from +1 and keys 8 to 15 from +0.
			int address = Util.CalAddress.mGetConverterAddressPos(253);

			// Each set bit adds its key and label. For example data[address + 1] = 0x05 adds keys
			// 0 and 2 only. Keys always rise with the bit number, so the dictionary order matches
			// the controller's bit order.
			if ((data[address + 1] & 0x01) > 0) items.Add(0,Res2Str("sa_fan"));
			if ((data[address + 1] & 0x02) > 0) items.Add(1,Res2Str("ra_fan"));
			if ((data[address + 1] & 0x04) > 0) items.Add(2,Res2Str("co2_sensor"));
			if ((data[address + 1] & 0x08) > 0) items.Add(3,Res2Str("water_shortage"));
			if ((data[address + 1] & 0x10) > 0) items.Add(4, "AI1");
			if ((data[address + 1] & 0x20) > 0) items.Add(5, "AI2");
			if ((data[address + 1] & 0x40) > 0) items.Add(6, "AI3");
			if ((data[address + 1] & 0x80) > 0) items.Add(7, "AI4");
			// The high byte of the same word carries bits 8 to 15 of the warning word.
			if ((data[address + 0] & 0x01) > 0) items.Add(8, "AI5");
			if ((data[address + 0] & 0x02) > 0) items.Add(9, "AI6");
			if ((data[address + 0] & 0x04) > 0) items.Add(10,Res2Str("comp1_alarm"));
			if ((data[address + 0] & 0x08) > 0) items.Add(11,Res2Str("comp2_alarm"));
			if ((data[address + 0] & 0x10) > 0) items.Add(12,Res2Str("comp3_alarm"));
			if ((data[address + 0] & 0x20) > 0) items.Add(13,Res2Str("lamp2_alarm"));
			if ((data[address + 0] & 0x40) > 0) items.Add(14,Res2Str("heating_alarm"));
			if ((data[address + 0] & 0x80) > 0) items.Add(15,Res2Str("humidify_alarm"));

			// The second warning word, 254, continues the numbering at key 16, so its 16 bits
			// become keys 16 to 31 with the same low-byte-first order.
			address = Util.CalAddress.mGetConverterAddressPos(254);

			if ((data[address + 1] & 0x01) > 0) items.Add(16,Res2Str("wl"));
			if ((data[address + 1] & 0x02) > 0) items.Add(17,Res2Str("water_level_sensor_alarm"));
			if ((data[address + 1] & 0x04) > 0) items.Add(18,Res2Str("drain"));
			if ((data[address + 1] & 0x08) > 0) items.Add(19,Res2Str("alarm_low_temper"));
			if ((data[address + 1] & 0x10) > 0) items.Add(20,Res2Str("alarm_high_temper"));
			if ((data[address + 1] & 0x20) > 0) items.Add(21,Res2Str("low_humi_alarm"));
			if ((data[address + 1] & 0x40) > 0) items.Add(22,Res2Str("high_humi_alarm"));
			if ((data[address + 1] & 0x80) > 0) items.Add(23,Res2Str("water_supply_alarm"));
			if ((data[address + 0] & 0x01) > 0) items.Add(24,Res2Str("dp_alarm"));
			if ((data[address + 0] & 0x02) > 0) items.Add(25,Res2Str("overcurrent"));
			if ((data[address + 0] & 0x04) > 0) items.Add(26,Res2Str("oa_temper_sensor_alarm"));
			if ((data[address + 0] & 0x08) > 0) items.Add(27,Res2Str("oa_humi_sensor_alarm"));
			if ((data[address + 0] & 0x10) > 0) items.Add(28,Res2Str("ea_temper_sensor_alarm"));
			if ((data[address + 0] & 0x20) > 0) items.Add(29,Res2Str("ea_humi_sensor_alarm"));
			if ((data[address + 0] & 0x40) > 0) items.Add(30,Res2Str("mix_temp_sensor_alarm"));
			if ((data[address + 0] & 0x80) > 0) items.Add(31,Res2Str("mix_humi_sensor_alarm"));

			// Returns how many bits were set across both words, from 0 to 32.
			return items.Count();
		}

		/// <summary>
		/// The controller counts as running when bit 0 of the low byte of word 252 is set.
		/// RunControl toggles this same bit.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
		{
			bool ret = false;

			// The position comes from the same lookup used by the warning methods, so the packet
			// must already be in the converter layout that lookup expects.
			int address = Util.CalAddress.mGetConverterAddressPos(252);
			if ((data[address + 1] & 0x01) > 0)													
				ret = true;

			return ret;
		}

		/// <summary>
		/// A fast yes/no test: any nonzero byte among the four bytes starting at word 253's
		/// position counts as a warning. No bit is decoded. CheckWarningData does that decoding
		/// when labels are needed.
		/// </summary>
		public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
		{
			int address = Util.CalAddress.mGetConverterAddressPos(253);
			// Reads address + 2 and + 3 as well, so the data array must extend at least four bytes
			// past word 253's position.
			if (data[address + 0] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Adds one sample to each of thirteen accumulator slots in
		/// controller.loggingDataForStatus, in the fixed order that SummaryTrendData reads them.
		/// Each slot keeps max, min, sum and count. The first sample seeds all three values, and
		/// later samples widen max and min and add to the sum.
		/// </summary>
		public void TrendDataLogging(Common.Controller controller)
		{
			// The slot index is advanced by hand after each block. Adding, removing or reordering
			// a block shifts every later slot against SummaryTrendData, so the two methods must
			// change together.
			int logItemIndex = 0;

			// Raw values are tenths, so 235 becomes 23.5. Slots 0 and 1 are always sampled, with
			// no enable test.
			double temperature = controller.recent_data[13] * 0.1;
			// A count of 0 means the slot is empty, whether newly cleared by ClearLoggingBuffer or
			// reset by a disabled channel. The sample then replaces max, min and sum instead of
			// being compared with stale values.
			if (controller.loggingDataForStatus[logItemIndex].count == 0)
			{
				controller.loggingDataForStatus[logItemIndex].max = temperature;
				controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum = temperature;
			}
			else
			{
				if (temperature > controller.loggingDataForStatus[logItemIndex].max)
					controller.loggingDataForStatus[logItemIndex].max = temperature;
				if (temperature < controller.loggingDataForStatus[logItemIndex].min)
					controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum += temperature;
			}
			// The count rises for every sample. SummaryTrendData divides sum by it, so it must
			// match the number of values added to sum.
			controller.loggingDataForStatus[logItemIndex].count++;

			logItemIndex++;

			temperature = controller.recent_data[14] * 0.1;
			if (controller.loggingDataForStatus[logItemIndex].count == 0)
			{
				controller.loggingDataForStatus[logItemIndex].max = temperature;
				controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum = temperature;
			}
			else
			{
				if (temperature > controller.loggingDataForStatus[logItemIndex].max)
					controller.loggingDataForStatus[logItemIndex].max = temperature;
				if (temperature < controller.loggingDataForStatus[logItemIndex].min)
					controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum += temperature;
			}
			controller.loggingDataForStatus[logItemIndex].count++;

			logItemIndex++;

			// This slot is stored unscaled, with no 0.1 factor. SummaryTrendData reports it under
			// 246 with an unscaled setting from recent_data[173].
			temperature = controller.recent_data[46];
			if (controller.loggingDataForStatus[logItemIndex].count == 0)
			{
				controller.loggingDataForStatus[logItemIndex].max = temperature;
				controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum = temperature;
			}
			else
			{
				if (temperature > controller.loggingDataForStatus[logItemIndex].max)
					controller.loggingDataForStatus[logItemIndex].max = temperature;
				if (temperature < controller.loggingDataForStatus[logItemIndex].min)
					controller.loggingDataForStatus[logItemIndex].min = temperature;
				controller.loggingDataForStatus[logItemIndex].sum += temperature;
			}
			controller.loggingDataForStatus[logItemIndex].count++;
			logItemIndex++;


			// From slot 3 on, each channel is sampled only while its enable value is above zero.
			// If it is off, the count is forced to 0, which throws away samples taken earlier in
			// the period, and SummaryTrendData then leaves that channel out.
			if (controller.recent_data[160] > 0)
			{
				temperature = controller.recent_data[23] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;

			// Slots 4 and 5 share the enable value at index 161, so both start and stop together.
			// The same pairing applies to 162 for slots 6 and 7 and to 163 for slots 8 and 9.
			if (controller.recent_data[161] > 0)
			{
				temperature = controller.recent_data[29] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;

			// Slot 5 reads index 30 under the same enable value at 161 as slot 4.
			if (controller.recent_data[161] > 0)
			{
				temperature = controller.recent_data[30] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max) 
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min) 
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;

			// Slots 6 and 7 read indexes 31 and 32, both gated by index 162.
			if (controller.recent_data[162] > 0)
			{
				temperature = controller.recent_data[31] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;

			if (controller.recent_data[162] > 0)
			{
				temperature = controller.recent_data[32] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;


			// Slots 8 and 9 read indexes 33 and 34, both gated by index 163.
			if (controller.recent_data[163] > 0)
			{
				temperature = controller.recent_data[33] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;
			if (controller.recent_data[163] > 0)
			{
				temperature = controller.recent_data[34] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;
			// The last three slots each have their own enable value: 157, 158 and 159 gate indexes
			// 20, 21 and 22 for slots 10, 11 and 12.
			if (controller.recent_data[157] > 0)
			{
				temperature = controller.recent_data[20] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max)
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min)
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++;
			if (controller.recent_data[158] > 0)
			{
				temperature = controller.recent_data[21] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max) 
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min) 
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
			logItemIndex++; 
			// Slot 12 is the last one. No index is advanced after it, so thirteen slots, 0 to 12,
			// are filled in total.
			if (controller.recent_data[159] > 0)
			{
				temperature = controller.recent_data[22] * 0.1;
				if (controller.loggingDataForStatus[logItemIndex].count == 0)
				{
					controller.loggingDataForStatus[logItemIndex].max = temperature;
					controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum = temperature;
				}
				else
				{
					if (temperature > controller.loggingDataForStatus[logItemIndex].max) 
						controller.loggingDataForStatus[logItemIndex].max = temperature;
					if (temperature < controller.loggingDataForStatus[logItemIndex].min) 
						controller.loggingDataForStatus[logItemIndex].min = temperature;
					controller.loggingDataForStatus[logItemIndex].sum += temperature;
				}
				controller.loggingDataForStatus[logItemIndex].count++;
			}
			else
			{
				controller.loggingDataForStatus[logItemIndex].count = 0;
			}
		}

		/// <summary>
		/// Turns the thirteen accumulator slots into a TrendLogItems record. Slots with at least
		/// one sample are rounded to one decimal and added under their trend address. Afterwards
		/// the accumulators are cleared and the period start time is reset, so each call closes one
		/// logging period.
		/// </summary>
		public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
		{
			// These locals are reused for every slot. Each slot assigns them before use, so no
			// value carries over from an earlier slot.
			double max = 0;
			double min = 0;
			double avg = 0;

			Common.TrendLogItems trendLog = new Common.TrendLogItems(controller);

			// The slot order here must match TrendDataLogging: 0 is 213, 1 is 214, 2 is 246, 3 is
			// 223, 4 to 9 are 229 to 234, and 10 to 12 are 220 to 222.
			int logItemIndex = 0;
			//온도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				// Mean of the period. For example a sum of 70.5 over a count of 3 gives 23.5. The
				// count > 0 guard prevents a division by zero for empty or disabled slots.
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				// The first four channels pass a current setting (recent_data[67] * 0.1 here, so
				// 250 becomes 25.0) with the flag true. The later channels pass 0 and false, since
				// they are measured only.
				trendLog.AddTrendItem(213, max, avg, min, controller.recent_data[67] * 0.1, true);
			}

			logItemIndex++;
			//습도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(214, max, avg, min, controller.recent_data[68] * 0.1, true);
			}

			logItemIndex++;
			//CO₂
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				// This setting is passed unscaled, matching the unscaled samples taken for slot 2.
				trendLog.AddTrendItem(246, max, avg, min, (double)controller.recent_data[173], true);
			}

			logItemIndex++;
			//제상온도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				// The last channel that carries a setting. From slot 4 on, each AddTrendItem call
				// passes 0 and false.
				trendLog.AddTrendItem(223, max, avg, min, controller.recent_data[207] * 0.1, true);
			}

			logItemIndex++;
			//(기계실) 외기온도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				// Measured-only channel. A slot whose count was reset to 0 during logging adds no
				// item at all, so the trend record can hold fewer than thirteen entries.
				trendLog.AddTrendItem(229, max, avg, min, 0, false);
			}

			logItemIndex++;
			//(기계실) 외기습도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(230, max, avg, min, 0, false);
			}

			logItemIndex++;
			//(기계실) 배기온도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(231, max, avg, min, 0, false);
			}

			logItemIndex++;
			//(기계실) 배기습도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(232, max, avg, min, 0, false);
			}

			logItemIndex++;

			//(기계실) 혼합온도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(233, max, avg, min, 0, false);
			}

			logItemIndex++;

			//(기계실) 혼합습도
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(234, max, avg, min, 0, false);
			}

			logItemIndex++;

			//모니터링 온도 1
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(220, max, avg, min, 0, false);
			}

			logItemIndex++;

			//모니터링 온도 2
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(221, max, avg, min, 0, false);
			}

			logItemIndex++;
			//모니터링 온도 3
			if (controller.loggingDataForStatus[logItemIndex].count > 0)
			{
				max = controller.loggingDataForStatus[logItemIndex].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[logItemIndex].min;
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[logItemIndex].sum / (double)controller.loggingDataForStatus[logItemIndex].count);
				avg = Math.Round(avg, 1);
				trendLog.AddTrendItem(222, max, avg, min, 0, false);
			}

			// Clearing must come after every slot has been read. Calling it earlier would leave
			// zero counts and produce an empty summary.
			controller.ClearLoggingBuffer();
			// Marks the start of the next logging period now that the buffers are empty.
			controller.first_data_logging_time = DateTime.Now;

			return trendLog;
		}

		/// <summary>
		/// Writes one controller's block to the worksheet. The layout is drawn first and the values
		/// are filled in after. The block is 17 columns wide starting at column datum, and datum is
		/// moved past it so the next controller's block starts right after. Any exception gives
		/// false.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
				// The layout must come first. It merges and styles cells that ExcelPrintData then
				// fills without touching their borders.
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);
				// Advances by 17 columns, one for each column from datum to datum + 16. It runs
				// only when both calls succeed, so after a failure datum still points at the block
				// that failed.
				datum+= 17;
			}
			catch { return false; }

			// Returns true only when the layout and the data were both written without throwing.
			return true;
		}

		/// <summary>
		/// Describes the export columns as groups. Each of the first four channels has a setting
		/// entry (true) and a measured entry (false) under the same address. The remaining nine are
		/// single columns 10 units wide, in the same order and with the same addresses as the
		/// worksheet layout and trend slots.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			string ControllerName = controller.Name;
			// A new group is built on every call, so labels follow the current Res2Str language.
			Common.ExcelDraw.ExcelTrendGroup excelCtrlr = new Common.ExcelDraw.ExcelTrendGroup(ControllerName, new Common.ExcelDraw.ExcelTrenditems[]
					{
						new Common.ExcelDraw.ExcelTrenditems((Res2Str("temper")),	new Common.ExcelDraw.ExcelTrenditem[]{
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("setting")),	(ushort)213,true),
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("measure")),	(ushort)213,false)}),
						new Common.ExcelDraw.ExcelTrenditems((Res2Str("humi")),	new Common.ExcelDraw.ExcelTrenditem[]{
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("setting")),	(ushort)214,true),
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("measure")),	(ushort)214,false)}),
						new Common.ExcelDraw.ExcelTrenditems("CO₂",	new Common.ExcelDraw.ExcelTrenditem[]{
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("setting")),	(ushort)246,true),
							new Common.ExcelDraw.ExcelTrenditem((Res2Str("measure")),	(ushort)246,false)}),
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"),	(ushort)223) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"),	(ushort)229) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"),	(ushort)230) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"),	(ushort)231) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"),	(ushort)232) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"),	(ushort)233) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"),	(ushort)234) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper1"),	(ushort)220) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper2"),	(ushort)221) {horizontalWidth = 10},
						new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper3"),	(ushort)222) {horizontalWidth = 10}
				});

			return excelCtrlr;
		}

		/// <summary>
		/// Draws the fixed frame of one controller block. Row 4 holds the merged controller name,
		/// row 5 holds the channel titles, and row 6 holds the setting/measured sub-headings, all
		/// across columns datum to datum + 16. It then adds borders down to row 6 +
		/// DAILY_REPORT_TOTAL_RECORD_COUNT, where the data rows end.
		/// </summary>
		void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			// A null worksheet returns quietly, leaving the caller to carry on as if the layout
			// had been drawn.
			if (ws == null)
				return;

			int line;
			string rangeAddress = string.Empty;

			//컨트롤러 명을 한 셀에 제목 달고 배경넣어 출력
			line = datum + 16;
			// EPPlus GetAddress takes row first, then column, so this merges row 4 across columns
			// datum to datum + 16 into one title cell.
			rangeAddress = ExcelCellBase.GetAddress(4, datum, 4, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: true, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: controllerName);

			//타이틀 출력
			line = datum;
			line++;
			// Columns datum and datum + 1 on row 5 form the first two-column title. Each following
			// title of this kind uses the next pair of columns.
			rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("temper"));

			// The pre-increments move line to the next pair, here datum + 2 and datum + 3. The
			// next two titles take datum + 4 to + 5 and datum + 6 to + 7.
			rangeAddress = ExcelCellBase.GetAddress(5, ++line, 5, ++line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("humi"));

			rangeAddress = ExcelCellBase.GetAddress(5, ++line, 5, ++line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: "CO₂");

			rangeAddress = ExcelCellBase.GetAddress(5, ++line, 5, ++line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value:"제상온도");

			line++;
			// Measured-only channels take one column each, from datum + 8 to datum + 16, and merge
			// rows 5 and 6 down, since they have no setting/measured sub-heading.
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("oa_temper"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("oa_humi"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("ea_temper"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("ea_humi"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("mix_temp"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("mix_humi"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("monitoring_temper1"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("monitoring_temper2"));

			line++;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6, line);
			ws.Cells[rangeAddress].Merge = true;
			SetExcelText(ws, rangeAddress, fontSize: 10f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor11, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("monitoring_temper3"));


			//각 항목별 설정값, 측정값 항목 추가
			line = datum;
			// Row 6 under the first four pairs alternates setting and measured: even offsets from
			// datum are setting columns and odd offsets are measured columns.
			rangeAddress = ExcelCellBase.GetAddress(6, line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor5, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("setting"));
			// line here is a column index, so this sets the width of each of the eight paired
			// columns. The single-value columns keep their existing width.
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor6, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("measure"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor5, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("setting"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor6, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("measure"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor5, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("setting"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor6, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("measure"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor5, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("setting"));
			ws.Column(line).Width = 6.63;

			rangeAddress = ExcelCellBase.GetAddress(6, ++line);
			SetExcelText(ws, rangeAddress, fontSize: 9f, fontName: "", bBold: false, fontColor: ref excelFontColor,
				cellColor: ref excelCellColor6, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("measure"));
			ws.Column(line).Width = 6.63;

			//테두리 전체 출력
			line = datum + 16;
			// A thin outline around the whole block, from row 4 to the last data row and from
			// column datum to datum + 16.
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, line),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line),
				ExcelBorderStyle.Thin);

			//타이틀 라인 굵게, 수직선 굵게 표시
			line = datum + 16;
			// Thin lines above and below the title row across the full block width.
			rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, line);
			ws.Cells[rangeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			line = datum;
			line += 16;
			rangeAddress = ExcelCellBase.GetAddress(6, datum, 6, line);
			ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


			// Columns datum + 1, + 3, + 5 and + 7 get a dotted left edge from row 6 to the last
			// row, which splits each setting column from its measured partner.
			line = datum + 1;
			rangeAddress = ExcelCellBase.GetAddress(6, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(6, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(6, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(6, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

			// Thin left edges start at datum + 2 and repeat every two columns to datum + 14. From
			// datum + 6 on, right edges are added too, so the single-value columns end up boxed.
			line = datum + 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			line += 2;
			rangeAddress = ExcelCellBase.GetAddress(5, line, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, line);
			ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			//측정값 가느다란 수직선
			line = datum + 16;
			// Dotted bottom edges on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT separate each
			// data row. The last data row is left to the outline drawn above.
			for (int col = 0; col < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); col++)
			{
				rangeAddress = ExcelCellBase.GetAddress(col + 7, datum, col + 7, line);
				ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills the data rows of a block drawn by ExcelBaseLayout. Record x goes on row x + 7.
		/// Setting/measured channels write guide and avg into a column pair, and the rest write
		/// only avg. Records with bSet false are left blank.
		/// </summary>
		void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
		{
			if (ws == null)
				return;

			// Without log values the frame stays empty and the method returns quietly.
			if (logValues == null)
				return;

			int line;
			string cellAddress = string.Empty;
			// Here datum is the column of the current setting column and line is its measured
			// partner. Both are local copies, so the caller's datum is not moved.
			line = datum;
			line++;
			Common.LogValue[] values;
			if (logValues.ContainsKey(213))
			{
				values = null;
				if (logValues.TryGetValue(213, out values))
				{
					if (values != null)
					{
						// Each value array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
						// entries, since the loop indexes it without a length check.
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							//온도
							if (values[x].bSet)
							{
								// The setting (guide) goes in the left column of the pair and the
								// average in the right. For example record 0 lands on row 7 in
								// columns datum and datum + 1.
								cellAddress = ExcelCellBase.GetAddress(x + 7, datum);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].guide);
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			// Moves to the next pair of columns. After the fourth pair datum is at the original
			// datum + 6 and line at + 7.
			datum += 2;
			line = datum + 1;
			//습도
			if (logValues.ContainsKey(214))
			{
				values = null;
				if (logValues.TryGetValue(214, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, datum);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].guide);

								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);

							}
						}
					}
				}
			}

			datum += 2;
			line = datum + 1;
			//CO₂
			if (logValues.ContainsKey(246))
			{
				values = null;
				if (logValues.TryGetValue(246, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, datum);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].guide);
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			datum += 2;
			line = datum + 1;
			//제상온도
			if (logValues.ContainsKey(223))
			{
				values = null;
				if (logValues.TryGetValue(223, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, datum);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].guide);

								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);

							}
						}
					}
				}
			}

			// Moves to the first single column, the original datum + 8. Each following channel
			// then takes the next column, up to datum + 16.
			line++;
			//(기계실) 외기온도,습도
			if (logValues.ContainsKey(229))
			{
				values = null;
				if (logValues.TryGetValue(229, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								// Measured-only channels write just the average, in the same row
								// per record as the pairs.
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			if (logValues.ContainsKey(230))
			{
				values = null;
				if (logValues.TryGetValue(230, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			//(기계실) 배기온도,습도
			if (logValues.ContainsKey(231))
			{
				values = null;
				if (logValues.TryGetValue(231, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			if (logValues.ContainsKey(232))
			{
				values = null;
				if (logValues.TryGetValue(232, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			//(기계실) 혼합온도,습도
			if (logValues.ContainsKey(233))
			{
				values = null;
				if (logValues.TryGetValue(233, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			if (logValues.ContainsKey(234))
			{
				values = null;
				if (logValues.TryGetValue(234, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			//모니터링 온도 1
			if (logValues.ContainsKey(220))
			{
				values = null;
				if (logValues.TryGetValue(220, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			//모니터링 온도 2
			if (logValues.ContainsKey(221))
			{
				values = null;
				if (logValues.TryGetValue(221, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

			line++;
			//모니터링 온도 3
			if (logValues.ContainsKey(222))
			{
				values = null;
				if (logValues.TryGetValue(222, out values))
				{
					if (values != null)
					{
						for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT; x++)
						{
							if (values[x].bSet)
							{
								cellAddress = ExcelCellBase.GetAddress(x + 7, line);
								SetExcelText(ws, cellAddress, fontSize: 8f, fontName: "", bBold: false, fontColor: ref excelFontColor,
									cellColor: ref excelCellColor2, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: values[x].avg);
							}
						}
					}
				}
			}

		}

		#endregion

		#region TrendDataItems

		/// <summary>
		/// Fills items with the thirteen trend channel labels. List position i matches
		/// GetTrendDataItemAddress(i) and the slot order used in logging. Returns 13, or -1 for a
		/// null list.
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			// The list is cleared first, so a reused list never holds labels from an earlier call
			// or another controller type.
			items.Clear();
			items.Add(Res2Str("temper"));
			items.Add(Res2Str("humi"));
			items.Add("CO₂");
			items.Add(Res2Str("defrost_temper"));
			items.Add(Res2Str("oa_temper"));
			items.Add(Res2Str("oa_humi"));
			items.Add(Res2Str("ea_temper"));
			items.Add(Res2Str("ea_humi"));
			items.Add(Res2Str("mix_temp"));
			items.Add(Res2Str("mix_humi"));
			items.Add(Res2Str("monitoring_temper1"));
			items.Add(Res2Str("monitoring_temper2"));
			items.Add(Res2Str("monitoring_temper3"));
			return items.Count();
		}

		/// <summary>
		/// Maps a position in GetTrendDataItems' list to its trend address, for example 2 to 246
		/// and 10 to 220.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			// 0xFFFF (65535) is returned for any index outside 0 to 12, negatives included, so
			// callers must check for it before using the address.
			ushort ret = 0xFFFF;

			if (index == 0)
				ret = 213;
			else if (index == 1)
				ret = 214;
			else if (index == 2)
				ret = 246;
			else if (index == 3)
				ret = 223;
			else if (index == 4)
				ret = 229;
			else if (index == 5)
				ret = 230;
			else if (index == 6)
				ret = 231;
			else if (index == 7)
				ret = 232;
			else if (index == 8)
				ret = 233;
			else if (index == 9)
				ret = 234;
			else if (index == 10)
				ret = 220;
			else if (index == 11)
				ret = 221;
			else if (index == 12)
				ret = 222;

			return ret;
		}
		#endregion

		#region ! 폴링

		/// <summary>
		/// Number of request frames GetPollingData can build. Indexes 0 and 1 are valid, and
		/// anything else gives null.
		/// </summary>
		public int GetPollingDataCount()
		{
			return 2;
		}

		/// <summary>
		/// Builds an 8-byte read request: slave id, function code 3, a 16-bit start address, a
		/// 16-bit count, and a 16-bit CRC over the first six bytes. Index 0 asks for 100 words from
		/// 200 and index 1 for 116 words from 300.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			ushort CRC;
			byte[] buffer = null;

			if (index == 0)
			{
				// The local named CRC also carries the start address and count before it holds the
				// checksum, so each value is staged through BitConverter in turn.
				byte[] bytes = new byte[8];
				bytes[0] = id;
				bytes[1] = (byte)3;
				// BitConverter follows the host byte order. On a little-endian host buffer[1] is
				// the high byte, so the address goes out high byte first: 200 becomes 0x00, 0xC8.
				CRC = 200;
				buffer = BitConverter.GetBytes(CRC);
				bytes[2] = buffer[1];
				bytes[3] = buffer[0];

				// Count of 100 words. The reply to it is the 205-byte frame CheckRecvData accepts
				// as the first part: 5 + 2 × 100.
				CRC = 100;
				buffer = BitConverter.GetBytes(CRC);
				bytes[4] = buffer[1];
				bytes[5] = buffer[0];

				// The checksum covers only bytes 0 to 5. It must be computed after the id, code,
				// address and count are set, and before bytes 6 and 7 are written.
				CRC = Util.CRC.GetCRC16(bytes, 6);
				buffer = BitConverter.GetBytes(CRC);
				// The CRC bytes are written buffer[1] first, then buffer[0], the same order as the
				// address and count bytes.
				bytes[6] = buffer[1];
				bytes[7] = buffer[0];

				return bytes;
			}
			else if (index == 1)
			{
				byte[] bytes = new byte[8];
				bytes[0] = id;
				bytes[1] = (byte)3;
				// Second request: start 300 (0x01, 0x2C high byte first) with the same frame
				// layout.
				CRC = 300;
				buffer = BitConverter.GetBytes(CRC);
				bytes[2] = buffer[1];
				bytes[3] = buffer[0];

				// Count of 116 words, giving the 237-byte reply (5 + 2 × 116) that CheckRecvData
				// treats as the second part.
				CRC = 116;
				buffer = BitConverter.GetBytes(CRC);
				bytes[4] = buffer[1];
				bytes[5] = buffer[0];

				CRC = Util.CRC.GetCRC16(bytes, 6);
				buffer = BitConverter.GetBytes(CRC);
				bytes[6] = buffer[1];
				bytes[7] = buffer[0];

				return bytes;
			}
			else
			{ return null; }
		}

		#endregion

		#region ! 송/수신 패킷

		/// <summary>
		/// Puts together the two polling replies into one buffer. Only a 205-byte frame can start
		/// the buffer, and only a 237-byte frame can complete it. Returns true only when the second
		/// part has been appended. Any frame of the wrong length for the current stage empties the
		/// buffer, so polling starts again from the first part.
		/// </summary>
		public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
		{
			// A buffering count of zero means no first part is held yet, so this frame must be the
			// 205-byte reply to request 0.
			if (controller.DataBufferingCount == 0x00)
			{
				if (length == 205)
				{
					// Keeps bytes 0 to 202 (length - 2 = 203 bytes), so the frame's front bytes
					// stay in the buffer and the last two bytes are dropped. Returns false, since
					// the second part is still missing.
					controller.BufferingData(packet, 0, length - 2);
				}
				else
				{ controller.ClearDataBuffer(); }
			}
			else
			{
				// With a first part already held, only the 237-byte reply to request 1 is
				// accepted.
				if (length == 237)
				{
					// Appends from byte 3 to the end of the frame, 234 bytes. The front three
					// bytes of the second frame are not stored twice.
					controller.BufferingData(packet, 0x03, length - 0x03);
					return true;
				}
				else
				{ controller.ClearDataBuffer(); }
			}

			// False means "not complete yet" after a first part, or "rejected and reset" after a
			// wrong length.
			return false;
		}
		#endregion

		#region 로그 인쇄

		#region 로그 프린트 배치 상수값 (Trend 뷰와 동일하게 보이게 할 것이면 Trend 뷰의 상수값과 동일하게 설정해 줘야 한다. (필요에 따라 가감해서 사용하기 바람)

		/// <summary>
		/// Sum of the printed column widths: four 100-pixel pairs plus nine 50-pixel single
		/// columns, 400 + 450 = 850.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 850;
		}

		/// <summary>
		/// Draws one printed page for the controller. There is a title strip, a header row, a
		/// sub-header row, and then rowcount rows of 20 pixels for each channel. Page numbers come
		/// in 1-based and select records from PageNo - 1 times DAILY_REPORT_RECORD_COUNT_PER_PAGE
		/// onward.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
		{
			// Vertical positions are fixed: the name at 70 (30 high), titles at 100, sub-headers
			// at 120, and data from 140.
			int topOffset = 70;
			int printWidth = GetPrintPageWidth();
			int rowcount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			int col;
			int row;

			// The last page may hold a different number of rows,
			// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE, while its first record is still placed by
			// the full-page size.
			if (PageNo == DAILY_REPORT_PAGE_COUNT)
				rowcount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

			// Changes the 1-based page number to a 0-based page index. Page 0 is left as 0 and so
			// prints the same records as page 1. For example page 2 starts at record
			// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
			if (PageNo!=0)
				PageNo--;

			//컨트롤러 명을 한 셀에 제목 달고 배경넣어 출력
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, 30, mSFAlignmentCenter);

			//타이틀 출력
			topOffset += 30;
			// The header x offsets must match the data columns below: pairs at 0, 100, 200 and
			// 300, then single 50-pixel columns from 400 to 800.
			DrawTextWithRect(Res2Str("temper"),g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 300, topOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("monitoring_temper1"), g, mNormalFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("monitoring_temper2"), g, mNormalFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("monitoring_temper3"), g, mNormalFont, leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);

			//각 항목별 설정값, 측정값 항목 추가
			topOffset += 20;
			// Sub-headers under each pair read setting then measured. Each single column from 400
			// on reads measured only.
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
			
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
			
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);

			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);

			//타이틀
			topOffset += 20;

			// Each channel is drawn down the page from this same top. topOffset is reset to it
			// before every channel, so the columns sit side by side.
			int tempTopOffset = topOffset;
			Common.LogValue[] values;
			if (logValues.ContainsKey(213))
			{
				values = null;
				if (logValues.TryGetValue(213, out values))
				{
					if (values != null)
					{
						// The record index is row + PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE,
						// so the array must reach the last record of the page. Records with bSet
						// true print guide and avg, and unset ones get empty boxes so the grid
						// stays whole.
						for (row = 0; row < rowcount; row++)
						{
							//온도
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								// An empty outline keeps the grid lines where no value was
								// recorded.
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				// When the channel key is missing, the column still gets a full set of empty
				// boxes. If the key is present but its array is null, nothing at all is drawn for
				// that column.
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20);
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			// Back to the first data row for the next pair of columns, at x offset 100.
			topOffset = tempTopOffset;
			//습도
			if (logValues.ContainsKey(214))
			{
				values = null;
				if (logValues.TryGetValue(214, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20);
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			topOffset = tempTopOffset;
			//CO₂
			if (logValues.ContainsKey(246))
			{
				values = null;
				if (logValues.TryGetValue(246, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, topOffset, 50, 20);
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 250, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, topOffset, 50, 20);
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 250, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			topOffset = tempTopOffset;
			//제상온도
			if (logValues.ContainsKey(223))
			{
				values = null;
				if (logValues.TryGetValue(223, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 300, topOffset, 50, 20);
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 350, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 300, topOffset, 50, 20);
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 350, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 외기온도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(229))
			{
				values = null;
				if (logValues.TryGetValue(229, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								// Single-value channels print only the average in their one
								// 50-pixel column.
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 400, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				// Missing single-value channels also get empty boxes for every row on the page.
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 400, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 외기습도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(230))
			{
				values = null;
				if (logValues.TryGetValue(230, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 450, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 450, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 배기온도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(231))
			{
				values = null;
				if (logValues.TryGetValue(231, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 500, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 500, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 배기습도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(232))
			{
				values = null;
				if (logValues.TryGetValue(232, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 550, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 550, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 혼합온도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(233))
			{
				values = null;
				if (logValues.TryGetValue(233, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 600, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 600, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//(기계실) 혼합습도
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(234))
			{
				values = null;
				if (logValues.TryGetValue(234, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 650, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 650, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//모니터링 온도 1
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(220))
			{
				values = null;
				if (logValues.TryGetValue(220, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 700, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 700, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//모니터링 온도 2
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(221))
			{
				values = null;
				if (logValues.TryGetValue(221, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 750, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 750, topOffset, 50, 20);
					topOffset += 20;
				}
			}

			//모니터링 온도 3
			topOffset = tempTopOffset;
			if (logValues.ContainsKey(222))
			{
				values = null;
				if (logValues.TryGetValue(222, out values))
				{
					if (values != null)
					{
						for (row = 0; row < rowcount; row++)
						{
							if (values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(values[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 800, topOffset, 50, 20);
							}
							topOffset += 20;
						}
					}
				}
			}
			else
			{
				for (row = 0; row < rowcount; row++)
				{
					g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 800, topOffset, 50, 20);
					topOffset += 20;
				}
			}
		}
		#endregion

		#endregion

		#region ! 디테일 뷰, 컨트롤러 아이템, FPP

		/// <summary>
		/// Creates a new detail view for the controller and initialises its UI before returning it.
		/// Each call gives a separate view.
		/// </summary>
		public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
		{
			XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_HVACCO2License_DDC470_V100(controller, controller.Name);
			detailView.InitializeUI();
			return detailView;
		}

		/// <summary>
		/// Builds the summary tile with four labelled values and placeholder text ("-0℃ / -0%" and
		/// "-0℃"). The placeholders stay until UpdateUIForControllerItem first fills them from a
		/// packet.
		/// </summary>
		public XControls.ControllerItem GetControllerItem(Common.Controller controller)
		{
			// The first value joins temperature and humidity, and values two to four are single
			// temperatures, matching the four readings written by UpdateUIForControllerItem.
			return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
		}

		/// <summary>
		/// On a missed reply the tile resets its own displayed data. The controller object is not
		/// used.
		/// </summary>
		public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Refreshes the tile from a received packet. Signed words at 213, 214, 229, 231 and 233
		/// are tenths and print with one decimal. The words at 361, 362 and 363 decide whether
		/// values two to four are shown at all.
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
		{
			byte[] buffer = new byte[2];

			// Read as signed, so below-zero readings keep their sign. For example 235 shows
			// "23.5℃" and -15 shows "-1.5℃".
			short tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
			item.Value1Current = String.Format("{0:F1}℃", (double)tempValue * 0.1);

			tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
			// Appended to the temperature text, giving a combined value such as "23.5℃ / 45.0%".
			item.Value1Current += String.Format(" / {0:F1}%", (double)tempValue * 0.1);


			tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
			item.Value2Current = String.Format("{0:F1}℃", (double)tempValue * 0.1);

			// Zero hides the second value and any nonzero reading shows it. The same rule uses 362
			// for the third value and 363 for the fourth.
			int iValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 361);
			if (iValue == 0)
				item.IsShowValue2 = false;
			else
				item.IsShowValue2 = true;

			tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
			item.Value3Current = String.Format("{0:F1}℃", (double)tempValue * 0.1);

			iValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 362);
			if (iValue == 0)
				item.IsShowValue3 = false;
			else
				item.IsShowValue3 = true;

			tempValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 233);
			item.Value4Current = String.Format("{0:F1}℃", (double)tempValue * 0.1);

			iValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 363);
			if (iValue == 0)
				item.IsShowValue4 = false;
			else
				item.IsShowValue4 = true;

			// The run and warning flags are copied from the controller, so they reflect the
			// controller's last stored state rather than being decoded from this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			// A packet reached this method, so the tile is marked connected.
			// NoReplyForControllerItem handles the opposite case.
			item.IsConnected = true;
		}

		/// <summary>
		/// Floor plan updates are passed on to the shared instance of
		/// FPP_HVACCO2VentCtrl_DDC470_V150, which reads the packet itself.
		/// </summary>
		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			XProtocol.FPPProcess.FPP_HVACCO2VentCtrl_DDC470_V150.Instance.UpdateFPP(panel, controller, packet);
		}
		#endregion

		#region ! 명령어 처리부

		/// <summary>
		/// Starts or stops the controller by writing bit 0 of word 252, the same bit
		/// CheckControllerIsRunning reads. The log entry uses the "run_handling" label and the
		/// texts "Run" and "Stop".
		/// </summary>
		public void RunControl(Common.Controller controller, bool bRun)
		{
			XProtocolManager.Instance().ChangeBit(controller: controller, itemName: Res2Str("run_handling"), address: 252, bit_mask: 1, bOn: bRun, onStr: "Run", offStr: "Stop");
		}

		public void SetClock(Common.Controller controller)
		{
		}

		#endregion

		public PT_HVACCO2License_DDC470_V100()
		{ }
	}
}
