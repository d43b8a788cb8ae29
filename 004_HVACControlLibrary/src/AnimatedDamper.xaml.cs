/*
 * Rotates the three fan elements of a damper to the angle given by the bindable OpenValue
 * property. Each change to OpenValue goes to SetDamperValue. That method animates one shared
 * rotation from the last applied angle to the new angle over half a second, then stores the new
 * angle. The next change therefore starts from where the previous one ended.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
    public partial class AnimatedDamper : HVACControl
    {
        public static readonly DependencyProperty OpenValueProperty =
          DependencyProperty.Register("OpenValue", typeof(int), typeof(AnimatedDamper),
          new FrameworkPropertyMetadata(OnOpenValuePropertyChanged));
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
        /// <summary>
        /// Last angle applied, starting at 0; it becomes the From of the next animation.
        /// </summary>
        int mValue;
        /// <summary>
        /// The relative origin (0.5, 0.5) makes each fan turn about its own centre.
        /// </summary>
        Point ptCenter;
        public AnimatedDamper() : base()
        {
            InitializeComponent();
            ptCenter.X = 0.5;
            ptCenter.Y = 0.5;
        }
        static void OnOpenValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AnimatedDamper us = d as AnimatedDamper;
            int mValue = (int)e.NewValue;
            us.SetDamperValue(mValue);

        }
        public void SetDamperValue(int value)
        {
            // A repeated value returns early: setting 30 and then 30 again starts no new
            // animation.
            if (mValue != value)
            {
                // Example: with mValue at 0 and value at 90, the fans turn from 0 to 90 degrees in
                // 500 ms. HoldEnd keeps them at 90 after the animation finishes.
                DoubleAnimation myDoubleAnimation = new DoubleAnimation();
                myDoubleAnimation.From = mValue;
                myDoubleAnimation.To = value;
                myDoubleAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                myDoubleAnimation.RepeatBehavior = new RepeatBehavior(1);
                myDoubleAnimation.FillBehavior = FillBehavior.HoldEnd;

                // RotateTransform must be applied to the objects that will be animated
                RotateTransform myRotateTransform = new RotateTransform();
                // One transform instance is shared by all three fans, so animating its Angle turns
                // them together.
                fan1.RenderTransform = myRotateTransform;
                fan2.RenderTransform = myRotateTransform;
                fan3.RenderTransform = myRotateTransform;
                fan1.RenderTransformOrigin = ptCenter;
                fan2.RenderTransformOrigin = ptCenter;
                fan3.RenderTransformOrigin = ptCenter;
                // Start the animation
                myRotateTransform.BeginAnimation(RotateTransform.AngleProperty, myDoubleAnimation);
                myRotateTransform.BeginAnimation(RotateTransform.AngleProperty, myDoubleAnimation);
                myRotateTransform.BeginAnimation(RotateTransform.AngleProperty, myDoubleAnimation);
                // Stored only after the animation starts, so the following call animates on from
                // this angle.
                mValue = value;
            }
        }
    }
}
