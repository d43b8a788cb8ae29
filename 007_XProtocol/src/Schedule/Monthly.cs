/*
 * Maps day-of-month numbers to Daily objects for one schedule table. Days are added lazily by
 * SetStep or SetDaily and copied deeply by the copy constructor. The table is converted to and
 * from a JSON array of day objects, each holding its steps with HH:mm times.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace XProtocol.Schedule {
	public class Monthly {
		private int _maxStep = 0;

		public Dictionary<int, Daily> Days { get; set; }

		public Monthly(int maxStep) {
			_maxStep = maxStep;
			this.Days = new Dictionary<int, Daily>();
		}

		/// <summary>
		/// Each Daily is rebuilt through its copy constructor, so edits to the copy's days do not
		/// reach the source's days.
		/// </summary>
		public Monthly(Monthly monthly) {
			_maxStep = monthly._maxStep;
			this.Days = new Dictionary<int, Daily>();
			Daily newDaily;

			foreach (KeyValuePair<int, Daily> elem in monthly.Days) {
				newDaily = new Daily(elem.Value);
				this.Days.Add(elem.Key, newDaily);
			}
		}

		public Daily GetDaily(int day) {
			if (!this.Days.ContainsKey(day)) return null;
			return this.Days[day];
		}

		/// <summary>
		/// A new day is stored by reference; an existing day is merged through Daily.Reflect rather
		/// than replaced.
		/// </summary>
		public void SetDaily(Daily daily) {
			if (daily == null) return;
			if (!this.Days.ContainsKey(daily.Day)) {
				this.Days.Add(daily.Day, daily);
			} else {
				//반영
				Daily exist = this.Days[daily.Day];
				exist.Reflect(daily);
			}

		}

		public void RemoveDay(int day) {
			if (this.Days.ContainsKey(day)) {
				this.Days.Remove(day);
			}
		}

		public Step SetStep(int day, int step, DateTime start, DateTime finish) {
			Step result = null;
			Daily daily = null;
			if (this.Days.ContainsKey(day)) {
				daily = this.Days[day];
			} else {
				daily = new Daily(day, _maxStep);
				this.Days.Add(day, daily);
			}

			result = daily.SetStep(step, start, finish);

			return result;
		}

		public void EnableStep(int day, int step, bool bEnable) {
			if (this.Days.ContainsKey(day)) {
				Daily daily = this.Days[day];
				daily.EnableStep(step, bEnable);
			}
		}

		public void Clear() {
			this.Days.Clear();
		}

		public JArray ToJArray() {
			JArray jDays = new JArray();
			foreach (Daily elem in this.Days.Values) {
				jDays.Add(elem.ToJObject());
			}
			return jDays;
		}

		/// <summary>
		/// Days and steps are built with the step count 4, so a day lists steps 1 to 4 even if its
		/// JSON has fewer. Times parsed by ParseExact carry today's date. A missing key or a bad
		/// value throws.
		/// </summary>
		public static Monthly JObjectToMonthly(JArray jDays) {
			Monthly newContents = new Monthly(4);

			foreach (JObject jDaily in jDays) {
				int day = int.Parse(jDaily.GetValue("day").ToString());
				Daily newDaily = new Daily(day, 4);

				newContents.SetDaily(newDaily);
				JArray jSteps = (JArray)jDaily.GetValue("steps");
				foreach (JObject jStep in jSteps) {
					int step = int.Parse(jStep.GetValue("step").ToString());
					bool bEnable = bool.Parse(jStep.GetValue("enable").ToString());
					DateTime start = DateTime.ParseExact(jStep.GetValue("start").ToString(), "HH:mm", null);
					DateTime finish = DateTime.ParseExact(jStep.GetValue("finish").ToString(), "HH:mm", null);
					Step newStep = newDaily.SetStep(step, start, finish);
					newStep.Enable = bEnable;
				}
			}

			return newContents;
		}
	}
}
