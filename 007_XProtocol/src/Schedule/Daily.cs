/*
 * Holds one day's steps keyed by step number. A day can be created prefilled or copied, edited one
 * step at a time, merged from another Daily and serialized together with its steps.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace XProtocol.Schedule {
	public class Daily {
		private int _maxStep = 0;

		public int Day { get; set; }
		public Dictionary<int, Step> Steps { get; set; }

		/// <summary>
		/// Prefills keys 1 to maxStep, so maxStep 4 gives steps 1, 2, 3 and 4.
		/// </summary>
		public Daily(int day, int maxStep) {
			_maxStep = maxStep;
			this.Day = day;
			this.Steps = new Dictionary<int, Step>();
			for (int i = 0; i < _maxStep; i++) {
				this.Steps.Add(i + 1, new Step(i + 1));
			}
		}

		public Daily(Daily daily) {
			_maxStep = daily._maxStep;
			this.Day = daily.Day;
			this.Steps = new Dictionary<int, Step>();
			Step newStep;

			foreach (KeyValuePair<int, Step> elem in daily.Steps) {
				newStep = new Step(elem.Value);
				this.Steps.Add(elem.Key, newStep);
			}
		}

		/// <summary>
		/// Existing steps are updated in place. Unknown keys take the source's Step object itself,
		/// so both days then share it. Steps missing from the source are kept.
		/// </summary>
		public void Reflect(Daily daily) {
			this.Day = daily.Day;
			foreach (KeyValuePair<int, Step> elem in daily.Steps) {
				//해당 Step이 존재하면
				if (this.Steps.ContainsKey(elem.Key)) {
					//반영
					this.Steps[elem.Key].Reflect(elem.Value);
				}
				else {
					//없으면 추가
					this.Steps.Add(elem.Key, elem.Value);
				}
			}
		}

		/// <summary>
		/// A missing step is created first; for an existing step only the times change, and Enable
		/// keeps its value.
		/// </summary>
		public Step SetStep(int step, DateTime start, DateTime finish) {
			Step result = null;
			if (!this.Steps.ContainsKey(step)) {
				result = new Step(step);
				this.Steps.Add(step, result);
			}

			result = this.Steps[step];
			result.Start = start;
			result.Finish = finish;

			return result;
		}

		public Step GetStep(int step) {
			if (!this.Steps.ContainsKey(step)) return null;
			return this.Steps[step];
		}

		public void EnableStep(int step, bool bEnable) {
			if (!this.Steps.ContainsKey(step)) return;
			Steps[step].Enable = bEnable;
		}

		public JObject ToJObject() {
			JObject jDaily = new JObject();

			jDaily.Add("day", this.Day);

			JArray jSteps = new JArray();
			jDaily.Add("steps", jSteps);

			foreach (Step step in this.Steps.Values) {
				jSteps.Add(step.ToJObject());
			}

			return jDaily;
		}
	}
}
