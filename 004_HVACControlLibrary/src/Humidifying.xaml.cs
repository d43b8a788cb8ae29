/*
 * Humidifying indicator whose IsOn flag, default false, is copied into a CoolingCompModel from its
 * resources whenever the value changes.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;


namespace HVACControlLibrary
{
    public partial class Humidifying : HVACControl
    {
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(
            "IsOn",
            typeof(bool),
            typeof(Humidifying),
            new FrameworkPropertyMetadata(false, OnIsOnPropertyChanged));

        private CoolingCompModel model;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        /// <summary>
        /// Example: IsOn going from false to true calls this once and sets model.IsOn to true;
        /// setting true again triggers nothing.
        /// </summary>
        private static void OnIsOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as Humidifying;
            me.model.IsOn = (bool)e.NewValue;
        }

        public Humidifying()
        {
            InitializeComponent();
            model = this.Resources["model"] as CoolingCompModel;
        }
    }
}
