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
using System.Windows.Media.Animation;

namespace HVACControlLibrary
{
  public partial class BrireRixFan2 : HVACControl, IComponentConnector
  {
    public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register(nameof (IsRun), typeof (bool), typeof (BrireRixFan2), new FrameworkPropertyMetadata(new PropertyChangedCallback(BrireRixFan2.OnIsRunPropertyChanged)));
    private Storyboard sbRun;
    private bool bRun;

    public bool IsRun
    {
      get
      {
        return (bool) this.GetValue(BrireRixFan2.IsRunProperty);
      }
      set
      {
        this.SetValue(BrireRixFan2.IsRunProperty, value);
      }
    }

    private static void OnIsRunPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      BrireRixFan2 brireRixFan2 = d as BrireRixFan2;
      if ((bool) e.NewValue)
        brireRixFan2.Run();
      else
        brireRixFan2.Stop();
    }

    public BrireRixFan2()
    {
      this.InitializeComponent();
      this.sbRun = (Storyboard) this.Resources["sb_Run"];
    }

    public override void Run()
    {
      if (this.bRun)
        return;
      this.sbRun.Begin();
      this.bRun = true;
    }

    public override void Stop()
    {
      if (!this.bRun)
        return;
      this.sbRun.Stop();
      this.bRun = false;
    }

  }
}
