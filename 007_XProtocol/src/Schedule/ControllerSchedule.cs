/*
 * Holds a controller's main and reserved monthly step tables and drives the controller from them.
 * Edits pass through to the Monthly objects. ToJObject serializes both tables together with the
 * target's IDs and force flags, and SetMainFromReservation promotes the reserved table. Check is
 * called repeatedly: it takes today's Daily by day of month, finds the first enabled step whose
 * window holds the current minute, updates flags on the shared Target and calls the supplied
 * action to start or stop it.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace XProtocol.Schedule {
	public class ControllerSchedule {
		private int _maxStep = 0;

		public Monthly Main { get; set; }
		public Monthly Reserved { get; set; }
		public bool Enable { get; set; }
		public Common.Controller Target { get; set; }
		public bool ForceStart { get; set; }
		public bool ForceStop { get; set; }

        public bool stepEnable { get; set; }

		public ControllerSchedule(int maxStep, Common.Controller target) {
			_maxStep = maxStep;
			this.Main = new Monthly(_maxStep);
			this.Reserved = new Monthly(_maxStep);
			this.Target = target;
		}

		/// <summary>
		/// Copies both tables deeply; a null table in the source stays null here, and Target is the
		/// same controller object, not a copy.
		/// </summary>
		public ControllerSchedule(ControllerSchedule cs) {
			_maxStep = cs._maxStep;
			if (cs.Main != null) {
				this.Main = new Monthly(cs.Main);
			}
			if (cs.Reserved != null) {
				this.Reserved = new Monthly(cs.Reserved);
			}
			this.Enable = cs.Enable;
			this.Target = cs.Target;
			this.ForceStart = cs.ForceStart;
			this.ForceStop = cs.ForceStop;
		}

		public Step SetStep(int day, int step, DateTime start, DateTime finish) {
			return Main.SetStep(day, step, start, finish);
		}

		public Step SetReservedStep(int day, int step, DateTime start, DateTime finish) {
			return this.Reserved.SetStep(day, step, start, finish);
		}

		public void EnableStep(int day, int step, bool bEnable) {
			this.Main.EnableStep(day, step, bEnable);
		}

		public void EnableStepForReserved(int day, int step, bool bEnable) {
			this.Reserved.EnableStep(day, step, bEnable);
		}

		public JObject ToJObject() {
			JObject result = new JObject();

			result.Add("enable", Enable);
			result.Add("converter", Target.ConverterID);
			result.Add("controller", Target.ID);
			result.Add("main", Main.ToJArray());
			result.Add("reserved", Reserved.ToJArray());
			result.Add("forcestart", ForceStart);
			result.Add("forcestop", ForceStop);

			return result;
		}

		/// <summary>
		/// An empty reservation leaves Main untouched, but Reserved is replaced by a fresh empty
		/// table either way, so the reservation is used up.
		/// </summary>
		public void SetMainFromReservation() {
			//예약이 하나라도 있으면
			if (this.Reserved.Days.Count > 0)
				this.Main = new Monthly(this.Reserved);
			this.Reserved = new Monthly(this._maxStep);
		}
		public void Check(Action<Common.Controller, bool> action) {
			if (!this.Enable) {
				this.Target.UseScheduleName = this.Target.Name;
				this.Target.ScheduleControlUse = false;

			} else if (!this.Target.IsConnected) {
				this.Target.ScheduleControlUse = false;

			} else {
				if (!Target.IsConnected) return;

				//오늘에 해당하는 일 데일리얻기.
				DateTime now = DateTime.Now;
				// Days are keyed by day of month, so the 14th reads Days[14]; if there is no entry
				// for today, the method returns without calling the action.
				Daily today = this.Main.GetDaily(now.Day);
				if (today == null) return;
				int nStart = 0;
				int nFinish = 0;
				// Minutes since midnight: 13:05 gives 13*60+5 = 785, which is compared with each
				// step's start and finish in the same unit.
				int n = now.Hour * 60 + now.Minute;  // 현재시각을 분으로
				bool bHit = false;
				foreach (Step step in today.Steps.Values) {
					if (step.Enable) {
						if (Target.ScheduleForcedON && ForceStart) {
							Target.UseScheduleName = Target.Name + "  (스케줄 제어중)";
						}
						else if (Target.ScheduleForcedOFF && ForceStop) {
							Target.UseScheduleName = Target.Name;
						}
						else {
							Target.UseScheduleName = Target.Name + "  (스케줄 제어중)";
						}

						nStart = step.Start.Hour * 60 + step.Start.Minute;
						nFinish = step.Finish.Hour * 60 + step.Finish.Minute;
						// Both ends are inclusive, so a 09:00–17:30 step (540–1050) matches 785;
						// the first matching enabled step in dictionary order wins, ends the loop
						// and clears any forced start.
						if (nStart <= n && n <= nFinish) {  //시간 안에있으면
							Target.ScheduleControlUse = true;              //스케줄 제어 
							Target.ScheduleStepNumber = step.StepNumber;
							Target.ScheduleForcedON = false;
							ForceStart = false;
							bHit = true;
							break;
						}
						else {
							// Outside its window, the step the controller last ran under clears
							// the forced stop, so a manual stop lasts only while the time is
							// inside that step's window.
							if (Target.ScheduleStepNumber == step.StepNumber) {
								Target.ScheduleForcedOFF = false;
								ForceStop = false;
							}
						}
					}
					else {
						Target.ScheduleControlUse = false;
						if (Target.ScheduleForcedON && ForceStart) {
							Target.UseScheduleName = Target.Name + "  (스케줄 제어중)";
						}
						else if (Target.ScheduleForcedOFF && ForceStop) {
							Target.UseScheduleName = Target.Name;
						}
						else {
							Target.UseScheduleName = Target.Name;
						}
					}
				}

				if (bHit) {     //시간 안에 들었으면..
					if (!Target.ScheduleForcedOFF && !ForceStop) {       //강제 OFF가 아니면..
						if (!Target.IsRunning) {                            //이미 실행중이 아닐 때..
							action.Invoke(Target, true);                             //실행
						}
					}
					else {                                                  //강제 OFF라면..
						// A forced stop from either flag inside a window invokes stop on every
						// check, even when the controller is already stopped.
						action.Invoke(Target, false);                            //정지
					}
				}
				else {
					Target.ScheduleControlUse = false;
					if (!Target.ScheduleForcedON && !ForceStart) {       //강제 ON이아니면..
						if (Target.IsRunning) {                             //이미 동작 중이라면
							action.Invoke(Target, false);                            //정지 실행
						}
					}
					else {                                                  //강제 ON이라면..
						// In the same way, a forced start outside every window invokes start on
						// every check, without looking at IsRunning.
						action.Invoke(Target, true);                             //실행 Start
					}
				}
			}
		}
	}//ControllerSchedule
}//namespace
