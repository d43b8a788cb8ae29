namespace Common
{
    /**
    * @brief Controller로 부터 응답받은 Raw Data 뿐만 아니라, 
    *        Controller 객체를 같이 넘겨준다.
    */
    public class RecvControllerDataEventArgs : System.EventArgs
    {
        public Controller mController = null;
        public byte[] mPacket = null;
        public int mPacketLength = 0;

        /// <summary>
        /// The packet array is kept by reference, not copied, so later changes to it are visible
        /// here.
        /// </summary>
        public RecvControllerDataEventArgs(Controller controller, byte[] packet, int packet_length)
        {
            mController = controller;
            mPacket = packet;
            mPacketLength = packet_length;
        }
    }
}
