// Written from its users (SetupWndForBralatecSavingEnergyV100 and the detail view that fills it):
// the value of each device in each step A to G, one grid cell each.
using XControls;

namespace XProtocol.SetupWindows.Models
{
    /// <summary>
    /// Fans and dampers hold a level, the water valve, coil and humidifier on/off. The setters
    /// raise no change event; the filler calls UIUpdate once all are set.
    /// </summary>
    public class SetupWndForBralatecSavingEnergyV100Model : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Ten device groups of seven steps each make 70 properties; within a group the letter
        /// suffix is the step, so EAFanC is the EAFan cell of step C.
        /// </summary>
        public int EAFanA { get; set; }
        public int EAFanB { get; set; }
        public int EAFanC { get; set; }
        public int EAFanD { get; set; }
        public int EAFanE { get; set; }
        public int EAFanF { get; set; }
        public int EAFanG { get; set; }

        /// <summary>
        /// This group keeps the same A to G layout as the one above, and each int is stored as
        /// given, with no range check in this model.
        /// </summary>
        public int SAFanA { get; set; }
        public int SAFanB { get; set; }
        public int SAFanC { get; set; }
        public int SAFanD { get; set; }
        public int SAFanE { get; set; }
        public int SAFanF { get; set; }
        public int SAFanG { get; set; }

        /// <summary>
        /// A bool cell holds only two states, so these three device groups cannot store a value
        /// between on and off the way the int groups can.
        /// </summary>
        public bool WaterValveA { get; set; }
        public bool WaterValveB { get; set; }
        public bool WaterValveC { get; set; }
        public bool WaterValveD { get; set; }
        public bool WaterValveE { get; set; }
        public bool WaterValveF { get; set; }
        public bool WaterValveG { get; set; }

        public bool CoilA { get; set; }
        public bool CoilB { get; set; }
        public bool CoilC { get; set; }
        public bool CoilD { get; set; }
        public bool CoilE { get; set; }
        public bool CoilF { get; set; }
        public bool CoilG { get; set; }

        public bool HumiA { get; set; }
        public bool HumiB { get; set; }
        public bool HumiC { get; set; }
        public bool HumiD { get; set; }
        public bool HumiE { get; set; }
        public bool HumiF { get; set; }
        public bool HumiG { get; set; }

        /// <summary>
        /// Dampers 1 to 5 repeat the same A to G layout, so adding a step means adding one property
        /// to each of the ten groups and setting it in the filler.
        /// </summary>
        public int Damper1A { get; set; }
        public int Damper1B { get; set; }
        public int Damper1C { get; set; }
        public int Damper1D { get; set; }
        public int Damper1E { get; set; }
        public int Damper1F { get; set; }
        public int Damper1G { get; set; }

        public int Damper2A { get; set; }
        public int Damper2B { get; set; }
        public int Damper2C { get; set; }
        public int Damper2D { get; set; }
        public int Damper2E { get; set; }
        public int Damper2F { get; set; }
        public int Damper2G { get; set; }

        public int Damper3A { get; set; }
        public int Damper3B { get; set; }
        public int Damper3C { get; set; }
        public int Damper3D { get; set; }
        public int Damper3E { get; set; }
        public int Damper3F { get; set; }
        public int Damper3G { get; set; }

        public int Damper4A { get; set; }
        public int Damper4B { get; set; }
        public int Damper4C { get; set; }
        public int Damper4D { get; set; }
        public int Damper4E { get; set; }
        public int Damper4F { get; set; }
        public int Damper4G { get; set; }

        public int Damper5A { get; set; }
        public int Damper5B { get; set; }
        public int Damper5C { get; set; }
        public int Damper5D { get; set; }
        public int Damper5E { get; set; }
        public int Damper5F { get; set; }
        public int Damper5G { get; set; }

        /// <summary>
        /// Because every setter stays silent, this call is the model's only change notice; if it is
        /// skipped after a fill, a bound view keeps showing the values it had before.
        /// </summary>
        public void UIUpdate()
        {
            NotifyPropertyChanged("");
        }
    }
}
