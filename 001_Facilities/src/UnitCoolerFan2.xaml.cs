/*
 * Drives the animated parts of a unit-cooler diagram from on/off commands. Run switches the pipes,
 * solenoid valve, condenser, first evaporator, compressor, defrost heaters and door together.
 * ControlByString addresses one part by key, and also reaches the second evaporator, the alarms,
 * single evaporator sections and visibility. Each Ani_ method keeps a last-state flag and calls
 * its control only when the requested state differs, so repeated commands make no calls and the
 * flags must stay in step with the controls.
 */
using HVACControlLibrary;
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    public partial class UnitCoolerFan2 : BaseAnimation
    {
        /// <summary>
        /// Last state sent to each part. All start false, so a first request to stop makes no call
        /// to the control.
        /// </summary>
        bool bRunPipe = false;
        bool bRunSolenoidValve = false;
        bool bRunCondensor = false;

        bool bRunEvaporator = false;
        bool bRunEvaporator2 = false;
        bool bEvaAlarm = false;
        bool bEva2Alarm = false;

        bool bRunCompressor = false;
        bool bRunDefrost = false;
        bool bRunDoor = false;

        /// <summary>
        /// Per-section run flags for eva, where index 0 is the left section and 1 the right, as
        /// ControlByString maps them. They are tracked apart from bRunEvaporator.
        /// </summary>
        bool[] bRunEvaporatorSelect = new bool[2];

        public UnitCoolerFan2()
        {
            InitializeComponent();

            AniName = "표준 유니트쿨러 1 Step";

            // Registers seven of the keys that ControlByString accepts, each with a text label.
            // Evaporator2, the alarm keys, the single-section keys and the Show keys are handled
            // by ControlByString but get no entry here.
            VarDictionary.Add("Pipe", "파이프");
            VarDictionary.Add("SolenoidValve", "전자변");
            VarDictionary.Add("Condensor", "응축기");
            VarDictionary.Add("Evaporator", "증발기");
            VarDictionary.Add("Compressor", "압축기");
            VarDictionary.Add("Defrost", "제상");
            VarDictionary.Add("Door", "Door");
        }

        #region AniFunc

        /// <summary>
        /// Starts or stops each direct child of board whose runtime type name is exactly Pipe3. The
        /// match is by name string, so a subclass of Pipe3 with another type name is skipped, and
        /// children nested inside other elements aren't visited.
        /// </summary>
        private void Ani_Pipe(bool bRun)
        {
            if (bRunPipe != bRun)
            {
                if (bRun)
                {
                    foreach (var wc in board.Children)
                    {
                        if (wc.GetType().Name == "Pipe3")
                        {
                            Pipe3 el = (Pipe3)wc;
                            el.Run();
                        }
                    }
                }
                else
                {
                    foreach (var wc in board.Children)
                    {
                        if (wc.GetType().Name == "Pipe3")
                        {
                            Pipe3 el = (Pipe3)wc;
                            el.Stop();
                        }
                    }
                }

                bRunPipe = bRun;
            }
        }

        private void Ani_SolenoidValve(bool bRun)
        {
            if (bRunSolenoidValve != bRun)
            {
                if (bRun)
                {
                    sv.Run();
                }
                else
                {
                    sv.Stop();
                }

                bRunSolenoidValve = bRun;
            }
        }

        private void Ani_Condensor(bool bRun)
        {
            if (bRunCondensor != bRun)
            {
                if (bRun)
                {
                    cond.Run();
                }
                else
                {
                    cond.Stop();
                }

                bRunCondensor = bRun;
            }
        }

        private void Ani_Evaporator(bool bRun)
        {
            if (bRunEvaporator != bRun)
            {
                if (bRun)
                {
                    eva.Run();
                }
                else
                {
                    eva.Stop();
                }

                bRunEvaporator = bRun;
            }
        }

        private void Ani_Evaporator2(bool bRun)
        {
            if (bRunEvaporator2 != bRun)
            {
                if (bRun)
                {
                    eva_Copy.Run();
                }
                else
                {
                    eva_Copy.Stop();
                }

                bRunEvaporator2 = bRun;
            }
        }
        /// <summary>
        /// Alarm display for the first evaporator, guarded like the run flags, so SetAlarm is
        /// called only when the state changes.
        /// </summary>
        private void Ani_EvaporatorAlarm(bool on)
        {
            if (bEvaAlarm != on)
            {
                eva.SetAlarm(on);
                bEvaAlarm = on;
            }
        }
        /// <summary>
        /// Same guard for the second evaporator's alarm, on eva_Copy.
        /// </summary>
        private void Ani_Evaporator2Alarm(bool on)
        {
            if (bEva2Alarm != on)
            {
                eva_Copy.SetAlarm(on);
                bEva2Alarm = on;
            }
        }

        /// <summary>
        /// Runs or stops one section of eva by index. nIdx must be 0 or 1 to fit
        /// bRunEvaporatorSelect. These per-section flags don't touch bRunEvaporator, so whole-unit
        /// state and per-section state are tracked separately.
        /// </summary>
        private void Ani_Evaporator_Single(int nIdx, bool bRun)
        {
            if (bRunEvaporatorSelect[nIdx] != bRun)
            {
                if (bRun)
                {
                    eva.SelectRun(nIdx);
                    bRunEvaporatorSelect[nIdx] = true;
                }
                else
                {
                    eva.SelectStop(nIdx);
                    bRunEvaporatorSelect[nIdx] = false;
                }

                bRunEvaporatorSelect[nIdx] = bRun;
            }
        }

        private void Ani_Compressor(bool bRun)
        {
            if (bRunCompressor != bRun)
            {
                if (bRun)
                {
                    comp.Run();
                }
                else
                {
                    comp.Stop();
                }

                bRunCompressor = bRun;
            }
        }

        /// <summary>
        /// One flag drives both heater controls, defrost and defrost_Copy, so through this method
        /// they always switch together.
        /// </summary>
        private void Ani_Defrost(bool bRun)
        {
            if (bRunDefrost != bRun)
            {
                if (bRun)
                {
                    defrost.Run();
                    defrost_Copy.Run();
                }
                else
                {
                    defrost.Stop();
                    defrost_Copy.Stop();
                }

                bRunDefrost = bRun;
            }
        }

        private void Ani_Door(bool bRun)
        {
            if (bRunDoor != bRun)
            {
                if (bRun)
                {
                    door.Run();
                }
                else
                {
                    door.Stop();
                }

                bRunDoor = bRun;
            }
        }

        /// <summary>
        /// Hidden keeps the element's layout space, unlike Collapsed, so the rest of the diagram
        /// keeps its place when a part is shown or hidden.
        /// </summary>
        private void ShowControl(UIElement ui, bool b)
        {
            if (b)
                ui.Visibility = Visibility.Visible;
            else
                ui.Visibility = Visibility.Hidden;
        } 

        #endregion

        /// <summary>
        /// Sends the same state to every whole-unit part. The second evaporator, the alarms and the
        /// single sections aren't included and change only through ControlByString. Any part whose
        /// flag already matches bRun is skipped.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_Pipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Condensor(bRun);
            Ani_Evaporator(bRun);
            Ani_Compressor(bRun);
            Ani_Defrost(bRun);
            Ani_Door(bRun);
        }

        /// <summary>
        /// Dispatches one key to one part, and an unknown key matches no case and has no effect.
        /// For the alarm keys bRun means alarm on, and for the Show keys it means visible.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Pipe":
                    Ani_Pipe(bRun);
                    break;

                case "SolenoidValve":
                    Ani_SolenoidValve(bRun);
                    break;

                case "Condensor":
                    Ani_Condensor(bRun);
                    break;

                case "Evaporator":
                    Ani_Evaporator(bRun);
                    break;

                case "Evaporator2":
                    Ani_Evaporator2(bRun);
                    break;
                case "EvaporatorAlarm":
                    Ani_EvaporatorAlarm(bRun);
                    break;
                case "Evaporator2Alarm":
                    Ani_Evaporator2Alarm(bRun);
                    break;
                // Left and right map to indexes 0 and 1 of the per-section flags.
                case "Evaporator_Left":
                    Ani_Evaporator_Single(0, bRun);
                    break;

                case "Evaporator_Right":
                    Ani_Evaporator_Single(1, bRun);
                    break;

                case "Compressor":
                    Ani_Compressor(bRun);
                    break;

                case "Defrost":
                    Ani_Defrost(bRun);
                    break;

                case "Door":
                    Ani_Door(bRun);
                    break;

                case "ShowDoor":
                    ShowControl(door, bRun);
                    break;

                // Shows or hides the defrost control and txtHeater together. The visibility of
                // defrost_Copy is left unchanged.
                case "ShowDefrost":
                    ShowControl(defrost, bRun);
                    ShowControl(txtHeater, bRun);

                    break;
            }
        }
    }
}
