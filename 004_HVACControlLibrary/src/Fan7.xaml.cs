/*
 * Fan control whose only state is an IsRun flag, stored as a dependency property with default
 * false.
 */
using System.Windows;
using System.Windows.Controls;


namespace HVACControlLibrary
{
    public partial class Fan7 : HVACControl
    {
        /// <summary>
        /// No change callback is registered, so code-behind never reacts; the value is only held on
        /// the control.
        /// </summary>
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register(
            "IsRun",
            typeof(bool),
            typeof(Fan7),
            new FrameworkPropertyMetadata(false)
            );

        public bool IsRun
        {
            get { return (bool)GetValue(IsRunProperty); }
            set { SetValue(IsRunProperty, value); }
        }

        public Fan7()
        {
            InitializeComponent();
        }
    }
}
