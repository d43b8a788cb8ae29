namespace HVACControlLibrary
{
    /// <summary>
    /// SightGlass2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SightGlass2 : HVACControl
    {
        /// <summary>
        /// SightGlass의 기본 생성자
        /// </summary>
        public SightGlass2()
        {
            // Static fitting with no storyboard and no IsRun property.
            InitializeComponent();
        }
    }
}
