namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the ESS heat pump DDC478 heat air V100: the heat tank V104 model plus
    /// the two settings only this view edits, at the address, scale and unused value its setup
    /// handlers use (pressure-equalising valve delay 320, 0 shown as unused; defrost output stop
    /// delay 427).
    /// </summary>
    public class DV_ESSHPDDC478HEATAIRV100Model : DV_ESSHPDDC478HEATTANKV104Model
    {
        private static readonly SettingItem[] _airItems = new SettingItem[]
        {
            new SettingItem(320, 1, true, 0, null),
            new SettingItem(427, 1, false, 0, null),
        };

        private string[] _airValues = new string[_airItems.Length];

        public string Param_CCHDev { get { return _airValues[0]; } }
        public string OP_Defrost_Output_Stop { get { return _airValues[1]; } }

        public override void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            ReadSettings(data, _airItems, _airValues);
            base.Update(data);
        }

        public override void Init()
        {
            for (int i = 0; i < _airValues.Length; i++)
                _airValues[i] = string.Empty;
            base.Init();
        }
    }
}
