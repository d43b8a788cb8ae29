/*
 * Maps a schedule step from 1 to 10 to its humidity waiting-time register and passes it to
 * SetupControllerValue with a 0–9999 second range.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        private void scheduleWnd_OnSettingHumiWaitingTime(int step, string current)
        {
            if (step < 1 || step > 10)
                return;
            const int firstRegister = 389;
            // Consecutive steps are 8 registers apart, so step 3 gives 389 + 16 = 405.
            ushort addr = (ushort)(firstRegister + ((step - 1) * 8));

            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_waiting_time")), current, Res2Str("sec"), addr, 1, Range2Str("0~9999", Res2Str("sec")), 0, 9999);
        }
    }
}
