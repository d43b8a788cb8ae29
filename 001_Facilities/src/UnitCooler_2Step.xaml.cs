/*
 * Animates a two-stage unit cooler diagram: two pipe runs of fifteen segments each, two solenoid
 * valves, two condensers, two compressors, an evaporator and a defrost element. Each part has an
 * Ani_ method that calls Run or Stop on its controls only when the requested state differs from a
 * flag holding the last state set, so repeated calls with the same value do nothing. Run switches
 * every part at once, and ControlByString switches a single part picked by its key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for UnitCooler_2Step.xaml
    /// </summary>
    public partial class UnitCooler_2Step : BaseAnimation
    {
        public UnitCooler_2Step()
        {
            InitializeComponent();

            this.AniName = "표준 유니트쿨러 2 Step";

            // 아래에 구성품 이름 기록
            VarDictionary.Add("Pipe1", "파이프1");
            VarDictionary.Add("SolenoidValve1", "전자변1");
            VarDictionary.Add("Condensor1", "응축기1");
            VarDictionary.Add("Compressor1", "압축기1");
            VarDictionary.Add("Pipe2", "파이프2");
            VarDictionary.Add("SolenoidValve2", "전자변2");
            VarDictionary.Add("Condensor2", "응축기2");
            VarDictionary.Add("Compressor2", "압축기2");
            VarDictionary.Add("Evaporator", "증발기");
            VarDictionary.Add("Defrost", "제상");
        }

        #region 구동 대상 여부 판단 변수
        /// <summary>
        /// All flags start false, so a first call with false does nothing and a first call with
        /// true starts the controls.
        /// </summary>
        bool bRunCycle1Pipe = false;
        bool bRunSolenoidValve1 = false;
        bool bRunCondensor1 = false;
        bool bRunCompressor1 = false;
        bool bRunCycle2Pipe = false;
        bool bRunSolenoidValve2 = false;
        bool bRunCondensor2 = false;
        bool bRunCompressor2 = false;
        bool bRunDefrost = false;
        bool bRunEvaporator = false;
        #endregion

        #region Run 함수 모음
        /// <summary>
        /// All fifteen segments share one flag and switch together: calling with true twice runs
        /// them once, and a later false stops all fifteen.
        /// </summary>
        private void Ani_Pipe1(bool bRun)
        {
            if (bRunCycle1Pipe != bRun)
            {
                if (bRun) { pipe1_1.Run(); pipe1_2.Run(); pipe1_3.Run(); pipe1_4.Run(); pipe1_5.Run(); pipe1_6.Run(); pipe1_7.Run(); pipe1_8.Run(); pipe1_9.Run(); pipe1_10.Run(); pipe1_11.Run(); pipe1_12.Run(); pipe1_13.Run(); pipe1_14.Run(); pipe1_15.Run(); }
                else { pipe1_1.Stop(); pipe1_2.Stop(); pipe1_3.Stop(); pipe1_4.Stop(); pipe1_5.Stop(); pipe1_6.Stop(); pipe1_7.Stop(); pipe1_8.Stop(); pipe1_9.Stop(); pipe1_10.Stop(); pipe1_11.Stop(); pipe1_12.Stop(); pipe1_13.Stop(); pipe1_14.Stop(); pipe1_15.Stop(); }
                // The flag is set only after every Run or Stop call has returned, so if one of
                // them throws, the flag keeps its old value and the next call with the same value
                // tries again.
                bRunCycle1Pipe = bRun;
            }
        }
        /// <summary>
        /// Uses its own flag, so the second pipe run can be started or stopped without touching the
        /// first.
        /// </summary>
        private void Ani_Pipe2(bool bRun)
        {
            if (bRunCycle2Pipe != bRun)
            {
                if (bRun) { pipe2_1.Run(); pipe2_2.Run(); pipe2_3.Run(); pipe2_4.Run(); pipe2_5.Run(); pipe2_6.Run(); pipe2_7.Run(); pipe2_8.Run(); pipe2_9.Run(); pipe2_10.Run(); pipe2_11.Run(); pipe2_12.Run(); pipe2_13.Run(); pipe2_14.Run(); pipe2_15.Run(); }
                else { pipe2_1.Stop(); pipe2_2.Stop(); pipe2_3.Stop(); pipe2_4.Stop(); pipe2_5.Stop(); pipe2_6.Stop(); pipe2_7.Stop(); pipe2_8.Stop(); pipe2_9.Stop(); pipe2_10.Stop(); pipe2_11.Stop(); pipe2_12.Stop(); pipe2_13.Stop(); pipe2_14.Stop(); pipe2_15.Stop(); }
                bRunCycle2Pipe = bRun;
            }
        }

        /// <summary>
        /// Same guarded pattern for a single control: nothing is sent to sv1 unless the requested
        /// state changes.
        /// </summary>
        private void Ani_SolenoidValve1(bool bRun)
        {
            if (bRunSolenoidValve1 != bRun)
            {
                if (bRun) sv1.Run();
                else sv1.Stop();
                bRunSolenoidValve1 = bRun;
            }
        }

        private void Ani_SolenoidValve2(bool bRun)
        {
            if (bRunSolenoidValve2 != bRun)
            {
                if (bRun) sv2.Run();
                else sv2.Stop();
                bRunSolenoidValve2 = bRun;
            }
        }

        private void Ani_Condensor1(bool bRun)
        {

            if (bRunCondensor1 != bRun)
            {
                if (bRun) cond1.Run();
                else cond1.Stop();
                bRunCondensor1 = bRun;
            }
        }

        private void Ani_Condensor2(bool bRun)
        {
            if (bRunCondensor2 != bRun)
            {
                if (bRun) cond2.Run();
                else cond2.Stop();
                bRunCondensor2 = bRun;
            }
        }

        private void Ani_Evaporator(bool bRun)
        {
            if (bRunEvaporator != bRun)
            {
                if (bRun) eva.Run();
                else eva.Stop();
                bRunEvaporator = bRun;
            }
        }

        private void Ani_Compressor1(bool bRun)
        {
            if (bRunCompressor1 != bRun)
            {
                if (bRun)
                { comp1.Run(); }
                else comp1.Stop();
                bRunCompressor1 = bRun;
            }
        }
        private void Ani_Compressor2(bool bRun)
        {
            if (bRunCompressor2 != bRun)
            {
                if (bRun) comp2.Run();
                else comp2.Stop();
                bRunCompressor2 = bRun;
            }
        }

        /// <summary>
        /// Run passes this the same value as the compressors, so the defrost animation runs
        /// alongside the cooling parts when everything is switched on together.
        /// </summary>
        private void Ani_Defrost(bool bRun)
        {
            if (bRunDefrost != bRun)
            {
                if (bRun) defrost.Run();
                else defrost.Stop();
                bRunDefrost = bRun;
            }
        }

        #endregion

        /// <summary>
        /// Each part is guarded separately, so parts already in the requested state are skipped.
        /// For example, after ControlByString("Defrost", true), Run(true) starts the other nine
        /// parts and leaves defrost as it is.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_Pipe1(bRun);
            Ani_Pipe2(bRun);
            Ani_SolenoidValve1(bRun);
            Ani_SolenoidValve2(bRun);
            Ani_Condensor1(bRun);
            Ani_Condensor2(bRun);
            Ani_Compressor1(bRun);
            Ani_Compressor2(bRun);
            Ani_Evaporator(bRun);
            Ani_Defrost(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            // Matching is exact and case-sensitive; a null or unknown key matches no case and
            // falls to default, changing nothing.
            switch (prop)
            {
                case "Pipe1": Ani_Pipe1(bRun); break;
                case "Pipe2": Ani_Pipe2(bRun); break;
                case "SolenoidValve1": Ani_SolenoidValve1(bRun); break;
                case "SolenoidValve2": Ani_SolenoidValve2(bRun); break;
                case "Condensor1": Ani_Condensor1(bRun); break;
                case "Condensor2": Ani_Condensor2(bRun); break;
                case "Compressor1": Ani_Compressor1(bRun); break;
                case "Compressor2": Ani_Compressor2(bRun); break;
                case "Evaporator": Ani_Evaporator(bRun); break;
                case "Defrost": Ani_Defrost(bRun); break;
                default: break;
            }
        }
    }
}
