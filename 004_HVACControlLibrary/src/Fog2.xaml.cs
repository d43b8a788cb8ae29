/*
 * Fog control holding one IsOn flag as a dependency property that defaults to false.
 */
using System.Windows;


namespace HVACControlLibrary
{
    public partial class Fog2 : HVACControl
    {

        /// <summary>
        /// No callback is attached, so nothing here pushes the flag anywhere else.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
"IsOn",
typeof(bool),
typeof(Fog2),
new FrameworkPropertyMetadata(false)
);

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public Fog2()
        {
            InitializeComponent();
        }
    }
}
