/*
 * Drives the on-screen animation of a two-loop refrigeration diagram by starting and stopping the
 * named controls built from the XAML. A caller names an element by a string key through
 * ControlByString, which hands the run flag to a matching Ani_ handler. Each handler compares the
 * request with a cached bool and calls Run or Stop on its control only when the state changes,
 * then records the new state. The pump handlers also move a fixed group of pipe controls, and
 * TurnValue21 sets the three-way valve sv21 from a byte position. InitializeComponent must run
 * first, because every handler uses controls it creates.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using HVACControlLibrary;

namespace Facilities
{
	/// <summary>
	/// Interaction logic for BinaryRefrigerator.xaml
	/// </summary>

	public partial class BinaryRefrigerator : BaseAnimation
	{
		/// <summary>
		/// Each flag caches the last state sent to one control, not the control's real state. All
		/// start false, so a first request to stop does nothing and a control keeps whatever the
		/// markup gave it.
		/// </summary>
		private bool bRunHComp = false;
		private bool bRunCComp = false;
		private bool bRunHPump = false;
		private bool bRunCPump = false;
		private bool bRunSV11 = false;
		private bool bRunSV12 = false;
		private bool bRunSV20 = false;
		private bool bRunSV23 = false;
		private bool bRunSV25 = false;
		private bool bRunSV26 = false;
		private bool bRunSV27 = false;
		private bool bRunSV29 = false;
		private bool bRunFan = false;
		private bool bRunCond = false;
		/// <summary>
		/// Last position index passed to TurnValue21. It starts at 0, so a first call with 0 does
		/// not turn sv21, and the valve keeps its markup position.
		/// </summary>
		private byte mValve21Pos = 0;
		/// <summary>
		/// Red pipe flags exist only for pipes with their own handler. rpipe12 through rpipe19 have
		/// none here because Ani_HPump moves them.
		/// </summary>
		private bool bRunRedPipe1 = false;
		private bool bRunRedPipe2 = false;
		private bool bRunRedPipe3 = false;
		private bool bRunRedPipe4 = false;
		private bool bRunRedPipe5 = false;
		private bool bRunRedPipe6 = false;
		private bool bRunRedPipe7 = false;
		private bool bRunRedPipe8 = false;
		private bool bRunRedPipe9 = false;
		private bool bRunRedPipe10 = false;
		private bool bRunRedPipe11 = false;
		private bool bRunRedPipe20 = false;
		/// <summary>
		/// One flag per green pipe handler, gpipe1 through gpipe21, each read and written only by
		/// its own Ani_GPipe method.
		/// </summary>
		private bool bRunGreenPipe1 = false;
		private bool bRunGreenPipe2 = false;
		private bool bRunGreenPipe3 = false;
		private bool bRunGreenPipe4 = false;
		private bool bRunGreenPipe5 = false;
		private bool bRunGreenPipe6 = false;
		private bool bRunGreenPipe7 = false;
		private bool bRunGreenPipe8 = false;
		private bool bRunGreenPipe9 = false;
		private bool bRunGreenPipe10 = false;
		private bool bRunGreenPipe11 = false;
		private bool bRunGreenPipe12 = false;
		private bool bRunGreenPipe13 = false;
		private bool bRunGreenPipe14 = false;
		private bool bRunGreenPipe15 = false;
		private bool bRunGreenPipe16 = false;
		private bool bRunGreenPipe17 = false;
		private bool bRunGreenPipe18 = false;
		private bool bRunGreenPipe19 = false;
		private bool bRunGreenPipe20 = false;
		private bool bRunGreenPipe21 = false;
		/// <summary>
		/// Blue flags start at 7 because bpipe1 to bpipe5 move with Ani_CPump and have no cached
		/// state of their own.
		/// </summary>
		private bool bRunBluePipe7 = false;
		private bool bRunBluePipe8 = false;
		private bool bRunBluePipe9 = false;
		private bool bRunBluePipe10 = false;
		private bool bRunBluePipe11 = false;
		private bool bRunBluePipe12 = false;
		private bool bRunBluePipe13 = false;
		private bool bRunBluePipe14 = false;
		private bool bRunBluePipe15 = false;
		private bool bRunBluePipe16 = false;
		private bool bRunBluePipe17 = false;
		private bool bRunBluePipe18 = false;
		private bool bRunBluePipe19 = false;
		private bool bRunBluePipe20 = false;
		private bool bRunBluePipe21 = false;
		private bool bRunBluePipe22 = false;
		private bool bRunBluePipe23 = false;
		private bool bRunBluePipe24 = false;
		private bool bRunBluePipe25 = false;
		private bool bRunBluePipe26 = false;
		private bool bRunBluePipe27 = false;
		private bool bRunBluePipe28 = false;
		private bool bRunBluePipe29 = false;

		/// <summary>
		/// InitializeComponent creates the named controls (fan, hcomp, sv11, rpipe1 and so on) that
		/// every handler calls into. AniName is then set on the base class.
		/// </summary>
		public BinaryRefrigerator()
		{
			InitializeComponent();
			AniName = "BinaryRefrigerator";
		}

		/// <summary>
		/// Maps a byte to one of three valve positions, turning sv21 only when the stored index
		/// differs from the request.
		/// </summary>
		public void TurnValue21(byte pos)
		{
			// Same-value calls return at once, so polling with an unchanged position does not turn
			// the valve again.
			if (mValve21Pos != pos)
			{
				// 0 gives Up and 1 gives Middle; every other value gives Down, so 2 and 255 both
				// give Down.
				if (pos == 0)
					sv21.Turn(SolenoidValve3.POS.Up);
				else if (pos == 1)
					sv21.Turn(SolenoidValve3.POS.Middle);
				else
					sv21.Turn(SolenoidValve3.POS.Down);

				// The raw byte is stored, not the chosen position. Sending 2 and then 255 counts
				// as a change and calls Turn(Down) a second time.
				mValve21Pos = pos;
			}
		}

		/// <summary>
		/// Looks up the key with an exact, case-sensitive string match. An unknown key matches no
		/// case and is ignored without error, and so is a null key, because a switch on a null
		/// string falls through every case here.
		/// </summary>
		public override void ControlByString(string prop, bool bRun)
		{
			switch (prop)
			{
				// The first keys are the equipment: compressors, pumps, solenoid valves, fan and
				// condenser. Each key maps to the handler with the same suffix.
				case "HComp":
					Ani_HComp(bRun);
					break;

				case "CComp":
					Ani_CComp(bRun);
					break;

				case "HPump":
					Ani_HPump(bRun);
					break;

				case "CPump":
					Ani_CPump(bRun);
					break;

				case "SV11":
					Ani_SV11(bRun);
					break;

				case "SV12":
					Ani_SV12(bRun);
					break;

				case "SV20":
					Ani_SV20(bRun);
					break;

				case "SV23":
					Ani_SV23(bRun);
					break;

				case "SV25":
					Ani_SV25(bRun);
					break;

				case "SV26":
					Ani_SV26(bRun);
					break;

				case "SV27":
					Ani_SV27(bRun);
					break;

				case "SV29":
					Ani_SV29(bRun);
					break;

				case "Fan":
					Ani_Fan(bRun);
					break;

				case "Cond":
					Ani_Cond(bRun);
					break;

				// There are no keys for RPipe12 to RPipe19. Those pipes can only be moved through
				// the "HPump" key.
				case "RPipe1":
					Ani_RPipe1(bRun);
					break;

				case "RPipe2":
					Ani_RPipe2(bRun);
					break;

				case "RPipe3":
					Ani_RPipe3(bRun);
					break;

				case "RPipe4":
					Ani_RPipe4(bRun);
					break;

				case "RPipe5":
					Ani_RPipe5(bRun);
					break;

				case "RPipe6":
					Ani_RPipe6(bRun);
					break;

				case "RPipe7":
					Ani_RPipe7(bRun);
					break;

				case "RPipe8":
					Ani_RPipe8(bRun);
					break;

				case "RPipe9":
					Ani_RPipe9(bRun);
					break;

				case "RPipe10":
					Ani_RPipe10(bRun);
					break;

				case "RPipe11":
					Ani_RPipe11(bRun);
					break;

				case "RPipe20":
					Ani_RPipe20(bRun);
					break;

				// Green pipe keys run in order from GPipe1 to GPipe21, each passing bRun straight
				// to its own handler.
				case "GPipe1":
					Ani_GPipe1(bRun);
					break;

				case "GPipe2":
					Ani_GPipe2(bRun);
					break;

				case "GPipe3":
					Ani_GPipe3(bRun);
					break;

				case "GPipe4":
					Ani_GPipe4(bRun);
					break;

				case "GPipe5":
					Ani_GPipe5(bRun);
					break;

				case "GPipe6":
					Ani_GPipe6(bRun);
					break;

				case "GPipe7":
					Ani_GPipe7(bRun);
					break;

				case "GPipe8":
					Ani_GPipe8(bRun);
					break;

				case "GPipe9":
					Ani_GPipe9(bRun);
					break;

				case "GPipe10":
					Ani_GPipe10(bRun);
					break;

				case "GPipe11":
					Ani_GPipe11(bRun);
					break;

				case "GPipe12":
					Ani_GPipe12(bRun);
					break;

				case "GPipe13":
					Ani_GPipe13(bRun);
					break;

				case "GPipe14":
					Ani_GPipe14(bRun);
					break;

				case "GPipe15":
					Ani_GPipe15(bRun);
					break;

				case "GPipe16":
					Ani_GPipe16(bRun);
					break;

				case "GPipe17":
					Ani_GPipe17(bRun);
					break;

				case "GPipe18":
					Ani_GPipe18(bRun);
					break;

				case "GPipe19":
					Ani_GPipe19(bRun);
					break;

				case "GPipe20":
					Ani_GPipe20(bRun);
					break;

				case "GPipe21":
					Ani_GPipe21(bRun);
					break;

				// Blue keys begin at BPipe7. Pipes 1 to 5 follow the "CPump" key, and no key here
				// names BPipe6.
				case "BPipe7":
					Ani_BPipe7(bRun);
					break;

				case "BPipe8":
					Ani_BPipe8(bRun);
					break;

				case "BPipe9":
					Ani_BPipe9(bRun);
					break;

				case "BPipe10":
					Ani_BPipe10(bRun);
					break;

				case "BPipe11":
					Ani_BPipe11(bRun);
					break;

				case "BPipe12":
					Ani_BPipe12(bRun);
					break;

				case "BPipe13":
					Ani_BPipe13(bRun);
					break;

				case "BPipe14":
					Ani_BPipe14(bRun);
					break;

				case "BPipe15":
					Ani_BPipe15(bRun);
					break;

				case "BPipe16":
					Ani_BPipe16(bRun);
					break;

				case "BPipe17":
					Ani_BPipe17(bRun);
					break;

				case "BPipe18":
					Ani_BPipe18(bRun);
					break;

				case "BPipe19":
					Ani_BPipe19(bRun);
					break;

				case "BPipe20":
					Ani_BPipe20(bRun);
					break;

				case "BPipe21":
					Ani_BPipe21(bRun);
					break;

				case "BPipe22":
					Ani_BPipe22(bRun);
					break;

				case "BPipe23":
					Ani_BPipe23(bRun);
					break;

				case "BPipe24":
					Ani_BPipe24(bRun);
					break;

				case "BPipe25":
					Ani_BPipe25(bRun);
					break;

				case "BPipe26":
					Ani_BPipe26(bRun);
					break;

				case "BPipe27":
					Ani_BPipe27(bRun);
					break;

				case "BPipe28":
					Ani_BPipe28(bRun);
					break;

				case "BPipe29":
					Ani_BPipe29(bRun);
					break;
			}
		}

		//Equipment
		public void Ani_Fan(bool bRun)
		{
			// Every Ani_ handler has the same guard: skip when the cached flag already equals the
			// request. This keeps repeated identical requests from restarting an animation.
			if (bRunFan != bRun)
			{
				if (bRun)
				{
					fan.Run();
				}
				else
				{
					fan.Stop();
				}

				// The flag is written only after Run or Stop returns. If either call throws, the
				// old value stays and the next identical request tries again.
				bRunFan = bRun;
			}
		}

		/// <summary>
		/// The condenser toggle works like the fan's, with its own flag, so the two move
		/// independently.
		/// </summary>
		public void Ani_Cond(bool bRun)
		{
			if (bRunCond != bRun)
			{
				if (bRun)
				{
					cond.Run();
				}
				else
				{
					cond.Stop();
				}

				bRunCond = bRun;
			}
		}

		/// <summary>
		/// The hot-side compressor's flag is separate from the hot-side pump's, so either can run
		/// while the other is stopped.
		/// </summary>
		public void Ani_HComp( bool bRun )
		{
			if ( bRunHComp != bRun )
			{
				if ( bRun )
				{
					hcomp.Run();
				}
				else
				{
					hcomp.Stop();
				}

				bRunHComp = bRun;
			}
		}

		/// <summary>
		/// Each solenoid valve handler drives one control, through Run and Stop, not through the
		/// position logic used for sv21.
		/// </summary>
		public void Ani_SV11( bool bRun )
		{
			if ( bRunSV11 != bRun )
			{
				if ( bRun )
				{
					sv11.Run();
				}
				else
				{
					sv11.Stop();
				}

				bRunSV11 = bRun;
			}
		}

		/// <summary>
		/// Same guard pattern for sv12, independent of sv11.
		/// </summary>
		public void Ani_SV12( bool bRun )
		{
			if ( bRunSV12 != bRun )
			{
				if ( bRun )
				{
					sv12.Run();
				}
				else
				{
					sv12.Stop();
				}

				bRunSV12 = bRun;
			}
		}

		/// <summary>
		/// Moves the hot pump together with a fixed set of red pipes under one flag. Turning HPump
		/// on also sets those pipes running.
		/// </summary>
		public void Ani_HPump( bool bRun )
		{
			if ( bRunHPump != bRun )
			{
				if ( bRun )
				{
					hpump.Run();
					// The pipes started here are rpipe12, rpipe13 and rpipe15 through rpipe19. Any
					// pipe left out of this list is not moved by this handler.
					rpipe12.Run();
					rpipe13.Run();
					rpipe15.Run();
					rpipe16.Run();
					rpipe17.Run();
					rpipe18.Run();
					rpipe19.Run();
				}
				else
				{
					// The stop branch lists the same controls as the run branch, so the group
					// always changes together.
					hpump.Stop();
					rpipe12.Stop();
					rpipe13.Stop();
					rpipe15.Stop();
					rpipe16.Stop();
					rpipe17.Stop();
					rpipe18.Stop();
					rpipe19.Stop();
				}

				// One flag covers the pump and its whole pipe group. No other handler here changes
				// those pipes, so the flag also reflects their state.
				bRunHPump = bRun;
			}
		}

		/// <summary>
		/// Cold-side compressor toggle, tracked apart from the cold pump.
		/// </summary>
		public void Ani_CComp( bool bRun )
		{
			if ( bRunCComp != bRun )
			{
				if ( bRun )
				{
					ccomp.Run();
				}
				else
				{
					ccomp.Stop();
				}

				bRunCComp = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv20 is toggled through its own cached flag.
		/// </summary>
		public void Ani_SV20( bool bRun )
		{
			if ( bRunSV20 != bRun )
			{
				if ( bRun )
				{
					sv20.Run();
				}
				else
				{
					sv20.Stop();
				}

				bRunSV20 = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv23 is toggled through its own cached flag.
		/// </summary>
		public void Ani_SV23( bool bRun )
		{
			if ( bRunSV23 != bRun )
			{
				if ( bRun )
				{
					sv23.Run();
				}
				else
				{
					sv23.Stop();
				}

				bRunSV23 = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv25 is toggled through its own cached flag.
		/// </summary>
		public void Ani_SV25( bool bRun )
		{
			if ( bRunSV25 != bRun )
			{
				if ( bRun )
				{
					sv25.Run();
				}
				else
				{
					sv25.Stop();
				}

				bRunSV25 = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv29 is toggled through its own cached flag; its place here, before sv26,
		/// does not affect behaviour.
		/// </summary>
		public void Ani_SV29( bool bRun )
		{
			if ( bRunSV29 != bRun )
			{
				if ( bRun )
				{
					sv29.Run();
				}
				else
				{
					sv29.Stop();
				}

				bRunSV29 = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv26 is toggled through its own cached flag.
		/// </summary>
		public void Ani_SV26( bool bRun )
		{
			if ( bRunSV26 != bRun )
			{
				if ( bRun )
				{
					sv26.Run();
				}
				else
				{
					sv26.Stop();
				}

				bRunSV26 = bRun;
			}
		}

		/// <summary>
		/// Solenoid valve sv27 is toggled through its own cached flag.
		/// </summary>
		public void Ani_SV27( bool bRun )
		{
			if ( bRunSV27 != bRun )
			{
				if ( bRun )
				{
					sv27.Run();
				}
				else
				{
					sv27.Stop();
				}

				bRunSV27 = bRun;
			}
		}

		/// <summary>
		/// Moves the cold pump with blue pipes bpipe1 to bpipe5 under one flag, the same way HPump
		/// moves its red group.
		/// </summary>
		public void Ani_CPump( bool bRun )
		{
			if ( bRunCPump != bRun )
			{
				if ( bRun )
				{
					cpump.Run();
					bpipe1.Run();
					bpipe2.Run();
					bpipe3.Run();
					bpipe4.Run();
					bpipe5.Run();
				}
				else
				{
					// Stopping releases the same five pipes that the run branch started, in the
					// same order.
					cpump.Stop();
					bpipe1.Stop();
					bpipe2.Stop();
					bpipe3.Stop();
					bpipe4.Stop();
					bpipe5.Stop();
				}

				// The flag is stored once for the whole group, after all six controls have been
				// told to change.
				bRunCPump = bRun;
			}
		}

		//Red Pipe
		public void Ani_RPipe1( bool bRun )
		{
			// Each red pipe handler moves a single pipe control. Requests for other pipes never
			// change its flag.
			if ( bRunRedPipe1 != bRun )
			{
				if ( bRun )
				{
					rpipe1.Run();
				}
				else
				{
					rpipe1.Stop();
				}

				bRunRedPipe1 = bRun;
			}
		}

		public void Ani_RPipe2( bool bRun )
		{
			if ( bRunRedPipe2 != bRun )
			{
				if ( bRun )
				{
					rpipe2.Run();
				}
				else
				{
					rpipe2.Stop();
				}

				bRunRedPipe2 = bRun;
			}
		}

		public void Ani_RPipe3( bool bRun )
		{
			if ( bRunRedPipe3 != bRun )
			{
				if ( bRun )
				{
					rpipe3.Run();
				}
				else
				{
					rpipe3.Stop();
				}

				bRunRedPipe3 = bRun;
			}
		}

		public void Ani_RPipe4( bool bRun )
		{
			if ( bRunRedPipe4 != bRun )
			{
				if ( bRun )
				{
					rpipe4.Run();
				}
				else
				{
					rpipe4.Stop();
				}

				bRunRedPipe4 = bRun;
			}
		}

		public void Ani_RPipe5( bool bRun )
		{
			if ( bRunRedPipe5 != bRun )
			{
				if ( bRun )
				{
					rpipe5.Run();
				}
				else
				{
					rpipe5.Stop();
				}

				bRunRedPipe5 = bRun;
			}
		}

		public void Ani_RPipe6( bool bRun )
		{
			if ( bRunRedPipe6 != bRun )
			{
				if ( bRun )
				{
					rpipe6.Run();
				}
				else
				{
					rpipe6.Stop();
				}

				bRunRedPipe6 = bRun;
			}
		}

		public void Ani_RPipe7( bool bRun )
		{
			if ( bRunRedPipe7 != bRun )
			{
				if ( bRun )
				{
					rpipe7.Run();
				}
				else
				{
					rpipe7.Stop();
				}

				bRunRedPipe7 = bRun;
			}
		}

		public void Ani_RPipe8( bool bRun )
		{
			if ( bRunRedPipe8 != bRun )
			{
				if ( bRun )
				{
					rpipe8.Run();
				}
				else
				{
					rpipe8.Stop();
				}

				bRunRedPipe8 = bRun;
			}
		}

		public void Ani_RPipe9( bool bRun )
		{
			if ( bRunRedPipe9 != bRun )
			{
				if ( bRun )
				{
					rpipe9.Run();
				}
				else
				{
					rpipe9.Stop();
				}

				bRunRedPipe9 = bRun;
			}
		}

		public void Ani_RPipe10( bool bRun )
		{
			if ( bRunRedPipe10 != bRun )
			{
				if ( bRun )
				{
					rpipe10.Run();
				}
				else
				{
					rpipe10.Stop();
				}

				bRunRedPipe10 = bRun;
			}
		}

		public void Ani_RPipe11( bool bRun )
		{
			if ( bRunRedPipe11 != bRun )
			{
				if ( bRun )
				{
					rpipe11.Run();
				}
				else
				{
					rpipe11.Stop();
				}

				bRunRedPipe11 = bRun;
			}
		}

		/// <summary>
		/// rpipe20 has its own handler and key, separate from the rpipe12 to rpipe19 group driven
		/// by the hot pump.
		/// </summary>
		public void Ani_RPipe20( bool bRun )
		{
			if ( bRunRedPipe20 != bRun )
			{
				if ( bRun )
				{
					rpipe20.Run();
				}
				else
				{
					rpipe20.Stop();
				}

				bRunRedPipe20 = bRun;
			}
		}

		//Green Pipe
		public void Ani_GPipe1( bool bRun )
		{
			// Green pipe handlers have no pump group, so each of gpipe1 to gpipe21 moves only
			// through its own key.
			if ( bRunGreenPipe1 != bRun )
			{
				if ( bRun )
				{
					gpipe1.Run();
				}
				else
				{
					gpipe1.Stop();
				}

				bRunGreenPipe1 = bRun;
			}
		}

		public void Ani_GPipe2( bool bRun )
		{
			if ( bRunGreenPipe2 != bRun )
			{
				if ( bRun )
				{
					gpipe2.Run();
				}
				else
				{
					gpipe2.Stop();
				}

				bRunGreenPipe2 = bRun;
			}
		}

		public void Ani_GPipe3( bool bRun )
		{
			if ( bRunGreenPipe3 != bRun )
			{
				if ( bRun )
				{
					gpipe3.Run();
				}
				else
				{
					gpipe3.Stop();
				}

				bRunGreenPipe3 = bRun;
			}
		}

		public void Ani_GPipe4( bool bRun )
		{
			if ( bRunGreenPipe4 != bRun )
			{
				if ( bRun )
				{
					gpipe4.Run();
				}
				else
				{
					gpipe4.Stop();
				}

				bRunGreenPipe4 = bRun;
			}
		}

		public void Ani_GPipe5( bool bRun )
		{
			if ( bRunGreenPipe5 != bRun )
			{
				if ( bRun )
				{
					gpipe5.Run();
				}
				else
				{
					gpipe5.Stop();
				}

				bRunGreenPipe5 = bRun;
			}
		}

		public void Ani_GPipe6( bool bRun )
		{
			if ( bRunGreenPipe6 != bRun )
			{
				if ( bRun )
				{
					gpipe6.Run();
				}
				else
				{
					gpipe6.Stop();
				}

				bRunGreenPipe6 = bRun;
			}
		}

		public void Ani_GPipe7( bool bRun )
		{
			if ( bRunGreenPipe7 != bRun )
			{
				if ( bRun )
				{
					gpipe7.Run();
				}
				else
				{
					gpipe7.Stop();
				}

				bRunGreenPipe7 = bRun;
			}
		}

		public void Ani_GPipe8( bool bRun )
		{
			if ( bRunGreenPipe8 != bRun )
			{
				if ( bRun )
				{
					gpipe8.Run();
				}
				else
				{
					gpipe8.Stop();
				}

				bRunGreenPipe8 = bRun;
			}
		}

		public void Ani_GPipe9( bool bRun )
		{
			if ( bRunGreenPipe9 != bRun )
			{
				if ( bRun )
				{
					gpipe9.Run();
				}
				else
				{
					gpipe9.Stop();
				}

				bRunGreenPipe9 = bRun;
			}
		}

		public void Ani_GPipe10( bool bRun )
		{
			if ( bRunGreenPipe10 != bRun )
			{
				if ( bRun )
				{
					gpipe10.Run();
				}
				else
				{
					gpipe10.Stop();
				}

				bRunGreenPipe10 = bRun;
			}
		}

		public void Ani_GPipe11( bool bRun )
		{
			if ( bRunGreenPipe11 != bRun )
			{
				if ( bRun )
				{
					gpipe11.Run();
				}
				else
				{
					gpipe11.Stop();
				}

				bRunGreenPipe11 = bRun;
			}
		}

		public void Ani_GPipe12( bool bRun )
		{
			if ( bRunGreenPipe12 != bRun )
			{
				if ( bRun )
				{
					gpipe12.Run();
				}
				else
				{
					gpipe12.Stop();
				}

				bRunGreenPipe12 = bRun;
			}
		}

		public void Ani_GPipe13( bool bRun )
		{
			if ( bRunGreenPipe13 != bRun )
			{
				if ( bRun )
				{
					gpipe13.Run();
				}
				else
				{
					gpipe13.Stop();
				}

				bRunGreenPipe13 = bRun;
			}
		}

		public void Ani_GPipe14( bool bRun )
		{
			if ( bRunGreenPipe14 != bRun )
			{
				if ( bRun )
				{
					gpipe14.Run();
				}
				else
				{
					gpipe14.Stop();
				}

				bRunGreenPipe14 = bRun;
			}
		}

		public void Ani_GPipe15( bool bRun )
		{
			if ( bRunGreenPipe15 != bRun )
			{
				if ( bRun )
				{
					gpipe15.Run();
				}
				else
				{
					gpipe15.Stop();
				}

				bRunGreenPipe15 = bRun;
			}
		}

		/// <summary>
		/// As with the other green pipes, gpipe16 changes only when the request differs from its
		/// cached flag.
		/// </summary>
		public void Ani_GPipe16( bool bRun )
		{
			if ( bRunGreenPipe16 != bRun )
			{
				if ( bRun )
				{
					gpipe16.Run();
				}
				else
				{
					gpipe16.Stop();
				}

				bRunGreenPipe16 = bRun;
			}
		}

		public void Ani_GPipe17( bool bRun )
		{
			if ( bRunGreenPipe17 != bRun )
			{
				if ( bRun )
				{
					gpipe17.Run();
				}
				else
				{
					gpipe17.Stop();
				}

				bRunGreenPipe17 = bRun;
			}
		}

		public void Ani_GPipe18( bool bRun )
		{
			if ( bRunGreenPipe18 != bRun )
			{
				if ( bRun )
				{
					gpipe18.Run();
				}
				else
				{
					gpipe18.Stop();
				}

				bRunGreenPipe18 = bRun;
			}
		}

		public void Ani_GPipe19( bool bRun )
		{
			if ( bRunGreenPipe19 != bRun )
			{
				if ( bRun )
				{
					gpipe19.Run();
				}
				else
				{
					gpipe19.Stop();
				}

				bRunGreenPipe19 = bRun;
			}
		}

		public void Ani_GPipe20( bool bRun )
		{
			if ( bRunGreenPipe20 != bRun )
			{
				if ( bRun )
				{
					gpipe20.Run();
				}
				else
				{
					gpipe20.Stop();
				}

				bRunGreenPipe20 = bRun;
			}
		}

		/// <summary>
		/// Last green handler. Its flag is read and written only here.
		/// </summary>
		public void Ani_GPipe21( bool bRun )
		{
			if ( bRunGreenPipe21 != bRun )
			{
				if ( bRun )
				{
					gpipe21.Run();
				}
				else
				{
					gpipe21.Stop();
				}

				bRunGreenPipe21 = bRun;
			}
		}

		//Blue Pipe
		public void Ani_BPipe7( bool bRun )
		{
			// Blue handlers from here on cover bpipe7 to bpipe29 one by one, unlike bpipe1 to
			// bpipe5, which follow the cold pump.
			if ( bRunBluePipe7 != bRun )
			{
				if ( bRun )
				{
					bpipe7.Run();
				}
				else
				{
					bpipe7.Stop();
				}

				bRunBluePipe7 = bRun;
			}
		}

		public void Ani_BPipe8( bool bRun )
		{
			if ( bRunBluePipe8 != bRun )
			{
				if ( bRun )
				{
					bpipe8.Run();
				}
				else
				{
					bpipe8.Stop();
				}

				bRunBluePipe8 = bRun;
			}
		}

		public void Ani_BPipe9( bool bRun )
		{
			if ( bRunBluePipe9 != bRun )
			{
				if ( bRun )
				{
					bpipe9.Run();
				}
				else
				{
					bpipe9.Stop();
				}

				bRunBluePipe9 = bRun;
			}
		}

		public void Ani_BPipe10( bool bRun )
		{
			if ( bRunBluePipe10 != bRun )
			{
				if ( bRun )
				{
					bpipe10.Run();
				}
				else
				{
					bpipe10.Stop();
				}

				bRunBluePipe10 = bRun;
			}
		}

		public void Ani_BPipe11( bool bRun )
		{
			if ( bRunBluePipe11 != bRun )
			{
				if ( bRun )
				{
					bpipe11.Run();
				}
				else
				{
					bpipe11.Stop();
				}

				bRunBluePipe11 = bRun;
			}
		}

		public void Ani_BPipe12( bool bRun )
		{
			if ( bRunBluePipe12 != bRun )
			{
				if ( bRun )
				{
					bpipe12.Run();
				}
				else
				{
					bpipe12.Stop();
				}

				bRunBluePipe12 = bRun;
			}
		}

		public void Ani_BPipe13( bool bRun )
		{
			if ( bRunBluePipe13 != bRun )
			{
				if ( bRun )
				{
					bpipe13.Run();
				}
				else
				{
					bpipe13.Stop();
				}

				bRunBluePipe13 = bRun;
			}
		}

		public void Ani_BPipe14( bool bRun )
		{
			if ( bRunBluePipe14 != bRun )
			{
				if ( bRun )
				{
					bpipe14.Run();
				}
				else
				{
					bpipe14.Stop();
				}

				bRunBluePipe14 = bRun;
			}
		}

		public void Ani_BPipe15( bool bRun )
		{
			if ( bRunBluePipe15 != bRun )
			{
				if ( bRun )
				{
					bpipe15.Run();
				}
				else
				{
					bpipe15.Stop();
				}

				bRunBluePipe15 = bRun;
			}
		}

		public void Ani_BPipe16( bool bRun )
		{
			if ( bRunBluePipe16 != bRun )
			{
				if ( bRun )
				{
					bpipe16.Run();
				}
				else
				{
					bpipe16.Stop();
				}

				bRunBluePipe16 = bRun;
			}
		}

		public void Ani_BPipe17( bool bRun )
		{
			if ( bRunBluePipe17 != bRun )
			{
				if ( bRun )
				{
					bpipe17.Run();
				}
				else
				{
					bpipe17.Stop();
				}

				bRunBluePipe17 = bRun;
			}
		}

		/// <summary>
		/// bpipe18 uses the same compare, act, record order as every handler in this class.
		/// </summary>
		public void Ani_BPipe18( bool bRun )
		{
			if ( bRunBluePipe18 != bRun )
			{
				if ( bRun )
				{
					bpipe18.Run();
				}
				else
				{
					bpipe18.Stop();
				}

				bRunBluePipe18 = bRun;
			}
		}

		public void Ani_BPipe19( bool bRun )
		{
			if ( bRunBluePipe19 != bRun )
			{
				if ( bRun )
				{
					bpipe19.Run();
				}
				else
				{
					bpipe19.Stop();
				}

				bRunBluePipe19 = bRun;
			}
		}

		public void Ani_BPipe20( bool bRun )
		{
			if ( bRunBluePipe20 != bRun )
			{
				if ( bRun )
				{
					bpipe20.Run();
				}
				else
				{
					bpipe20.Stop();
				}

				bRunBluePipe20 = bRun;
			}
		}

		public void Ani_BPipe21( bool bRun )
		{
			if ( bRunBluePipe21 != bRun )
			{
				if ( bRun )
				{
					bpipe21.Run();
				}
				else
				{
					bpipe21.Stop();
				}

				bRunBluePipe21 = bRun;
			}
		}

		public void Ani_BPipe22( bool bRun )
		{
			if ( bRunBluePipe22 != bRun )
			{
				if ( bRun )
				{
					bpipe22.Run();
				}
				else
				{
					bpipe22.Stop();
				}

				bRunBluePipe22 = bRun;
			}
		}

		public void Ani_BPipe23( bool bRun )
		{
			if ( bRunBluePipe23 != bRun )
			{
				if ( bRun )
				{
					bpipe23.Run();
				}
				else
				{
					bpipe23.Stop();
				}

				bRunBluePipe23 = bRun;
			}
		}

		public void Ani_BPipe24( bool bRun )
		{
			if ( bRunBluePipe24 != bRun )
			{
				if ( bRun )
				{
					bpipe24.Run();
				}
				else
				{
					bpipe24.Stop();
				}

				bRunBluePipe24 = bRun;
			}
		}

		public void Ani_BPipe25( bool bRun )
		{
			if ( bRunBluePipe25 != bRun )
			{
				if ( bRun )
				{
					bpipe25.Run();
				}
				else
				{
					bpipe25.Stop();
				}

				bRunBluePipe25 = bRun;
			}
		}

		public void Ani_BPipe26( bool bRun )
		{
			if ( bRunBluePipe26 != bRun )
			{
				if ( bRun )
				{
					bpipe26.Run();
				}
				else
				{
					bpipe26.Stop();
				}

				bRunBluePipe26 = bRun;
			}
		}

		public void Ani_BPipe27( bool bRun )
		{
			if ( bRunBluePipe27 != bRun )
			{
				if ( bRun )
				{
					bpipe27.Run();
				}
				else
				{
					bpipe27.Stop();
				}

				bRunBluePipe27 = bRun;
			}
		}

		public void Ani_BPipe28( bool bRun )
		{
			if ( bRunBluePipe28 != bRun )
			{
				if ( bRun )
				{
					bpipe28.Run();
				}
				else
				{
					bpipe28.Stop();
				}

				bRunBluePipe28 = bRun;
			}
		}

		/// <summary>
		/// Last blue handler. Like the others, a first call with false does nothing, because its
		/// flag starts false.
		/// </summary>
		public void Ani_BPipe29( bool bRun )
		{
			if ( bRunBluePipe29 != bRun )
			{
				if ( bRun )
				{
					bpipe29.Run();
				}
				else
				{
					bpipe29.Stop();
				}

				// Recording the state last means a failed Run or Stop leaves the request open for
				// a retry.
				bRunBluePipe29 = bRun;
			}
		}
	}
}
