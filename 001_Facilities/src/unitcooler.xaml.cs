/*
 * Animates a unit cooler diagram by starting and stopping its parts: pipes, solenoid valve,
 * condenser, evaporator, compressor, defrost heater and door. Each part has a start/stop method
 * guarded by a flag that holds the last state sent, so repeating the same value does nothing. Run
 * switches every part together. ControlByString sends a single name to one part, to one side of
 * the evaporator, or to a show/hide of the door or defrost heater. The constructor sets the
 * display name and fills VarDictionary with part keys and their labels.
 */
using System.Windows;
using HVACControlLibrary;

namespace Facilities {
    /// <summary>
    /// UnitCooler.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler : BaseAnimation {
     
        /// <summary>
        /// Per-side evaporator state: index 0 is driven by "Evaporator_Left" and index 1 by
        /// "Evaporator_Right". It is separate from bRunEvaporator, and Ani_Evaporator leaves it
        /// unchanged.
        /// </summary>
        bool[] bRunEvaporatorSelect = new bool[2];
        public UnitCooler() {
            InitializeComponent();

            AniName = "표준 유니트쿨러 1 Step";
            
            // These keys match names accepted by ControlByString; the values are the labels paired
            // with them.
            VarDictionary.Add("Pipe", "파이프");
            VarDictionary.Add("SolenoidValve", "전자변");
            VarDictionary.Add("Condensor", "응축기");
            VarDictionary.Add("Evaporator", "증발기");
            VarDictionary.Add("Compressor", "압축기");
            VarDictionary.Add("Defrost", "제상");
            VarDictionary.Add("Door", "Door");
           
        }

        bool bRunPipe = false;
        /// <summary>
        /// Starts or stops every child of board whose runtime type name is exactly "Pipe3"; because
        /// the name is compared, a subclass of Pipe3 would be skipped.
        /// </summary>
        private void Ani_Pipe(bool bRun) {
            
            // Acts only on a change: with bRunPipe false, Ani_Pipe(false) returns at once, while
            // Ani_Pipe(true) runs the pipes and sets the flag.
            if (bRunPipe != bRun) {
                var it = board.Children.GetEnumerator();

                if (bRun) {
                    while (it.MoveNext()) {
                        if (it.Current.GetType().Name == "Pipe3") {
                            var tmp = (Pipe3)it.Current;
                            tmp.Run();
                        }
                    }
                } else {
                    while (it.MoveNext()) {
                        if (it.Current.GetType().Name == "Pipe3") {
                            var tmp = (Pipe3)it.Current;
                            tmp.Stop();
                        }
                    }
                }
                // Set only after the loop, so the flag records the state that was just applied to
                // the pipes.
                bRunPipe = bRun;
            }
        }
        bool bRunSolenoidValve = false;
        private void Ani_SolenoidValve(bool bRun) {
            if (bRunSolenoidValve != bRun) {
                if (bRun) {
                    sv.Run();
                } else {
                    sv.Stop();
                }
                bRunSolenoidValve = bRun;
            }
        }

        bool bRunCondensor = false;
        private void Ani_Condensor(bool bRun) {
            if (bRunCondensor != bRun) {
                if (bRun) {
                    cond.Run();
                } else {
                    cond.Stop();
                }
                bRunCondensor = bRun;
            }
        }

        bool bRunEvaporator = false;
        private void Ani_Evaporator(bool bRun) {
            if (bRunEvaporator != bRun) {
                if (bRun) {
                    eva.Run();
                } else {
                    eva.Stop();
                }
                bRunEvaporator = bRun;
            }
        }

        /// <summary>
        /// nIdx must be 0 or 1, because the state array has two entries; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void Ani_Evaporator_Single(int nIdx, bool bRun) {
            if (bRunEvaporatorSelect[nIdx] != bRun) {
                if (bRun) {
                    eva.SelectRun( nIdx);
                    bRunEvaporatorSelect[nIdx] = true;
                } else {
                    eva.SelectStop(nIdx);
                    bRunEvaporatorSelect[nIdx] = false;
                }
                bRunEvaporatorSelect[nIdx] = bRun;
            }
        }

        bool bRunCompressor = false;
        private void Ani_Compressor(bool bRun) {
            if (bRunCompressor != bRun) {
                if (bRun) {
                    comp.Run();
                } else {
                    comp.Stop();
                }
                bRunCompressor = bRun;
            }
        }
        bool bRunDefrost = false;
        private void Ani_Defrost(bool bRun) {
          

            if (bRunDefrost != bRun) {
                if (bRun) {
                    defrost.Run();
                } else {
                    defrost.Stop();
                }
                bRunDefrost = bRun;
            }
        }


        bool bRunDoor = false;
        private void Ani_Door(bool bRun) {
            if (bRunDoor != bRun) {
                if (bRun) {
                    door.Run();
                } else {
                    door.Stop();
                }
                bRunDoor = bRun;
            }
        }

    

        /// <summary>
        /// Hidden keeps the element's layout space, so hiding a part does not shift the rest of the
        /// diagram.
        /// </summary>
        void ShowControl(UIElement ui, bool b) {
            if (b) {
                ui.Visibility = Visibility.Visible;
            } else {
                ui.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Drives every part with the same value, but does not touch the per-side evaporator flags
        /// or any visibility.
        /// </summary>
        public override void Run(bool bRun) {
            Ani_Pipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Condensor(bRun);
            Ani_Evaporator(bRun);
            Ani_Compressor(bRun);
            Ani_Defrost(bRun);
            Ani_Door(bRun);
        }


        /// <summary>
        /// A name that matches no case is ignored. The Show cases change only visibility, not the
        /// running state.
        /// </summary>
        public override void ControlByString(string prop, bool bRun) {
            switch (prop) {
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
                // Left and right map to evaporator indices 0 and 1, which are passed to
                // eva.SelectRun and eva.SelectStop.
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
                // Shows or hides the heater label together with the defrost element, so the two
                // stay in step.
                case "ShowDefrost":
                    ShowControl(defrost, bRun);
                    ShowControl(txtHeater, bRun);
                    break;
            }
        }
    }
}
