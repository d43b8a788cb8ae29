namespace Facilities
{
    /// <summary>
    /// Written for the build from its callers: the room control unit animation of the RCU
    /// DDC-201 PELLARIX SELLAREN V1.00 detail view. Its one part is the fan, switched by "Fan"
    /// or by Run(bool).
    /// </summary>
    public partial class RCU_PELLARIX_SELLAREN_V100 : BaseAnimation
    {
        private bool bFanRun;

        public RCU_PELLARIX_SELLAREN_V100()
        {
            InitializeComponent();

            AniName = "RCU_PELLARIX_SELLAREN_V100";
            VarDictionary.Add("Fan", "Fan");
        }

        private void Ani_Fan(bool bRun)
        {
            if (bFanRun != bRun)
            {
                if (bRun) fan.Run(); else fan.Stop();
                bFanRun = bRun;
            }
        }

        public override void Run(bool bRun)
        {
            Ani_Fan(bRun);
        }

        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Fan": Ani_Fan(bRun); break;
            }
        }
    }
}
