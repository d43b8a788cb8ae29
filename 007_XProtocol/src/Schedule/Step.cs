/*
 * Holds one numbered schedule step with an on/off flag and start and finish times. It can be
 * copied into a new instance by constructor or onto an existing one by Reflect, and it serializes
 * to a JSON object whose times keep only the hour and minute.
 */
using Newtonsoft.Json.Linq;
using System;

namespace XProtocol.Schedule
{
    public class Step
    {
        public bool Enable { get; set; }
        public int StepNumber { get; set; }
        public DateTime Start { get; set; }
        public DateTime Finish { get; set; }

        public Step(int step)
        {
            Enable = false;
            StepNumber = step;
            // A new step starts disabled, with both times at midnight of a fixed date.
            Start = new DateTime(2000, 1, 1);
            Finish = new DateTime(2000, 1, 1);
        }
         
        public Step(Step step)
        {
            Enable = step.Enable;
            StepNumber = step.StepNumber;
            Start = step.Start;
            Finish = step.Finish;
        }

        public void Reflect(Step step)
        {
            Enable = step.Enable;
            StepNumber = step.StepNumber;
            Start = step.Start;
            Finish = step.Finish;
        }

        public JObject  ToJObject()
        {
            JObject obj = new JObject();
            obj.Add("step", this.StepNumber);
            obj.Add("enable", this.Enable);
            // "HH:mm" gives a zero-padded 24-hour time and drops the date, so 7:05 PM becomes
            // "19:05".
            obj.Add("start", this.Start.ToString("HH:mm"));
            obj.Add("finish", this.Finish.ToString("HH:mm"));

            return obj;
        }
    }
}
