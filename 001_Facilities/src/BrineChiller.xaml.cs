/*
 * Drives the animated parts of a brine chiller diagram and fills its readout text boxes. Four
 * private toggle methods each start or stop one group of parts and record the new state in a
 * matching flag. A request that matches the recorded state does nothing. Run switches all four
 * groups together, and ControlByString switches one group chosen by a key string. SetValueByString
 * routes a value string to one of six text boxes by key. Because the flags start false, a stop
 * request is ignored until a start request has been made.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Facilities
{
    /// <summary>
    /// BrineChiller.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BrineChiller : BaseAnimation
    {
        /// <summary>
        /// Last state applied to the five condensing pipe parts. Ani_CondensingPipe compares
        /// against it to skip repeated requests.
        /// </summary>
        private bool bRunCondensingPipe = false;
        private bool bRunBrinePipe = false;
        private bool bRunSolenoidValve = false;
        private bool bRunCompressor = false;

        public BrineChiller()
        {
            // InitializeComponent creates the named parts that every other method here uses, so it
            // runs before anything touches them.
            InitializeComponent();

            AniName = "스크류냉동기 브라인칠러용 ";

            // The four keys registered here are the same strings ControlByString switches on, and
            // each is paired with a label text.
            VarDictionary.Add("CondensingPipe", "응축순환 파이프");
            VarDictionary.Add("BrinePipe", "브라인 순환 파이프");
            VarDictionary.Add("Compressor", "압축기");
            VarDictionary.Add("SolenoidValve", "전자변");
        }

        /// <summary>
        /// Starts or stops all five condensing pipe parts together. For example, with the flag
        /// false, a call with true runs all five and sets the flag. A second call with true finds
        /// the flag equal and calls nothing.
        /// </summary>
        private void Ani_CondensingPipe(bool bRun)
        {
            if (bRunCondensingPipe != bRun)
            {
                if (bRun)
                {
                    condensing_pipe1.Run();
                    condensing_pipe2.Run();
                    condensing_pipe3.Run();
                    condensing_pipe4.Run();
                    condensing_pipe5.Run();
                }
                else
                {
                    condensing_pipe1.Stop();
                    condensing_pipe2.Stop();
                    condensing_pipe3.Stop();
                    condensing_pipe4.Stop();
                    condensing_pipe5.Stop();
                }

                // The flag is recorded only after the parts are switched, so it reflects what was
                // last applied to them.
                bRunCondensingPipe = bRun;
            }
        }

        /// <summary>
        /// Follows the same pattern as Ani_CondensingPipe, over the eight brine pipe parts.
        /// </summary>
        private void Ani_BrinePipe(bool bRun)
        {
            if (bRunBrinePipe != bRun)
            {
                if (bRun)
                {
                    brinepipe1.Run();
                    brinepipe2.Run();
                    brinepipe3.Run();
                    brinepipe4.Run();
                    brinepipe5.Run();
                    brinepipe6.Run();
                    brinepipe7.Run();
                    brinepipe8.Run();
                }
                else
                {
                    brinepipe1.Stop();
                    brinepipe2.Stop();
                    brinepipe3.Stop();
                    brinepipe4.Stop();
                    brinepipe5.Stop();
                    brinepipe6.Stop();
                    brinepipe7.Stop();
                    brinepipe8.Stop();
                }

                bRunBrinePipe = bRun;
            }
        }

        /// <summary>
        /// Calls Run or Stop on sv only when bRun differs from bRunSolenoidValve.
        /// </summary>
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

        /// <summary>
        /// Calls Run or Stop on comp only when bRun differs from bRunCompressor.
        /// </summary>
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

        public void SetLP(string value)
        {
            // The string is written as given with no parsing or formatting, so the caller supplies
            // the display text. The other Set methods below work the same way on their own boxes.
            txtLP.Text = value;
        }

        public void SetHP(string value)
        {
            txtHP.Text = value;
        }

        public void SetBrineIn(string value)
        {
            txtBrineIn.Text = value;
        }

        public void SetBrineOut(string value)
        {
            txtBrineOut.Text = value;
        }

        public void SetColdWaterIn(string value)
        {
            txtColdWaterIn.Text = value;
        }

        public void SetColdWaterOut(string value)
        {
            txtColdWaterOut.Text = value;
        }

        /// <summary>
        /// Applies one state to all four groups in a fixed order. Any group already in that state
        /// is left untouched by its own flag check.
        /// </summary>
        public override void Run(bool bRun)
        {
            Ani_CondensingPipe(bRun);
            Ani_BrinePipe(bRun);
            Ani_SolenoidValve(bRun);
            Ani_Compressor(bRun);
        }

        /// <summary>
        /// Switches one group by key. The match is exact and case-sensitive, and an unknown or null
        /// key falls through the switch and changes nothing.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "CondensingPipe":
                    Ani_CondensingPipe(bRun);
                    break;
                case "BrinePipe":
                    Ani_BrinePipe(bRun);
                    break;
                case "SolenoidValve":
                    Ani_SolenoidValve(bRun);
                    break;
                case "Compressor":
                    Ani_Compressor(bRun);
                    break;
            }
        }

        /// <summary>
        /// Routes a value to one of six text boxes by key. An unknown or null key leaves every box
        /// unchanged.
        /// </summary>
        public override void SetValueByString(string prop, string value)
        {
            switch (prop)
            {
                case "LP":
                    SetLP(value);
                    break;
                case "HP":
                    SetHP(value);
                    break;
                case "BrineIn":
                    SetBrineIn(value);
                    break;
                case "BrineOut":
                    SetBrineOut(value);
                    break;
                case "ColdWaterIn":
                    SetColdWaterIn(value);
                    break;
                case "ColdWaterOut":
                    SetColdWaterOut(value);
                    break;
            }
        }
    }
}
