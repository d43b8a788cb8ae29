/*
 * Holds the converter ID, controller ID and output number that address one alarm board output for
 * a TH sensor, plus a ForcedOff flag. Create and ToString use the same three JSON keys, so text
 * from ToString can be read back by Create. ForcedOff is not written, so it comes back as false.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Common
{
    public class AlarmBoardInfoForTHSensor
    {
        public UInt16 AlarmBoardConverterID { get; private set; }
        public byte AlarmBoardControllerID { get; private set; }
        public byte AlarmOutputNumber { get; private set; }
        public bool ForcedOff { get; set; }


        public AlarmBoardInfoForTHSensor()
        {
            AlarmBoardConverterID = 0;
            AlarmBoardControllerID = 0;
            AlarmOutputNumber = 0;
            ForcedOff = false;
        }

        public AlarmBoardInfoForTHSensor(UInt16 converter_id, byte controller_id, byte alarm_number)
        {
            AlarmBoardConverterID = converter_id;
            AlarmBoardControllerID = controller_id;
            AlarmOutputNumber = alarm_number;
            ForcedOff = false;
        }


        public static AlarmBoardInfoForTHSensor Create (string json_data)
        {
            AlarmBoardInfoForTHSensor retVal = null;


            JObject jsonData = JObject.Parse(json_data);
            // A missing key makes GetValue return null, so ToString throws; a non-numeric or
            // too-large value, such as "70000" for a byte field, throws from Convert.
            UInt16 converter_id = Convert.ToUInt16(jsonData.GetValue("converter_id").ToString());
            byte controller_id = Convert.ToByte(jsonData.GetValue("controller_id").ToString());
            byte alarm_number = Convert.ToByte(jsonData.GetValue("alarm_number").ToString());

            // The private setters can be set here because the code is inside the class.
            retVal = new AlarmBoardInfoForTHSensor()
            {
                AlarmBoardConverterID = converter_id,
                AlarmBoardControllerID = controller_id,
                AlarmOutputNumber = alarm_number
            };

            return retVal;
        }

        public override string ToString()
        {
            JObject jsonData = new JObject();
            jsonData.Add("converter_id", AlarmBoardConverterID);
            jsonData.Add("controller_id", AlarmBoardControllerID);
            jsonData.Add("alarm_number", AlarmOutputNumber);


            // Writes one line, e.g. {"converter_id":1,"controller_id":2,"alarm_number":3}.
            return jsonData.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
