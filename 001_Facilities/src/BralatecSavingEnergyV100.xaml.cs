/*
 * Hosts an animated view whose two storyboards, one for a water valve and one for a humidifier,
 * are started and stopped in two ways: through the bindable IsRunWaterValve and IsRunHumidifier
 * properties, or by calling the run and stop methods directly. Property changes go through static
 * callbacks to those same methods, where a private flag per storyboard keeps Begin and Stop from
 * repeating. The constructor must run InitializeComponent first, because the model and both
 * storyboards are looked up by key in the resources it loads. Mouse-up handlers on three elements
 * re-raise their clicks as public events.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for BralatecSavingEnergyV100.xaml
    /// </summary>
    public partial class BralatecSavingEnergyV100 : BaseAnimation
    {
        /// <summary>
        /// Model object defined in the XAML resources under the key "model"; GetModel hands out
        /// this same instance.
        /// </summary>
        private BralatecSavingEnergyV100Model model;

        /// <summary>
        /// These three events pass on the original sender and MouseButtonEventArgs, so handlers see
        /// the clicked element rather than this control.
        /// </summary>
        public event EventHandler OnCurStepClick;
        public event EventHandler OnCurStateClick;
        public event EventHandler OnSelectStepClick;

        public bool IsRunWaterValve
        {
            get { return (bool)GetValue(IsRunWaterValveProperty); }
            set { SetValue(IsRunWaterValveProperty, value); }
        }
        public static readonly DependencyProperty IsRunWaterValveProperty = DependencyProperty.Register(
           "IsRunWaterValve",
           typeof(bool),
           typeof(BralatecSavingEnergyV100),
            new FrameworkPropertyMetadata(OnIsRunWaterValvePropertyChanged));

        public bool IsRunHumidifier
        {
            get { return (bool)GetValue(IsRunHumidifierProperty); }
            set { SetValue(IsRunHumidifierProperty, value); }
        }

        public static readonly DependencyProperty IsRunHumidifierProperty = DependencyProperty.Register(
            "IsRunHumidifier",
            typeof(bool),
            typeof(BralatecSavingEnergyV100),
             new FrameworkPropertyMetadata(OnIsRunHumidifierPropertyChanged));

        /// <summary>
        /// WPF calls this only when the value actually changes, so the default false never triggers
        /// a stop at load; true starts the storyboard and false stops it.
        /// </summary>
        private static void OnIsRunWaterValvePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BralatecSavingEnergyV100 ucValve = d as BralatecSavingEnergyV100;
            bool bIsRunWaterValve = (bool)e.NewValue;
            if (bIsRunWaterValve)
                ucValve.RunWaterValve();
            else
                ucValve.StopWaterValve();
        }

        private static void OnIsRunHumidifierPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BralatecSavingEnergyV100 ucValve = d as BralatecSavingEnergyV100;
            bool bIsRunHumidifier = (bool)e.NewValue;
            if (bIsRunHumidifier)
                ucValve.RunHumidifier();
            else
                ucValve.StopHumidifier();
        }

        private Storyboard sbWaterValve, sbHumidifier;

        private bool bRunWaterValve;
        private bool bRunHumidifier;

        /// <summary>
        /// Begin restarts a storyboard that is already running, so the flag keeps repeated calls,
        /// whether direct or from the property callback, from resetting the animation.
        /// </summary>
        public void RunWaterValve()
        {
            if (!bRunWaterValve)
            {
                sbWaterValve.Begin();
                bRunWaterValve = true;
            }
        }

        /// <summary>
        /// The storyboard is stopped only after a matching start, and the flag then clears so that
        /// a later RunWaterValve begins the storyboard again.
        /// </summary>
        public void StopWaterValve()
        {
            if (bRunWaterValve)
            {
                sbWaterValve.Stop();
                bRunWaterValve = false;
            }
        }

        public void RunHumidifier()
        {
            if (!bRunHumidifier)
            {
                sbHumidifier.Begin();
                bRunHumidifier = true;
            }
        }

        public void StopHumidifier()
        {
            if (bRunHumidifier)
            {
                sbHumidifier.Stop();
                bRunHumidifier = false;
            }
        }

        public BralatecSavingEnergyV100()
        {
            InitializeComponent();

            this.model = this.Resources["model"] as BralatecSavingEnergyV100Model;

            this.sbWaterValve = (Storyboard)this.Resources["sb_WaterValve"];
            this.sbHumidifier = (Storyboard)this.Resources["sb_Humidifier"];

            this.SetLanguage();
        }

        public BralatecSavingEnergyV100Model GetModel()
        {
            return this.model;
        }

        private void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        private void CurStep_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.OnCurStepClick?.Invoke(sender, e);
        }

        private void CurState_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.OnCurStateClick?.Invoke(sender, e);
        }

        private void SelectStep_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.OnSelectStepClick?.Invoke(sender, e);
        }

    }
}
