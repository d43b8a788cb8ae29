/*
 * A user control that merges the shared language resource dictionary into its own resources when
 * constructed, and turns alarm button clicks into an alarm-off request. A click reads the button's
 * Tag as an integer index, adds it to 0xC7 to form an address, and raises OnSetAlarmBoardAlarmOff
 * with that address to any subscriber.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using XControls;
using XLanguage;

namespace XControls
{
    /// <summary>
    /// AlarmBoardControllerItemTemplateControl.xaml 的交互逻辑
    /// </summary>
    public partial class AlarmBoardControllerItemTemplateControl : UserControl
    {
        public event SetAlarmBoardAlarmOffEventHandler OnSetAlarmBoardAlarmOff;
        public delegate void SetAlarmBoardAlarmOffEventHandler(object sender, ushort addr);

        public AlarmBoardControllerItemTemplateControl()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void btnAlarmBoardBit1_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            if (b == null)
                return;
            string index = (string)b.Tag;
            // Example: Tag "3" gives 0xC7 + 3 = 0xCA (202). A Tag that is not a numeric string
            // makes the cast or int.Parse throw before the event is raised.
            ushort addr = (ushort)(0xC7 + int.Parse(index));
            if (OnSetAlarmBoardAlarmOff != null)
                OnSetAlarmBoardAlarmOff(this, addr);
        }
    }
}
