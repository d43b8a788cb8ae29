using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
  public partial class BrireRixDamper2 : HVACControl, IComponentConnector
  {
    private double mValue;
    public static readonly DependencyProperty OpenValueProperty = DependencyProperty.Register(nameof (OpenValue), typeof (bool), typeof (BrireRixDamper2), new FrameworkPropertyMetadata(new PropertyChangedCallback(BrireRixDamper2.OnOpenValuePropertyChanged)));
    private Point ptCenter;
    private double initValue = 45.0;

    public bool OpenValue
    {
      get
      {
        return (bool) this.GetValue(BrireRixDamper2.OpenValueProperty);
      }
      set
      {
        this.SetValue(BrireRixDamper2.OpenValueProperty, value);
      }
    }

    private static void OnOpenValuePropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      BrireRixDamper2 brireRixDamper2 = d as BrireRixDamper2;
      if ((bool) e.NewValue)
        brireRixDamper2.SetDamperValue();
      else
        brireRixDamper2.GetDamperValue();
    }

    public BrireRixDamper2()
    {
      this.InitializeComponent();
      this.ptCenter.X = 0.5;
      this.ptCenter.Y = 0.5;
      this.mValue = this.initValue;
    }

        public void SetDamperValue()
        {
            double num = 84.6;
            if (mValue == num)
                return;
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = new double?(mValue);
            doubleAnimation.To = new double?(num);
            doubleAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            doubleAnimation.RepeatBehavior = new RepeatBehavior(1.0);
            doubleAnimation.FillBehavior = FillBehavior.HoldEnd;
            RotateTransform rotateTransform = new RotateTransform();
            blade1.RenderTransform = rotateTransform;
            blade2.RenderTransform = rotateTransform;
            blade3.RenderTransform = rotateTransform;
            blade4.RenderTransform = rotateTransform;
            blade1.RenderTransformOrigin = ptCenter;
            blade2.RenderTransformOrigin = ptCenter;
            blade3.RenderTransformOrigin = ptCenter;
            blade4.RenderTransformOrigin = ptCenter;
            rotateTransform.BeginAnimation(RotateTransform.AngleProperty, doubleAnimation);
            mValue = num;
        }


        public void GetDamperValue()
        {
            double num = 0.0;
            if (mValue == num)
                return;
            DoubleAnimation doubleAnimation = new DoubleAnimation();
            doubleAnimation.From = new double?(mValue);
            doubleAnimation.To = new double?(num);
            doubleAnimation.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
            doubleAnimation.RepeatBehavior = new RepeatBehavior(1.0);
            doubleAnimation.FillBehavior = FillBehavior.HoldEnd;
            RotateTransform rotateTransform = new RotateTransform();
            blade1.RenderTransform = rotateTransform;
            blade2.RenderTransform = rotateTransform;
            blade3.RenderTransform = rotateTransform;
            blade4.RenderTransform = rotateTransform;
            blade1.RenderTransformOrigin = ptCenter;
            blade2.RenderTransformOrigin = ptCenter;
            blade3.RenderTransformOrigin = ptCenter;
            blade4.RenderTransformOrigin = ptCenter;
            rotateTransform.BeginAnimation(RotateTransform.AngleProperty, doubleAnimation);
            mValue = num;
        }


  }
}
