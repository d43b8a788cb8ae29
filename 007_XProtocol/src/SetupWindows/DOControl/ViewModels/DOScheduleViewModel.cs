/*
 * Collects DOScheduleModel entries in a plain list that views bind through Schedule.
 */
using System.Collections.Generic;

using System.IO.Ports;
using System.Runtime.CompilerServices;

using System.Windows;

using Common;

using System.Windows.Threading;

using XLanguage;

using XProtocol.SetupWindows.DOControl.Models;

using MVVMBase.ViewModel;


namespace XProtocol.SetupWindows.DOControl.ViewModels
{
    public class DOScheduleViewModel : ViewModelBase
    {
        List<DOScheduleModel> _Schedule;

        public List<DOScheduleModel> Schedule
        {
            get { return _Schedule; }
        }

        public DOScheduleViewModel()
        {
            _Schedule = new List<DOScheduleModel>();
        }

        /// <summary>
        /// Creates and appends a model, then returns it so the caller can add time ranges or
        /// subscribe to OnModifySchedule; a plain List raises no notice of the addition.
        /// </summary>
        public DOScheduleModel AddSchedule(int number, string doName,bool isScheduleOn)
        {
            DOScheduleModel model = new DOScheduleModel(number, doName, isScheduleOn);
            _Schedule.Add(model);

            return model;
        }


    }
}
