using System.Collections.Generic;
using HVACControlLibrary;

namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the thermo-hygrostat animation of the air
    /// conditioner detail views (two refrigerant cycles). The views switch each part by name through
    /// ControlByString; the parts carry those names in the XAML, so the name finds the part.
    /// Run(bool) switches every part together.
    /// </summary>
    public partial class TemperHumid : BaseAnimation
    {
        /// <summary>
        /// Last state sent to each part, so repeating a command leaves a running part alone.
        /// </summary>
        private Dictionary<string, bool> partStates = new Dictionary<string, bool>();

        public TemperHumid()
        {
            InitializeComponent();

            AniName = "TemperHumid";
            VarDictionary.Add("AirIntake", "AirIntake");
            VarDictionary.Add("AirBlower", "AirBlower");
            VarDictionary.Add("Evaporator", "Evaporator");
            VarDictionary.Add("Heater", "Heater");
            VarDictionary.Add("Stream", "Stream");
            VarDictionary.Add("Cycle1Compressor", "Cycle1Compressor");
            VarDictionary.Add("Cycle1Condensor", "Cycle1Condensor");
            VarDictionary.Add("Cycle1CondFan", "Cycle1CondFan");
            VarDictionary.Add("Cycle1SolenoidValve", "Cycle1SolenoidValve");
            VarDictionary.Add("Cycle1Pipe", "Cycle1Pipe");
            VarDictionary.Add("Cycle2Compressor", "Cycle2Compressor");
            VarDictionary.Add("Cycle2Condensor", "Cycle2Condensor");
            VarDictionary.Add("Cycle2CondFan", "Cycle2CondFan");
            VarDictionary.Add("Cycle2SolenoidValve", "Cycle2SolenoidValve");
            VarDictionary.Add("Cycle2Pipe", "Cycle2Pipe");
            VarDictionary.Add("AirExhaust", "AirExhaust");
        }

        private void Ani_Part(string prop, bool bRun)
        {
            // A name that is not one of the parts changes nothing.
            HVACControl part = FindName(prop) as HVACControl;
            if (part == null)
                return;

            bool bOld;
            if (partStates.TryGetValue(prop, out bOld) && bOld == bRun)
                return;

            if (bRun)
                part.Run();
            else
                part.Stop();
            partStates[prop] = bRun;
        }

        public override void Run(bool bRun)
        {
            foreach (string prop in VarDictionary.Keys)
                Ani_Part(prop, bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            if (prop != null && VarDictionary.ContainsKey(prop))
                Ani_Part(prop, bRun);
        }
    }
}
