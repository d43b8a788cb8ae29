/*
 * Animates a refrigeration rack made of four fans, four compressors and fourteen named pipe
 * groups, and switches each one on or off as a separate part. Every part has a private flag and an
 * Ani_ method. The method starts or stops the matching XAML elements only when the requested state
 * differs from the flag, and then records the new state. Run(bool) pushes one state to all parts
 * in a fixed order. ControlByString switches a single part by the same key the constructor
 * registers in VarDictionary.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    ///(HVAC_RackController01) RackController의 동작을 표현한다.
    /// </summary>
    public partial class RackController : BaseAnimation
    {
        /// <summary>
        /// Holds the last state applied to each part, one flag per Ani_ method. All flags start
        /// false, so the first Run(false) changes nothing and the first Run(true) starts every
        /// part.
        /// </summary>
        private bool bRunAccumInPipe;
        private bool bRunAccumOutPipe;
        private bool bRunCompInPipe1;
        private bool bRunCompInPipe2;
        private bool bRunCompInPipe3;
        private bool bRunCompInPipe4;
        private bool bRunOilSepInPipe;
        private bool bRunCompOutPipe1;
        private bool bRunCompOutPipe2;
        private bool bRunCompOutPipe3;
        private bool bRunCompOutPipe4;
        private bool bRunOilSepOutPipe;
        private bool bRunRecvInPipe;
        private bool bRunRecvOutPipe;
        private bool bRunFan1;
        private bool bRunFan2;
        private bool bRunFan3;
        private bool bRunFan4;
        private bool bRunComp1;
        private bool bRunComp2;
        private bool bRunComp3;
        private bool bRunComp4;

		/// <summary>
		/// Registers the display name and a label for every key that ControlByString accepts. The
		/// keys here and the switch cases there must stay identical. Otherwise a part cannot be
		/// reached by name, or a label is offered that does nothing.
		/// </summary>
		public RackController()
		{
			this.InitializeComponent();

            AniName = "랙 컨트롤러";

            // Keys are the exact strings that ControlByString matches, and the values are the
            // labels shown for them.
            VarDictionary.Add("Fan1", "팬1");
            VarDictionary.Add("Fan2", "팬2");
            VarDictionary.Add("Fan3", "팬3");
            VarDictionary.Add("Fan4", "팬4");

            VarDictionary.Add("Comp1", "컴프레서1");
            VarDictionary.Add("Comp2", "컴프레서2");
            VarDictionary.Add("Comp3", "컴프레서3");
            VarDictionary.Add("Comp4", "컴프레서4");

            // Pipe keys put the compressor number first (Comp1InPipe), while the methods they map
            // to put it last (Ani_CompInPipe1).
            VarDictionary.Add("OilSepInPipe", "유분리기 In 파이프");
            VarDictionary.Add("OilSepOutPipe", "유분리기 Out 파이프");
            VarDictionary.Add("Comp1InPipe", "컴프레서1 In 파이프");
            VarDictionary.Add("Comp2InPipe", "컴프레서2 In 파이프");
            VarDictionary.Add("Comp3InPipe", "컴프레서3 In 파이프");
            VarDictionary.Add("Comp4InPipe", "컴프레서4 In 파이프");
            VarDictionary.Add("Comp1OutPipe", "컴프레서1 Out 파이프");
            VarDictionary.Add("Comp2OutPipe", "컴프레서2 Out 파이프");
            VarDictionary.Add("Comp3OutPipe", "컴프레서3 Out 파이프");
            VarDictionary.Add("Comp4OutPipe", "컴프레서4 Out 파이프");
            VarDictionary.Add("AccumInPipe", "액분리기 In 파이프");
            VarDictionary.Add("AccumOutPipe", "액분리기 Out 파이프");
            VarDictionary.Add("RecvInPipe", "수액기 In 파이프");
            VarDictionary.Add("RecvOutPipe", "수액기 Out 파이프");
        }

        //pipe on/off control.
        private void Ani_AccumInPipe(bool bRun)
        {
            // Skipping when the flag already matches keeps repeated commands from restarting or
            // re-stopping the pipe animation.
            if (bRunAccumInPipe != bRun)
            {
                if (bRun) accumInPipe.Run(); else accumInPipe.Stop();
                // The flag is written after the call, so it records what was last requested of the
                // element.
                bRunAccumInPipe = bRun;
            }
        }
        private void Ani_AccumOutPipe(bool bRun)
        {
            if (bRunAccumOutPipe != bRun)
            {
                // This part is drawn as two segments, so both are started or stopped together
                // under one flag.
                if (bRun) { accumOutPipe1.Run(); accumOutPipe2.Run(); } else { accumOutPipe1.Stop(); accumOutPipe2.Stop(); }
                bRunAccumOutPipe = bRun;
            }
        }
        /// <summary>
        /// Each compressor inlet pipe is a single element with its own flag.
        /// </summary>
        private void Ani_CompInPipe1(bool bRun)
        {
            if (bRunCompInPipe1 != bRun)
            {
                if (bRun) Comp1InPipe.Run(); else Comp1InPipe.Stop();
                bRunCompInPipe1 = bRun;
            }
        }
        private void Ani_CompInPipe2(bool bRun)
        {
            if (bRunCompInPipe2 != bRun)
            {
                if (bRun) Comp2InPipe.Run(); else Comp2InPipe.Stop();
                bRunCompInPipe2 = bRun;
            }
        }
        private void Ani_CompInPipe3(bool bRun)
        {
            if (bRunCompInPipe3 != bRun)
            {
                if (bRun) Comp3InPipe.Run(); else Comp3InPipe.Stop();
                bRunCompInPipe3 = bRun;
            }
        }
        private void Ani_CompInPipe4(bool bRun)
        {
            if (bRunCompInPipe4 != bRun)
            {
                if (bRun) Comp4InPipe.Run(); else Comp4InPipe.Stop();
                bRunCompInPipe4 = bRun;
            }
        }

        /// <summary>
        /// Outlet pipes follow the same guard-then-toggle pattern as the inlet pipes, with one
        /// element per compressor.
        /// </summary>
        private void Ani_CompOutPipe1(bool bRun)
        {
            if (bRunCompOutPipe1 != bRun)
            {
                if (bRun) Comp1OutPipe.Run(); else Comp1OutPipe.Stop();
                bRunCompOutPipe1 = bRun;
            }
        }

        private void Ani_CompOutPipe2(bool bRun)
        {
            if (bRunCompOutPipe2 != bRun)
            {
                if (bRun) Comp2OutPipe.Run(); else Comp2OutPipe.Stop();
                bRunCompOutPipe2 = bRun;
            }
        }

        private void Ani_CompOutPipe3(bool bRun)
        {
            if (bRunCompOutPipe3 != bRun)
            {
                if (bRun) Comp3OutPipe.Run(); else Comp3OutPipe.Stop();
                bRunCompOutPipe3 = bRun;
            }
        }

        private void Ani_CompOutPipe4(bool bRun)
        {
            if (bRunCompOutPipe4 != bRun)
            {
                if (bRun) Comp4OutPipe.Run(); else Comp4OutPipe.Stop();
                bRunCompOutPipe4 = bRun;
            }
        }

        private void Ani_OilSepInPipe(bool bRun)
        {
            if (bRunOilSepInPipe != bRun)
            {
                // Two segments share the oil-separator inlet flag.
                if (bRun) { oilSepInPipe1.Run(); oilSepInPipe2.Run(); } else { oilSepInPipe1.Stop(); oilSepInPipe2.Stop(); }
                bRunOilSepInPipe = bRun;
            }
        }

        private void Ani_OilSepOutPipe(bool bRun)
        {
            if (bRunOilSepOutPipe != bRun)
            {
                if (bRun) { oilSepOutPipe1.Run(); oilSepOutPipe2.Run(); } else { oilSepOutPipe1.Stop(); oilSepOutPipe2.Stop(); }
                bRunOilSepOutPipe = bRun;
            }
        }

        private void Ani_RecvInPipe(bool bRun)
        {
            if (bRunRecvInPipe != bRun)
            {
                // Three segments make up the receiver inlet, and all three switch as one.
                if (bRun) { recvInPipe1.Run(); recvInPipe2.Run(); recvInPipe3.Run(); } else { recvInPipe1.Stop(); recvInPipe2.Stop(); recvInPipe3.Stop(); }
                bRunRecvInPipe = bRun;
            }
        }

        private void Ani_RecvOutPipe(bool bRun)
        {
            if (bRunRecvOutPipe != bRun)
            {
                // Two segments share the receiver outlet flag.
                if (bRun) { recvOutPipe1.Run(); recvOutPipe2.Run(); } else { recvOutPipe1.Stop(); recvOutPipe2.Stop(); }
                bRunRecvOutPipe = bRun;
            }
        }

        /// <summary>
        /// Each fan is a single element with its own flag, so fans can be switched one at a time
        /// through ControlByString.
        /// </summary>
        private void Ani_Fan1(bool bRun)
        {
            if (bRunFan1 != bRun)
            {
                if (bRun) fan1.Run(); else fan1.Stop();
                bRunFan1 = bRun;
            }
        }
        private void Ani_Fan2(bool bRun)
        {
            if (bRunFan2 != bRun)
            {
                if (bRun) fan2.Run(); else fan2.Stop();
                bRunFan2 = bRun;
            }
        }
        private void Ani_Fan3(bool bRun)
        {
            if (bRunFan3 != bRun)
            {
                if (bRun) fan3.Run(); else fan3.Stop();
                bRunFan3 = bRun;
            }
        }

        private void Ani_Fan4(bool bRun)
        {
            if (bRunFan4 != bRun)
            {
                if (bRun) fan4.Run(); else fan4.Stop();
                bRunFan4 = bRun;
            }
        }

        /// <summary>
        /// Compressors work the same way as fans: one element and one flag each, independent of the
        /// pipes around them.
        /// </summary>
        private void Ani_Comp1(bool bRun)
        {
            if (bRunComp1 != bRun)
            {
                if (bRun) comp1.Run(); else comp1.Stop();
                bRunComp1 = bRun;
            }
        }

        private void Ani_Comp2(bool bRun)
        {
            if (bRunComp2 != bRun)
            {
                if (bRun) comp2.Run(); else comp2.Stop();
                bRunComp2 = bRun;
            }
        }

        private void Ani_Comp3(bool bRun)
        {
            if (bRunComp3 != bRun)
            {
                if (bRun) comp3.Run(); else comp3.Stop();
                bRunComp3 = bRun;
            }
        }

        private void Ani_Comp4(bool bRun)
        {
            if (bRunComp4 != bRun)
            {
                if (bRun) comp4.Run(); else comp4.Stop();
                bRunComp4 = bRun;
            }
        }

        /// <summary>
        /// Applies one state to all 22 parts, starting with the pipes, then the fans, then the
        /// compressors. Parts already in that state are skipped by their own flag check. For
        /// example, after ControlByString("Fan2", true), Run(true) starts the other 21 parts and
        /// leaves fan2 untouched, while Run(false) stops all 22.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_AccumInPipe(bRun);
            Ani_AccumOutPipe(bRun);
            Ani_CompInPipe1(bRun);
            Ani_CompInPipe2(bRun);
            Ani_CompInPipe3(bRun);
            Ani_CompInPipe4(bRun);
            Ani_CompOutPipe1(bRun);
            Ani_CompOutPipe2(bRun);
            Ani_CompOutPipe3(bRun);
            Ani_CompOutPipe4(bRun);
            Ani_OilSepInPipe(bRun);
            Ani_OilSepOutPipe(bRun);
            Ani_RecvInPipe(bRun);
            Ani_RecvOutPipe(bRun);
            Ani_Fan1(bRun);
            Ani_Fan2(bRun);
            Ani_Fan3(bRun);
            Ani_Fan4(bRun);
            Ani_Comp1(bRun);
            Ani_Comp2(bRun);
            Ani_Comp3(bRun);
            Ani_Comp4(bRun);
        }

        /// <summary>
        /// Dispatches a single part by its VarDictionary key. The match is case-sensitive, and an
        /// unknown or null key matches no case, so nothing changes.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Fan1": Ani_Fan1(bRun); break;
                case "Fan2": Ani_Fan2(bRun); break;
                case "Fan3": Ani_Fan3(bRun); break;
                case "Fan4": Ani_Fan4(bRun); break;
                case "Comp1": Ani_Comp1(bRun); break; 
                case "Comp2": Ani_Comp2(bRun); break;
                case "Comp3": Ani_Comp3(bRun); break;
                case "Comp4": Ani_Comp4(bRun); break;
                case "OilSepInPipe": Ani_OilSepInPipe(bRun); break;
                case "OilSepOutPipe": Ani_OilSepOutPipe(bRun); break;
                // Inlet and outlet pipe keys map to methods that put the number at the end, so
                // "Comp3InPipe" reaches Ani_CompInPipe3.
                case "Comp1InPipe": Ani_CompInPipe1(bRun); break;
                case "Comp2InPipe": Ani_CompInPipe2(bRun); break;
                case "Comp3InPipe": Ani_CompInPipe3(bRun); break;
                case "Comp4InPipe": Ani_CompInPipe4(bRun); break;
                case "Comp1OutPipe": Ani_CompOutPipe1(bRun); break;
                case "Comp2OutPipe": Ani_CompOutPipe2(bRun); break;
                case "Comp3OutPipe": Ani_CompOutPipe3(bRun); break;
                case "Comp4OutPipe": Ani_CompOutPipe4(bRun); break;
                case "AccumInPipe": Ani_AccumInPipe(bRun); break;
                case "AccumOutPipe": Ani_AccumOutPipe(bRun); break;
                case "RecvInPipe": Ani_RecvInPipe(bRun); break;
                case "RecvOutPipe" : Ani_RecvOutPipe(bRun); break;
            }
            
        }
    }
}
