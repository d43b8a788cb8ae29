using System;
using Common;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_LGInvert_Chiller_V100: high and low pressures of the chiller and of up to three
    /// units. No file gives a register of this model (PT_LGINVERTERCHILLERV_V100 decodes nothing),
    /// so every value stays 0 and the view draws no line for it.
    /// </summary>
    public class DV_LGinvert_Chiller_V100Model : DetailViewModelBase
    {
        public double dHP { get; set; }
        public double dLP { get; set; }
        public double dHP1 { get; set; }
        public double dLP1 { get; set; }
        public double dHP2 { get; set; }
        public double dLP2 { get; set; }
        public double dHP3 { get; set; }
        public double dLP3 { get; set; }

        public void Update(byte[] data, Controller controller)
        {
            // No register map is known for this controller.
        }

        public void Init()
        {
            dHP = dLP = 0;
            dHP1 = dLP1 = 0;
            dHP2 = dLP2 = 0;
            dHP3 = dLP3 = 0;
        }
    }
}
