/*
 * Decodes a defrost flag and two fan pressures from a raw buffer on top of the base model. Update
 * and Init handle these fields, then call the base versions; being declared with new, they are
 * skipped when called through a base reference.
 */
using Newtonsoft.Json;
using XControls;
using XLanguage;
using static Util.CalAddress;
namespace XProtocol.DetailView.Models
{
    public class DV_ESSHP503Model : DV_ESSHP500Model
    {

        #region 类属性        
        public bool   Output_Defrost { get; set; }
        public string AO_Fan_HP      { get; set; }
        public string AO_Fan_HPDev   { get; set; }
        #endregion

        #region 类方法
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="data"></param>
        public new void Update(byte[] data)
        {
            // A null or empty buffer leaves every field, base ones included, unchanged.
            if (data == null) return;
            if (data.Length == 0) return;
            int tmp = mGetConverterAddrToInt16(data, 208);
            // Bit 4 of word 208, so 0x0010 gives true.
            Output_Defrost = ((tmp >> 4) & 0x01) > 0;
            tmp = mGetConverterAddrToInt16(data, 445);
            // Values of -11 or below show the unused text; otherwise tenths of a bar, so 125
            // becomes 12.5bar.
            AO_Fan_HP = tmp <= -11 ? Res2Str("unused") : string.Format("{0:F1}bar", tmp * 0.1);
            tmp = mGetConverterAddrToInt16(data, 446);
            AO_Fan_HPDev = string.Format("{0:F1}bar", tmp * 0.1);

            base.Update(data);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public new void Init()
        {
            Output_Defrost = false;
            AO_Fan_HP      = string.Empty;
            AO_Fan_HPDev   = string.Empty;
            base.Init();
        }
        #endregion
    }
}
