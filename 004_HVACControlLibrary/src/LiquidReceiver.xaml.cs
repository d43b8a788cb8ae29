namespace HVACControlLibrary
{
    /// <summary>
    /// LiquidReceiver.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LiquidReceiver : HVACControl
    {
        /// <summary>
        /// LiquidReceiver의 기본 생성자
        /// </summary>
        public LiquidReceiver()
        {
            // Static vessel with no storyboard and no IsRun property.
            InitializeComponent();
        }
    }
}
