using System;

namespace XControls
{
    /// <summary>
    /// Item of a fan panel with four groups of six fans. Group A is readings 1 to 6 of
    /// ControllerItemSizeUp; groups B, C and D add six readings each, named BValue1 to DValue6.
    /// The constructor takes the groups in order A, B, C, D.
    /// </summary>
    public class ECPANControllerItem : ControllerItemSizeUp
    {
        private string _bValue1Name, _bValue1Current, _bValue2Name, _bValue2Current, _bValue3Name, _bValue3Current, _bValue4Name, _bValue4Current, _bValue5Name, _bValue5Current, _bValue6Name, _bValue6Current;
        private bool _bbShowValue1, _bbShowValue2, _bbShowValue3, _bbShowValue4, _bbShowValue5, _bbShowValue6;
        private string _cValue1Name, _cValue1Current, _cValue2Name, _cValue2Current, _cValue3Name, _cValue3Current, _cValue4Name, _cValue4Current, _cValue5Name, _cValue5Current, _cValue6Name, _cValue6Current;
        private bool _cbShowValue1, _cbShowValue2, _cbShowValue3, _cbShowValue4, _cbShowValue5, _cbShowValue6;
        private string _dValue1Name, _dValue1Current, _dValue2Name, _dValue2Current, _dValue3Name, _dValue3Current, _dValue4Name, _dValue4Current, _dValue5Name, _dValue5Current, _dValue6Name, _dValue6Current;
        private bool _dbShowValue1, _dbShowValue2, _dbShowValue3, _dbShowValue4, _dbShowValue5, _dbShowValue6;

        public ECPANControllerItem(UInt16 converter_id, byte controller_id, string controllerName,
            string value1Name, string value1Current,
            string value2Name, string value2Current,
            string value3Name, string value3Current,
            string value4Name, string value4Current,
            int nShowValueCount,
            string value5Name, string value5Current,
            string value6Name, string value6Current,
            string bValue1Name, string bValue1Current,
            string bValue2Name, string bValue2Current,
            string bValue3Name, string bValue3Current,
            string bValue4Name, string bValue4Current,
            string bValue5Name, string bValue5Current,
            string bValue6Name, string bValue6Current,
            string cValue1Name, string cValue1Current,
            string cValue2Name, string cValue2Current,
            string cValue3Name, string cValue3Current,
            string cValue4Name, string cValue4Current,
            string cValue5Name, string cValue5Current,
            string cValue6Name, string cValue6Current,
            string dValue1Name, string dValue1Current,
            string dValue2Name, string dValue2Current,
            string dValue3Name, string dValue3Current,
            string dValue4Name, string dValue4Current,
            string dValue5Name, string dValue5Current,
            string dValue6Name, string dValue6Current,
            bool bWarning, bool bConnected, bool bRunning)
            : base(converter_id, controller_id, controllerName, value1Name, value1Current,
                  value2Name, value2Current, value3Name, value3Current, value4Name, value4Current,
                  nShowValueCount, value5Name, value5Current, value6Name, value6Current,
                  bWarning, bConnected, bRunning)
        {
            _bValue1Name = bValue1Name;
            _bValue1Current = bValue1Current;
            _bValue2Name = bValue2Name;
            _bValue2Current = bValue2Current;
            _bValue3Name = bValue3Name;
            _bValue3Current = bValue3Current;
            _bValue4Name = bValue4Name;
            _bValue4Current = bValue4Current;
            _bValue5Name = bValue5Name;
            _bValue5Current = bValue5Current;
            _bValue6Name = bValue6Name;
            _bValue6Current = bValue6Current;
            _cValue1Name = cValue1Name;
            _cValue1Current = cValue1Current;
            _cValue2Name = cValue2Name;
            _cValue2Current = cValue2Current;
            _cValue3Name = cValue3Name;
            _cValue3Current = cValue3Current;
            _cValue4Name = cValue4Name;
            _cValue4Current = cValue4Current;
            _cValue5Name = cValue5Name;
            _cValue5Current = cValue5Current;
            _cValue6Name = cValue6Name;
            _cValue6Current = cValue6Current;
            _dValue1Name = dValue1Name;
            _dValue1Current = dValue1Current;
            _dValue2Name = dValue2Name;
            _dValue2Current = dValue2Current;
            _dValue3Name = dValue3Name;
            _dValue3Current = dValue3Current;
            _dValue4Name = dValue4Name;
            _dValue4Current = dValue4Current;
            _dValue5Name = dValue5Name;
            _dValue5Current = dValue5Current;
            _dValue6Name = dValue6Name;
            _dValue6Current = dValue6Current;
        }

        public string BValue1Name
        {
            get { return _bValue1Name; }
            set { _bValue1Name = value; OnPropertyChanged("BValue1Name"); }
        }

        public string BValue1Current
        {
            get { return _bValue1Current; }
            set { _bValue1Current = value; OnPropertyChanged("BValue1Current"); }
        }

        public bool BIsShowValue1
        {
            get { return _bbShowValue1; }
            set { _bbShowValue1 = value; OnPropertyChanged("BIsShowValue1"); }
        }

        public string BValue2Name
        {
            get { return _bValue2Name; }
            set { _bValue2Name = value; OnPropertyChanged("BValue2Name"); }
        }

        public string BValue2Current
        {
            get { return _bValue2Current; }
            set { _bValue2Current = value; OnPropertyChanged("BValue2Current"); }
        }

        public bool BIsShowValue2
        {
            get { return _bbShowValue2; }
            set { _bbShowValue2 = value; OnPropertyChanged("BIsShowValue2"); }
        }

        public string BValue3Name
        {
            get { return _bValue3Name; }
            set { _bValue3Name = value; OnPropertyChanged("BValue3Name"); }
        }

        public string BValue3Current
        {
            get { return _bValue3Current; }
            set { _bValue3Current = value; OnPropertyChanged("BValue3Current"); }
        }

        public bool BIsShowValue3
        {
            get { return _bbShowValue3; }
            set { _bbShowValue3 = value; OnPropertyChanged("BIsShowValue3"); }
        }

        public string BValue4Name
        {
            get { return _bValue4Name; }
            set { _bValue4Name = value; OnPropertyChanged("BValue4Name"); }
        }

        public string BValue4Current
        {
            get { return _bValue4Current; }
            set { _bValue4Current = value; OnPropertyChanged("BValue4Current"); }
        }

        public bool BIsShowValue4
        {
            get { return _bbShowValue4; }
            set { _bbShowValue4 = value; OnPropertyChanged("BIsShowValue4"); }
        }

        public string BValue5Name
        {
            get { return _bValue5Name; }
            set { _bValue5Name = value; OnPropertyChanged("BValue5Name"); }
        }

        public string BValue5Current
        {
            get { return _bValue5Current; }
            set { _bValue5Current = value; OnPropertyChanged("BValue5Current"); }
        }

        public bool BIsShowValue5
        {
            get { return _bbShowValue5; }
            set { _bbShowValue5 = value; OnPropertyChanged("BIsShowValue5"); }
        }

        public string BValue6Name
        {
            get { return _bValue6Name; }
            set { _bValue6Name = value; OnPropertyChanged("BValue6Name"); }
        }

        public string BValue6Current
        {
            get { return _bValue6Current; }
            set { _bValue6Current = value; OnPropertyChanged("BValue6Current"); }
        }

        public bool BIsShowValue6
        {
            get { return _bbShowValue6; }
            set { _bbShowValue6 = value; OnPropertyChanged("BIsShowValue6"); }
        }

        public string CValue1Name
        {
            get { return _cValue1Name; }
            set { _cValue1Name = value; OnPropertyChanged("CValue1Name"); }
        }

        public string CValue1Current
        {
            get { return _cValue1Current; }
            set { _cValue1Current = value; OnPropertyChanged("CValue1Current"); }
        }

        public bool CIsShowValue1
        {
            get { return _cbShowValue1; }
            set { _cbShowValue1 = value; OnPropertyChanged("CIsShowValue1"); }
        }

        public string CValue2Name
        {
            get { return _cValue2Name; }
            set { _cValue2Name = value; OnPropertyChanged("CValue2Name"); }
        }

        public string CValue2Current
        {
            get { return _cValue2Current; }
            set { _cValue2Current = value; OnPropertyChanged("CValue2Current"); }
        }

        public bool CIsShowValue2
        {
            get { return _cbShowValue2; }
            set { _cbShowValue2 = value; OnPropertyChanged("CIsShowValue2"); }
        }

        public string CValue3Name
        {
            get { return _cValue3Name; }
            set { _cValue3Name = value; OnPropertyChanged("CValue3Name"); }
        }

        public string CValue3Current
        {
            get { return _cValue3Current; }
            set { _cValue3Current = value; OnPropertyChanged("CValue3Current"); }
        }

        public bool CIsShowValue3
        {
            get { return _cbShowValue3; }
            set { _cbShowValue3 = value; OnPropertyChanged("CIsShowValue3"); }
        }

        public string CValue4Name
        {
            get { return _cValue4Name; }
            set { _cValue4Name = value; OnPropertyChanged("CValue4Name"); }
        }

        public string CValue4Current
        {
            get { return _cValue4Current; }
            set { _cValue4Current = value; OnPropertyChanged("CValue4Current"); }
        }

        public bool CIsShowValue4
        {
            get { return _cbShowValue4; }
            set { _cbShowValue4 = value; OnPropertyChanged("CIsShowValue4"); }
        }

        public string CValue5Name
        {
            get { return _cValue5Name; }
            set { _cValue5Name = value; OnPropertyChanged("CValue5Name"); }
        }

        public string CValue5Current
        {
            get { return _cValue5Current; }
            set { _cValue5Current = value; OnPropertyChanged("CValue5Current"); }
        }

        public bool CIsShowValue5
        {
            get { return _cbShowValue5; }
            set { _cbShowValue5 = value; OnPropertyChanged("CIsShowValue5"); }
        }

        public string CValue6Name
        {
            get { return _cValue6Name; }
            set { _cValue6Name = value; OnPropertyChanged("CValue6Name"); }
        }

        public string CValue6Current
        {
            get { return _cValue6Current; }
            set { _cValue6Current = value; OnPropertyChanged("CValue6Current"); }
        }

        public bool CIsShowValue6
        {
            get { return _cbShowValue6; }
            set { _cbShowValue6 = value; OnPropertyChanged("CIsShowValue6"); }
        }

        public string DValue1Name
        {
            get { return _dValue1Name; }
            set { _dValue1Name = value; OnPropertyChanged("DValue1Name"); }
        }

        public string DValue1Current
        {
            get { return _dValue1Current; }
            set { _dValue1Current = value; OnPropertyChanged("DValue1Current"); }
        }

        public bool DIsShowValue1
        {
            get { return _dbShowValue1; }
            set { _dbShowValue1 = value; OnPropertyChanged("DIsShowValue1"); }
        }

        public string DValue2Name
        {
            get { return _dValue2Name; }
            set { _dValue2Name = value; OnPropertyChanged("DValue2Name"); }
        }

        public string DValue2Current
        {
            get { return _dValue2Current; }
            set { _dValue2Current = value; OnPropertyChanged("DValue2Current"); }
        }

        public bool DIsShowValue2
        {
            get { return _dbShowValue2; }
            set { _dbShowValue2 = value; OnPropertyChanged("DIsShowValue2"); }
        }

        public string DValue3Name
        {
            get { return _dValue3Name; }
            set { _dValue3Name = value; OnPropertyChanged("DValue3Name"); }
        }

        public string DValue3Current
        {
            get { return _dValue3Current; }
            set { _dValue3Current = value; OnPropertyChanged("DValue3Current"); }
        }

        public bool DIsShowValue3
        {
            get { return _dbShowValue3; }
            set { _dbShowValue3 = value; OnPropertyChanged("DIsShowValue3"); }
        }

        public string DValue4Name
        {
            get { return _dValue4Name; }
            set { _dValue4Name = value; OnPropertyChanged("DValue4Name"); }
        }

        public string DValue4Current
        {
            get { return _dValue4Current; }
            set { _dValue4Current = value; OnPropertyChanged("DValue4Current"); }
        }

        public bool DIsShowValue4
        {
            get { return _dbShowValue4; }
            set { _dbShowValue4 = value; OnPropertyChanged("DIsShowValue4"); }
        }

        public string DValue5Name
        {
            get { return _dValue5Name; }
            set { _dValue5Name = value; OnPropertyChanged("DValue5Name"); }
        }

        public string DValue5Current
        {
            get { return _dValue5Current; }
            set { _dValue5Current = value; OnPropertyChanged("DValue5Current"); }
        }

        public bool DIsShowValue5
        {
            get { return _dbShowValue5; }
            set { _dbShowValue5 = value; OnPropertyChanged("DIsShowValue5"); }
        }

        public string DValue6Name
        {
            get { return _dValue6Name; }
            set { _dValue6Name = value; OnPropertyChanged("DValue6Name"); }
        }

        public string DValue6Current
        {
            get { return _dValue6Current; }
            set { _dValue6Current = value; OnPropertyChanged("DValue6Current"); }
        }

        public bool DIsShowValue6
        {
            get { return _dbShowValue6; }
            set { _dbShowValue6 = value; OnPropertyChanged("DIsShowValue6"); }
        }

        /// <summary>
        /// Clears the current readings of all four groups, and keeps names and show flags.
        /// </summary>
        public override void InitDataForNoReply()
        {
            base.InitDataForNoReply();
            BValue1Current = string.Empty;
            BValue2Current = string.Empty;
            BValue3Current = string.Empty;
            BValue4Current = string.Empty;
            BValue5Current = string.Empty;
            BValue6Current = string.Empty;
            CValue1Current = string.Empty;
            CValue2Current = string.Empty;
            CValue3Current = string.Empty;
            CValue4Current = string.Empty;
            CValue5Current = string.Empty;
            CValue6Current = string.Empty;
            DValue1Current = string.Empty;
            DValue2Current = string.Empty;
            DValue3Current = string.Empty;
            DValue4Current = string.Empty;
            DValue5Current = string.Empty;
            DValue6Current = string.Empty;
        }
    }
}
