/*
 * Rotates the element blade1 about its centre to match the OpenValue property. Each change of
 * OpenValue calls SetDamperValue, which turns the value into an angle and animates a new
 * RotateTransform from the last target angle to the new one over 500 ms. The field mValue holds
 * that last target angle, so setting the same value again does not restart the animation.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class DamperBlade : HVACControl
    {
        public static readonly DependencyProperty OpenValueProperty = DependencyProperty.Register("OpenValue", typeof(int), typeof(DamperBlade), new FrameworkPropertyMetadata(OnOpenValuePropertyChanged));
        private double mValue;
        private double initValue = 0;
        /// <summary>
        /// Relative render origin; (0.5, 0.5) puts the pivot at the centre of blade1.
        /// </summary>
        private Point ptCenter;

        public int OpenValue
        {
            get
            {
                return (int)GetValue(OpenValueProperty);
            }
            set
            {
                SetValue(OpenValueProperty, value);
            }
        }
        public DamperBlade()
        {
            InitializeComponent();
            ptCenter.X = 0.5;
            ptCenter.Y = 0.5;
            mValue = initValue;
        }

        private static void OnOpenValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DamperBlade obj = d as DamperBlade;
            int iOpenValue = (int)e.NewValue;
            obj.SetDamperValue(iOpenValue);
        }
        public void SetDamperValue(int value)
        {
            // Turns the value into degrees. With initValue at 0, a value of 100 gives 90 and a
            // value of 50 gives 45.
            double animateTo = 0.9 * value + initValue;
            if (mValue != animateTo)
            {
                DoubleAnimation anim_Width = new DoubleAnimation();
                anim_Width.From = mValue;
                anim_Width.To = animateTo;
                anim_Width.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                anim_Width.RepeatBehavior = new RepeatBehavior(1);
                anim_Width.FillBehavior = FillBehavior.HoldEnd;

                RotateTransform rt = new RotateTransform();

                blade1.RenderTransform = rt;
                blade1.RenderTransformOrigin = ptCenter;

                //Begin Animation
                rt.BeginAnimation(RotateTransform.AngleProperty, anim_Width);
                // Records the target as soon as the animation starts, not when it ends, so the
                // next call animates from this angle.
                mValue = animateTo;
            }

        }
    }
}
