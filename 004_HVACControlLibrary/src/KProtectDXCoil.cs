/*
 * Shows one of three coil images, coilCool, coilHeat or coilOFF, chosen from two properties. IsRun
 * picks between the off image and a running image, and IsCool picks which running image. Changes
 * to IsCool go through Cool or Heat, which only redraw while the coil is running. When the coil is
 * stopped, the new mode takes effect at the next Run. The field bNowCool remembers which mode is
 * on screen, so Run can redraw on a mode change even though the coil is already running.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// KProtectDXCoil.xaml 的互動邏輯
    /// </summary>
    public partial class KProtectDXCoil : HVACControl
    {
        public static readonly DependencyProperty IsCoolProperty = DependencyProperty.Register("IsCool", typeof(bool), typeof(KProtectDXCoil), new FrameworkPropertyMetadata(OnIsCoolPropertyChanged));
        public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register("IsRun", typeof(bool), typeof(KProtectDXCoil), new FrameworkPropertyMetadata(OnIsRunPropertyChanged));

        bool bRun = false;
        /// <summary>
        /// Starts true while IsCool defaults to false. It has no effect before the first Run,
        /// because Run redraws whenever bRun is false.
        /// </summary>
        bool bNowCool = true;


        public KProtectDXCoil()
        {
            InitializeComponent();
        }

        public bool IsCool
        {
            get
            {
                return (bool)GetValue(IsCoolProperty);
            }
            set
            {
                SetValue(IsCoolProperty, value);
            }
        }
        private static void OnIsCoolPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectDXCoil obj = d as KProtectDXCoil;
            bool isCool = (bool)e.NewValue;
            if (isCool)
            {
                obj.Cool();
            }
            else
            {
                obj.Heat();
            }
        }
        /// <summary>
        /// Identical to Heat. Run reads IsCool itself, which already holds the new value inside the
        /// change callback, so both only need to prompt a redraw.
        /// </summary>
        public void Cool()
        {
            if (bRun == true)
            {
                Run();
            }
        }
        public void Heat()
        {
            if (bRun == true)
            {
                Run();
            }
        }

        public bool IsRun
        {
            get
            {
                return (bool)GetValue(IsRunProperty);
            }
            set
            {
                SetValue(IsRunProperty, value);
            }
        }
        private static void OnIsRunPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            KProtectDXCoil obj = d as KProtectDXCoil;
            bool isRun = (bool)e.NewValue;
            if (isRun)
            {
                obj.Run();
            }
            else
            {
                obj.Stop();
            }
        }

        public override void Run()
        {
            // Example: the coil runs in cool mode and IsCool is set to false. bRun is true, but
            // bNowCool (true) differs from IsCool (false), so the heat image is shown and bNowCool
            // becomes false.
            if (bRun == false || bNowCool != IsCool)
            {
                coilOFF.Visibility = Visibility.Hidden;
                if (IsCool == true)
                {
                    coilCool.Visibility = Visibility.Visible;
                    coilHeat.Visibility = Visibility.Hidden;
                    bNowCool = IsCool;
                }
                else
                {
                    coilCool.Visibility = Visibility.Hidden;
                    coilHeat.Visibility = Visibility.Visible;
                    bNowCool = IsCool;
                }
                bRun = true;
            }
        }
        public override void Stop()
        {
            if (bRun == true)
            {
                coilCool.Visibility = Visibility.Hidden;
                coilHeat.Visibility = Visibility.Hidden;
                coilOFF.Visibility = Visibility.Visible;
                bRun = false;
            }
        }

    }
}
