// The schedule registers this view names. The numbers are the
// ones the view's own schedule code states and reads (enable 366 = recent_data[166], start times
// 275 to 281, end times 282 to 288, day flags 289 to 295). GET_PWR_ON is used as an index into
// recent_data: the power register is 248 (written by imgPower), index 48.
namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470V130_Pressure
    {
        private enum HVACDDC478V129ADDR : ushort
        {
            GET_PWR_ON = 48,
            CMND_SUNDAY_STARTTIME = 275,
            CMND_MONDAY_STARTTIME = 276,
            CMND_TUESDAY_STARTTIME = 277,
            CMND_WEDNSDAY_STARTTIME = 278,
            CMND_THURSDAY_STARTTIME = 279,
            CMND_FRIDAY_STARTTIME = 280,
            CMND_SATURDAY_STARTTIME = 281,
            CMND_SUNDAY_ENDTIME = 282,
            CMND_MONDAY_ENDTIME = 283,
            CMND_TUESDAY_ENDTIME = 284,
            CMND_WEDNSDAY_ENDTIME = 285,
            CMND_THURSDAY_ENDTIME = 286,
            CMND_FRIDAY_ENDTIME = 287,
            CMND_SATURDAY_ENDTIME = 288,
            CMND_SUNDAY_USE = 289,
            CMND_MONDAY_USE = 290,
            CMND_TUESDAY_USE = 291,
            CMND_WEDNSDAY_USE = 292,
            CMND_THURSDAY_USE = 293,
            CMND_FRIDAY_USE = 294,
            CMND_SATURDAY_USE = 295,
            CMND_USESCHEDULE = 366,
        }
    }
}
