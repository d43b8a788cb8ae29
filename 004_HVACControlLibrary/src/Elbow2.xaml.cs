namespace HVACControlLibrary
{
    /// <summary>
    /// Elbow2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Elbow2 : HVACControl
    {
        /// <summary>
        /// Elbow의 기본 생성자
        /// </summary>
        public Elbow2()
        {
            // Static fitting with no storyboard and no IsRun property.
            InitializeComponent();
        }
    }
}
