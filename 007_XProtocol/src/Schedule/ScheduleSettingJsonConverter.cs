/*
 * Builds a JSON schedule payload for a controller. Callers set Target and Type, append Daily
 * entries with Add, then call ToJObject, which nests each day's numbered steps under "days".
 * Target must be set before ToJObject, because its ConverterID and ID are read there.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace XProtocol.Schedule
{
    public class ScheduleSettingJsonConverter
    {
        public enum TYPE
        {
            MAIN = 0,
            RESERVATION = 1
        }
        private Common.Controller target;
        public Common.Controller Target { get { return target; } set { target = value; } }
        private List<Daily> settingList;
        public List<Daily> SettingList { get { return settingList; } private set { settingList = value; } }
        private TYPE type;
        public TYPE Type { get => type; set => type = value; }
        public ScheduleSettingJsonConverter()
        {
            SettingList = new List<Daily>();
        }
        public void Add(Daily daily)
        {
            SettingList.Add(daily);
        }
        public JObject ToJObject()
        {
            JObject body = new JObject();
            body.Add("converter", Target.ConverterID);
            body.Add("controller", Target.ID);
            // MAIN is sent as 1; RESERVATION, or any other value, is sent as 2.
            body.Add("type", Type == TYPE.MAIN ? 1 : 2);
            
            JArray days = new JArray();
            body.Add("days", days);

            foreach(Daily daily in SettingList)
            {
                JObject day = new JObject();
                days.Add(day);

                day.Add("day", daily.Day);
                JArray steps = new JArray();
                day.Add("steps", steps);
                // Steps are written in the order daily.Steps enumerates them, and each step's key
                // becomes its "step" number.
                foreach(KeyValuePair<int, Step> step in daily.Steps)
                {
                    JObject val = new JObject();
                    val.Add("step", step.Key);
                    // "HH:mm" gives 24-hour time without seconds, so 7:05:30 PM is written as
                    // "19:05".
                    val.Add("start", step.Value.Start.ToString("HH:mm"));
                    val.Add("fin", step.Value.Finish.ToString("HH:mm"));
                    steps.Add(val);
                }
            }
            return body;
        }
    }
}
