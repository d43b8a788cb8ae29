
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// DI15용 코드 ( PreComp 가열 알람 코드 통합을 위함 )
    /// </summary>
    class DV_HVACDDC470_PellaRix_DI15_PreCompAlarm_V100Model : DV_HVACDDC470V160Model
    {
        #region 상태       

        /// <summary>
        /// 항온항습기 PreComp 시스템 알람 A접점 플래그 
        /// </summary>
        private bool _alarm_PreCompSystem;
        public bool Alarm_PreCompSystem
        {
            get { return _alarm_PreCompSystem; }
            set { _alarm_PreCompSystem = value; }
        }

        #endregion 상태


        /// <summary>
        ///  제어명령 출력 상태 UPdate
        /// </summary>
        /// <param name="data"></param>
        public new void Update(byte[] data)
        {
            // Because 'new' hides the base Update, a call made through a base-typed reference
            // never reaches this method.
            if (data == null) return;
            if (data.Length == 0) return;

            // PreCompAlarm
            int ReadValue_0 = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            // Bit 2 (mask 0x0004) of the 16-bit value read at offset 245 is the alarm flag; e.g.
            // 0x0006 gives true, 0x0003 gives false.
            Alarm_PreCompSystem = ((ReadValue_0 & 0x0004) >> 2) > 0;
          

            // The base fields are refreshed after the alarm flag; a null or empty buffer returns
            // early and skips both.
            base.Update(data);
        }


        /// <summary>
        /// Update Data 초기화
        /// </summary>
        public new void Init()
        {
            Alarm_PreCompSystem = false;

            base.Init();
        }
    }
}
