using System.Collections.Generic;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the animation of the desiccant dehumidifier
    /// detail views (DDC-470 V1.02 and later). The fans are switched by name through
    /// ControlByString ("ProcessingFan", "RotorFan", "SAFan"); the compressors and heaters by
    /// CompON, PreCompON, HeaterON and RegenHeaterON. Run(bool) switches the fans.
    /// </summary>
    public partial class DryDehumidifierV102 : BaseAnimation
    {
        /// <summary>
        /// Last state sent to each part, so repeating a command leaves a running part alone.
        /// </summary>
        private Dictionary<HVACControl, bool> partStates = new Dictionary<HVACControl, bool>();

        public DryDehumidifierV102()
        {
            InitializeComponent();

            AniName = "DryDehumidifierV102";
            VarDictionary.Add("ProcessingFan", "Processing Fan");
            VarDictionary.Add("RotorFan", "Rotor Fan");
            VarDictionary.Add("SAFan", "SA Fan");
        }

        private void Ani_Part(HVACControl part, bool bRun)
        {
            bool bOld;
            if (partStates.TryGetValue(part, out bOld) && bOld == bRun)
                return;

            if (bRun)
                part.Run();
            else
                part.Stop();
            partStates[part] = bRun;
        }

        public void CompON(bool bOn) { Ani_Part(Comp, bOn); }
        public void PreCompON(bool bOn) { Ani_Part(PreComp, bOn); }
        public void HeaterON(bool bOn) { Ani_Part(Heater, bOn); }
        public void RegenHeaterON(bool bOn) { Ani_Part(RegenHeater, bOn); }

        public override void Run(bool bRun)
        {
            Ani_Part(ProcessingFan, bRun);
            Ani_Part(RotorFan, bRun);
            Ani_Part(SAFan, bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "ProcessingFan": Ani_Part(ProcessingFan, bRun); break;
                case "RotorFan": Ani_Part(RotorFan, bRun); break;
                case "SAFan": Ani_Part(SAFan, bRun); break;
            }
        }
    }
}
