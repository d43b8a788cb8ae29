/*
 * Wraps a tank view whose model is taken from the XAML resource MHTempTankV100ModelDataSource
 * after InitializeComponent; SetTank then pushes all display values into that model in one call.
 */
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// MHTempTankV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MHTempTankV100 : BaseAnimation
    {
        private MHTempTankV100Model model;

        public MHTempTankV100()
        {
            InitializeComponent();
            // Assigns the inherited AniName before the model lookup.
            this.AniName = "중/고온 축열탱크";

            this.model = this.Resources["MHTempTankV100ModelDataSource"] as MHTempTankV100Model;
        }

        /// <summary>
        /// The four strings are stored as given, with no parsing, and the four flags go to the
        /// IsUse properties in the same high-upper, high-lower, mid-upper, mid-lower order; state
        /// is copied to TankState as an integer.
        /// </summary>
        public void SetTank(string highTempTankUpper, string highTempTankLower, string midTempTankUpper, string midTempTankLower, bool bIsUseHighUpperTemp, bool bIsUseHighLowerTemp, bool bIsUseMidUpperTemp, bool bIsUseMidLowerTemp, int state)
        {
            this.model.HighTempTankUpper = highTempTankUpper;
            this.model.HighTempTankLower = highTempTankLower;
            this.model.MidTempTankUpper = midTempTankUpper;
            this.model.MidTempTankLower = midTempTankLower;

            this.model.IsUseHighUpperTemp = bIsUseHighUpperTemp;
            this.model.IsUseHighLowerTemp = bIsUseHighLowerTemp;
            this.model.IsUseMidUpperTemp = bIsUseMidUpperTemp;
            this.model.IsUseMidLowerTemp = bIsUseMidLowerTemp;

            this.model.TankState = state;
        }
    }
}
