namespace HVACControlLibrary
{
    /// <summary>
    /// ElectricValve.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ElectricValve : HVACControl
    {
        /// <summary>
        /// Electric Valve의 기본 생성자
        /// </summary>
        public ElectricValve()
        {
            // Static valve with no storyboard and no IsRun property.
            InitializeComponent();
        }
    }
}
