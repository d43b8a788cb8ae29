/*
 * Holds one equipment reading as plain properties over private fields: an equipment code from a
 * fixed nested enum, string identifiers, a string time and fifteen generic string values. No
 * property validates, converts or parses anything, and each getter returns what its setter last
 * stored. Nothing ties the fields together, so callers decide which of Val1 to Val15 are filled
 * and in what format.
 */
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A reference type, so copies of a reference share one instance; every string field starts as
    /// null until set.
    /// </summary>
    public class ICTData
    {
        /// <summary>
        /// ES01 is the first enum member and so has value zero, which means a new instance reports
        /// ES01 even if this was never assigned.
        /// </summary>
        public EQPCODE EQPCode
        {
            get => this.eqpCode;
            set => this.eqpCode = value;
        }

        public string EQPNo
        {
            get { return this.eqpNo; }
            set { this.eqpNo = value; }
        }

        public string EQPName
        {
            get { return this.eqpName; }
            set { this.eqpName = value; }
        }

        public string StallTypeCode
        {
            get { return this.stallTypeCode; }
            set { this.stallTypeCode = value; }
        }

        /// <summary>
        /// Kept as text rather than a DateTime; no format is enforced and nothing is parsed.
        /// </summary>
        public string Time
        {
            get { return this.time; }
            set { this.time = value; }
        }

        /// <summary>
        /// Val1 through Val15 follow one pattern: untyped string slots with no length or content
        /// checks, null until assigned.
        /// </summary>
        public string Val1
        {
            get { return this.val1; }
            set { this.val1 = value; }
        }

        public string Val2
        {
            get { return this.val2; }
            set { this.val2 = value; }
        }

        public string Val3
        {
            get { return this.val3; }
            set { this.val3 = value; }
        }

        public string Val4
        {
            get { return this.val4; }
            set { this.val4 = value; }
        }

        public string Val5
        {
            get { return this.val5; }
            set { this.val5 = value; }
        }

        public string Val6
        {
            get { return this.val6; }
            set { this.val6 = value; }
        }

        public string Val7
        {
            get { return this.val7; }
            set { this.val7 = value; }
        }

        public string Val8
        {
            get { return this.val8; }
            set { this.val8 = value; }
        }

        public string Val9
        {
            get { return this.val9; }
            set { this.val9 = value; }
        }

        public string Val10
        {
            get { return this.val10; }
            set { this.val10 = value; }
        }

        public string Val11
        {
            get { return this.val11; }
            set { this.val11 = value; }
        }

        public string Val12
        {
            get { return this.val12; }
            set { this.val12 = value; }
        }

        public string Val13
        {
            get { return this.val13; }
            set { this.val13 = value; }
        }

        public string Val14
        {
            get { return this.val14; }
            set { this.val14 = value; }
        }

        public string Val15
        {
            get { return this.val15; }
            set { this.val15 = value; }
        }

        /// <summary>
        /// Members take implicit values in declaration order from zero (ES01 is 0, EC01 is 13, PC01
        /// is 23, BI01 is 30, AF01 is 33, VI01 is 48), so inserting or reordering members changes
        /// any stored numeric value.
        /// </summary>
        public enum EQPCODE
        {
            ES01,
            ES02,
            ES03,
            ES04,
            ES05,
            ES06,
            ES07,
            ES08,
            ES09,
            ES10,
            ES11,
            ES12,
            ES13,
            EC01,
            EC02,
            EC03,
            EC04,
            EC05,
            EC06,
            EC07,
            EC08,
            EC09,
            EC10,
            PC01,
            PC02,
            PC03,
            PC04,
            PC05,
            PC06,
            PC07,
            BI01,
            BI02,
            BI03,
            AF01,
            AF02,
            AF03,
            AF04,
            AF05,
            AF06,
            AF07,
            AF08,
            AF09,
            AF10,
            AF11,
            AF12,
            AF13,
            AF14,
            AF15,
            VI01,
            VI02
        }

        /// <summary>
        /// Backing fields for the properties above, reachable from them despite being declared
        /// after the enum.
        /// </summary>
        private EQPCODE eqpCode;
        private string eqpNo;
        private string eqpName;
        private string stallTypeCode;
        private string time;
        private string val1;
        private string val2;
        private string val3;
        private string val4;
        private string val5;
        private string val6;
        private string val7;
        private string val8;
        private string val9;
        private string val10;
        private string val11;
        private string val12;
        private string val13;
        private string val14;
        private string val15;
    }
}
