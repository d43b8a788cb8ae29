namespace HVACControlLibrary
{
    /// <summary>
    /// FilterDrier2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FilterDrier2 : HVACControl
    {
        /// <summary>
        /// FilterDrier의 기본 생성자
        /// </summary>
        public FilterDrier2()
        {
            // Static fitting with no storyboard and no IsRun property.
            InitializeComponent();
        }
    }
}
