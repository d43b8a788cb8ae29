using System;

/**
 * @brief Rx Raw Data가 Main App에 알림이 필요한 경우 사용
 *        Main App에서는 Library에서 추가한 Com Port로 
 *        수신한 Raw Data정보만 가져가도록 하기 위해서 사용한다. 
 *        본 라이브러리의 Converter가 사용하고 있지 않은 (ex: GAC1801) 
 *        Com Port로 수신한 데이터는 Main App으로 transfer되지 않기 위해서
 */
namespace Common
{
    public class RxRawControllerDataEventArgs : EventArgs
    {

        public byte[] RawData = null;
        public int Length = 0;

        /// <summary>
        /// Copies the first length bytes so the receiver keeps its own array. Null data or zero
        /// length leaves RawData null and Length 0.
        /// </summary>
        public RxRawControllerDataEventArgs(byte[] data, int length)
        {
            if (data == null)
                return;

            if (length == 0)
                return;

            RawData = new byte[length];
            Buffer.BlockCopy(data, 0, RawData, 0, length);

            Length = length;
        }
    }
}
