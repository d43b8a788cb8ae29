/*
 * Animates a unit cooler diagram by starting and stopping its drawn parts: pipes, a solenoid
 * valve, condenser, evaporator, compressor, a defrost element and a heater. Each part has a
 * private flag holding its last requested state. Each Ani_ method calls Run or Stop only when the
 * request differs from that flag, then records it, so repeating a request does nothing. Run(bool)
 * sends one state to all seven parts in a fixed order, while ControlByString switches a single
 * part by the keys registered in VarDictionary; both paths share the same flags.
 */
using HVACControlLibrary;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// UnitCooler_WaterDefrosting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UnitCooler_WaterDefrosting : BaseAnimation
    {
        /// <summary>
        /// All flags start false, so until a part has been started once, a request to stop it is
        /// ignored and its Stop is never called.
        /// </summary>
        private bool bRunPipe = false;
        private bool bRunSolenoidValve = false;
        private bool bRunCondensor = false;
        private bool bRunEvaporator = false;
        private bool bRunCompressor = false;
        private bool bRunDefrost = false;
        private bool bRunDH = false;
        public UnitCooler_WaterDefrosting()
        {
            this.InitializeComponent();
            this.AniName = "유니트쿨러 살수제상";
            this.VarDictionary.Add("Pipe", "파이프");
            this.VarDictionary.Add("SolenoidValve", "전자변");
            this.VarDictionary.Add("Condensor", "응축기");
            this.VarDictionary.Add("Evaporator", "증발기");
            this.VarDictionary.Add("Compressor", "압축기");
            this.VarDictionary.Add("Defrost", "제상");
            this.VarDictionary.Add("DH", "제상히터");
        }
        
        /// <summary>
        /// Starts or stops every Pipe3 that is a direct child of board, found by comparing the
        /// runtime type name; elements nested in other panels, or of a type derived from Pipe3, are
        /// not matched.
        /// </summary>
        private void Ani_Pipe( bool bRun )
        {
            if (bRunPipe != bRun)
            {
                System.Collections.IEnumerator _enumerator = board.Children.GetEnumerator();

                if (bRun)
                {
                    while (_enumerator.MoveNext())
                    {
                        if (_enumerator.Current.GetType().Name == "Pipe3")
                        {
                            Pipe3 eq = (Pipe3)_enumerator.Current;
                            eq.Run();
                        }
                    }
                }
                else
                {
                    while (_enumerator.MoveNext())
                    {
                        if (_enumerator.Current.GetType().Name == "Pipe3")
                        {
                            Pipe3 eq = (Pipe3)_enumerator.Current;
                            eq.Stop();
                        }
                    }
                }
                // Recorded after the loop, so one flag covers all pipes together rather than each
                // pipe on its own.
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
        /// Besides Run and Stop, defrost is shown while running and collapsed while stopped; since
        /// the flag starts false, its visibility is not touched here until the first call with
        /// true.
        /// </summary>
        private void Ani_Defrost(bool bRun)
        {
            if (bRunDefrost != bRun)
            {
                if (bRun)
                {
                    defrost.Run();
                    defrost.Visibility = Visibility.Visible;
                }
                else
                {
                    defrost.Stop();
                    defrost.Visibility = Visibility.Collapsed;
                }
                bRunDefrost = bRun;
            }
        }

        /// <summary>
        /// Same pattern as Ani_Defrost, applied to heater.
        /// </summary>
        private void Ani_DH(bool bRun)
        {
            if (bRunDH != bRun)
            {
                if (bRun)
                {
                    heater.Run();
                    heater.Visibility = Visibility.Visible;
                }
                else
                {
                    heater.Stop();
                    heater.Visibility = Visibility.Collapsed;
                }
                bRunDH = bRun;
            }
        }

        /// <summary>
        /// Calls the parts in this order; each part already in the requested state is skipped on
        /// its own, so a mixed state left by ControlByString is brought fully to bRun.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_Pipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Condensor(bRun);
            Ani_Evaporator(bRun);
            Ani_Compressor(bRun);
            Ani_Defrost(bRun);
            Ani_DH(bRun);
        }

        /// <summary>
        /// Keys must match exactly; an unknown prop matches no case and is ignored.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop )
            {
                case ("Pipe"):
                    Ani_Pipe(bRun); break;
                case ("SolenoidValve"):
                    Ani_SolenoidValve(bRun); break;
                case ("Condensor"):
                    Ani_Condensor(bRun); break;
                case ("Evaporator"):
                    Ani_Evaporator(bRun); break;
                case ("Compressor"):
                    Ani_Compressor(bRun); break;
                case ("Defrost"):
                    Ani_Defrost(bRun); break;
                case ("DH"):
                    Ani_DH(bRun); break;
            }
        }
    }
}
