using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XControls
{
    /// <summary>
    /// SetupDefrostTime.xaml에 대한 상호 작용 논리
    /// </summary> 

    public partial class SetupDefrostTime : Window
    {
        public SetupDefrostTime()
        {
            InitializeComponent();
            // This is merged after InitializeComponent, so only dynamic resource lookups see these
            // strings.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }
        /// <summary>
        /// OK 버튼 클릭 이벤트
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult can only be set when the window was shown with ShowDialog; otherwise it
            // throws InvalidOperationException.
            this.DialogResult = true;

            this.Close();
        }
    }
}
