namespace HVACControlLibrary
{
    /// <summary>
    /// Written for the build: the upper/lower temperatures and their use flags shown by HighTempTank, which copies its dependency properties here.
    /// Every setter notifies, as the other control models do.
    /// </summary>
    public class MHTempTankModel : BaseViewModel
    {
        private string _TempUpper;
        private string _TempLower;
        private bool _IsUseUpperTemp;
        private bool _IsUseLowerTemp;

        public string TempUpper
        {
            get { return _TempUpper; }
            set { _TempUpper = value; NotifyPropertyChanged("TempUpper"); }
        }

        public string TempLower
        {
            get { return _TempLower; }
            set { _TempLower = value; NotifyPropertyChanged("TempLower"); }
        }

        public bool IsUseUpperTemp
        {
            get { return _IsUseUpperTemp; }
            set { _IsUseUpperTemp = value; NotifyPropertyChanged("IsUseUpperTemp"); }
        }

        public bool IsUseLowerTemp
        {
            get { return _IsUseLowerTemp; }
            set { _IsUseLowerTemp = value; NotifyPropertyChanged("IsUseLowerTemp"); }
        }
    }
}
