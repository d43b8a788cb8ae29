using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_AirCon_DORTALIN_Defrost_Out_V303: the output flags the view animates. No file
    /// gives an output register for this controller (PT_AirCon_DORTALIN_Defrost_Out_V303 decodes
    /// only the run word 236 and the alarm words 237/238), so every flag stays false.
    /// </summary>
    public class DV_AirCon_DORTALIN_Defrost_Out_V303Model : DetailViewModelBase
    {
        public bool Output_AirBlower1 { get; set; }
        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_SV1 { get; set; }
        public bool Output_SV2 { get; set; }
        public bool Output_Heating1 { get; set; }
        public bool Output_Heating2 { get; set; }
        public bool Output_Heating3 { get; set; }
        public bool Output_Heating4 { get; set; }
        public bool Output_Heating5 { get; set; }
        public bool Output_Humi { get; set; }

        public void Update(byte[] data)
        {
            // No output register is known for this controller.
        }

        public void Init()
        {
            Output_AirBlower1 = Output_Comp1 = Output_Comp2 = false;
            Output_SV1 = Output_SV2 = false;
            Output_Heating1 = Output_Heating2 = Output_Heating3 = Output_Heating4 = Output_Heating5 = false;
            Output_Humi = false;
        }
    }
}
