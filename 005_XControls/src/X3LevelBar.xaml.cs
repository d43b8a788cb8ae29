/*
 * A user control exposing an integer Level dependency property, registered with no default
 * metadata and read and written through the property wrapper.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace XControls
{
    public partial class X3LevelBar : UserControl
    {
        public static readonly DependencyProperty LevelProperty =
            DependencyProperty.Register("Level", typeof(Int32), typeof(X3LevelBar));

        public Int32 Level
        {
            get { return (Int32)GetValue(LevelProperty); }
            set { SetValue(LevelProperty, value); }
        }

        public X3LevelBar()
        {
            InitializeComponent();
        }
    }
}
