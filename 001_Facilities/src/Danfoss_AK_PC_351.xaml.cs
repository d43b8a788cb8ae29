/*
 * Holds the displayed state of a pack controller with up to four compressors and four fans as WPF
 * dependency properties. These are a run flag for each compressor and fan, counts of compressors
 * and fans, and flags for showing each group. The class only stores these values and registers no
 * change callbacks, so anything that reacts to them has to bind to or read the properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// Danfoss_AK_PC_351.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Danfoss_AK_PC_351 : BaseAnimation
    {
        /// <summary>
        /// Each property is registered once per type as a static field. Defaults are false, so
        /// every compressor and fan reads as stopped until set.
        /// </summary>
        public static readonly DependencyProperty IsRunComp1Property = DependencyProperty.Register("IsRunComp1", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunComp2Property = DependencyProperty.Register("IsRunComp2", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunComp3Property = DependencyProperty.Register("IsRunComp3", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunComp4Property = DependencyProperty.Register("IsRunComp4", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));

        public static readonly DependencyProperty IsRunFan1Property = DependencyProperty.Register("IsRunFan1", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunFan2Property = DependencyProperty.Register("IsRunFan2", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunFan3Property = DependencyProperty.Register("IsRunFan3", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        public static readonly DependencyProperty IsRunFan4Property = DependencyProperty.Register("IsRunFan4", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));
        
        /// <summary>
        /// The CLR wrapper only forwards to GetValue and SetValue. Bindings and styles go to the
        /// dependency property directly, so any logic added here would be skipped by them.
        /// </summary>
        public bool IsRunComp1
        {
            get { return (bool)this.GetValue(IsRunComp1Property); }
            set { this.SetValue(IsRunComp1Property, value); }
        }

        public bool IsRunComp2
        {
            get { return (bool)this.GetValue(IsRunComp2Property); }
            set { this.SetValue(IsRunComp2Property, value); }
        }

        public bool IsRunComp3
        {
            get { return (bool)this.GetValue(IsRunComp3Property); }
            set { this.SetValue(IsRunComp3Property, value); }
        }

        public bool IsRunComp4
        {
            get { return (bool)this.GetValue(IsRunComp4Property); }
            set { this.SetValue(IsRunComp4Property, value); }
        }

        public bool IsRunFan1
        {
            get { return (bool)this.GetValue(IsRunFan1Property); }
            set { this.SetValue(IsRunFan1Property, value); }
        }

        public bool IsRunFan2
        {
            get { return (bool)this.GetValue(IsRunFan2Property); }
            set { this.SetValue(IsRunFan2Property, value); }
        }

        public bool IsRunFan3
        {
            get { return (bool)this.GetValue(IsRunFan3Property); }
            set { this.SetValue(IsRunFan3Property, value); }
        }

        public bool IsRunFan4
        {
            get { return (bool)this.GetValue(IsRunFan4Property); }
            set { this.SetValue(IsRunFan4Property, value); }
        }

        /// <summary>
        /// The default is the int literal 0 because the default's type must match the registered
        /// int type. Passing null as the second argument means no callback runs when the count
        /// changes.
        /// </summary>
        public static readonly DependencyProperty NoOfCompsProperty = DependencyProperty.Register("NoOfComps", typeof(int), typeof(Danfoss_AK_PC_351), new PropertyMetadata(0, null));

        /// <summary>
        /// Nothing in this class checks the count against the four compressor properties, so values
        /// above four or below zero are stored as given.
        /// </summary>
        public int NoOfComps
        {
            get { return (int)this.GetValue(NoOfCompsProperty); }
            set { this.SetValue(NoOfCompsProperty, value); }
        }

        public static readonly DependencyProperty NoOfFansProperty = DependencyProperty.Register("NoOfFans", typeof(int), typeof(Danfoss_AK_PC_351), new PropertyMetadata(0, null));

        public int NoOfFans
        {
            get { return (int)this.GetValue(NoOfFansProperty); }
            set { this.SetValue(NoOfFansProperty, value); }
        }

        /// <summary>
        /// Both show flags start false until a caller or binding sets them.
        /// </summary>
        public static readonly DependencyProperty IsShowCompsProperty = DependencyProperty.Register("IsShowComps", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));

        public bool IsShowComps
        {
            get { return (bool)this.GetValue(IsShowCompsProperty); }
            set { this.SetValue(IsShowCompsProperty, value); }
        }

        public static readonly DependencyProperty IsShowFansProperty = DependencyProperty.Register("IsShowFans", typeof(bool), typeof(Danfoss_AK_PC_351), new PropertyMetadata(false));

        public bool IsShowFans
        {
            get { return (bool)this.GetValue(IsShowFansProperty); }
            set { this.SetValue(IsShowFansProperty, value); }
        }

        /// <summary>
        /// Only loads the XAML; all state comes from the properties above.
        /// </summary>
        public Danfoss_AK_PC_351()
        {
            InitializeComponent();
        }
    }
}
