/*
 * Heating component that forwards its IsOn dependency property to a CoolingCompModel pulled from
 * its XAML resources under the key "model".
 */
using HVACControlLibrary.ViewModels;
using System.Windows;

namespace HVACControlLibrary
{
    public partial class HeatingComp : HVACControl
    {

        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
            "IsOn",
            typeof(bool),
            typeof(HeatingComp),
            new FrameworkPropertyMetadata(false, OnIsOnPropertyChanged));

        private CoolingCompModel model;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        private static void OnIsOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HeatingComp;
            me.model.IsOn = (bool)e.NewValue;
        }

        public HeatingComp()
        {
            InitializeComponent();
            // If the resource is not a CoolingCompModel, the as-cast yields null and the next IsOn
            // change throws.
            model = this.Resources["model"] as CoolingCompModel;
        }
    }
}
