/*
 * Animates a screw-compressor display with three switchable parts: the condenser, the oil cooler
 * and every Pipe3 placed directly in the board panel. Each part keeps a last-state flag so that
 * repeated commands are ignored. Run(bool) switches all three parts, and ControlByString switches
 * one part by the key registered in VarDictionary.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// ScrewCompressor.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScrewCompressor : BaseAnimation
    {
        private bool bRunPipe;
        private bool bRunCondensor;
        private bool bRunOilCooler;

		public ScrewCompressor()
		{
			this.InitializeComponent();

            AniName = "스크류압축기 표준";
            VarDictionary.Add("Condensor", "응축기");
            VarDictionary.Add("OilCooler", "오일쿨러");
            VarDictionary.Add("Pipe", "파이프");
        }

        //pipe on/off control.
        private void Ani_Pipe(bool bRun)
        {
            // All pipes share this one flag, so they cannot be switched individually.
            if (bRunPipe != bRun)
            {
                System.Collections.IEnumerator child;

                // Only direct children of board are visited, so a Pipe3 nested inside another
                // container there is not reached.
                child = board.Children.GetEnumerator();

                if (bRun)
                {
                    while (child.MoveNext())
                    {
                        // Matching by runtime type name picks out only elements whose class is
                        // named exactly Pipe3. A subclass with a different name is skipped even
                        // though the cast would succeed.
                        if (child.Current.GetType().Name == "Pipe3")
                        {
                            Pipe3 p = (Pipe3)child.Current;

                            p.Run();
                        }
                    }
                }
                else
                {
                    while (child.MoveNext())
                    {
                        if (child.Current.GetType().Name == "Pipe3")
                        {
                            Pipe3 p = (Pipe3)child.Current;

                            p.Stop();
                        }
                    }

                }
                bRunPipe = bRun;
            }
        }

        private void Ani_Condensor(bool bRun)
        {
            if (bRunCondensor != bRun)
            {

                if (bRun) cond.Run(); else cond.Stop();

                bRunCondensor = bRun;
            }
        }

        private void Ani_OilCooler(bool bRun)
        {
            if (bRunOilCooler != bRun)
            {

                if (bRun) oilcooler.Run(); else oilcooler.Stop();

                bRunOilCooler = bRun;
            }
        }

        public override void Run(bool bRun)
        {
            Ani_Pipe(bRun);
            Ani_Condensor(bRun);
            Ani_OilCooler(bRun);
        }

        /// <summary>
        /// Keys match the constructor's VarDictionary entries, and unknown keys change nothing.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Pipe": Ani_Pipe(bRun); break;
                case "Condensor": Ani_Condensor(bRun); break;
                case "OilCooler": Ani_OilCooler(bRun); break;
            }
        }
    }
}
