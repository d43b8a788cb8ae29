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
  public class BrireRixDamper2 : HVACControl, IComponentConnector
  {
    private double mValue;
    public static readonly DependencyProperty OpenValueProperty = DependencyProperty.Register(nameof (OpenValue), typeof (bool), typeof (BrireRixDamper2), (PropertyMetadata) new FrameworkPropertyMetadata(new PropertyChangedCallback(BrireRixDamper2.OnOpenValuePropertyChanged)));
    private Point ptCenter;
    internal BrireRixDamper2 UserControl;
    internal Viewbox LayoutRoot;
    internal Image body;
    internal Image blade1;
    internal Image blade2;
    internal Image blade3;
    internal Image blade4;
    private bool _contentLoaded;
    private double initValue = 45.0;

    public bool OpenValue
    {
      get
      {
        return (bool) this.GetValue(BrireRixDamper2.OpenValueProperty);
      }
      set
      {
        this.SetValue(BrireRixDamper2.OpenValueProperty, (object) value);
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


        [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/HVACControlLibrary;component/brirerixdamper2.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.UserControl = (BrireRixDamper2) target;
          break;
        case 2:
          this.LayoutRoot = (Viewbox) target;
          break;
        case 3:
          this.body = (Image) target;
          break;
        case 4:
          this.blade1 = (Image) target;
          break;
        case 5:
          this.blade2 = (Image) target;
          break;
        case 6:
          this.blade3 = (Image) target;
          break;
        case 7:
          this.blade4 = (Image) target;
          break;
        default:
          this._contentLoaded = true;
          break;
      }
    }
  }
}
