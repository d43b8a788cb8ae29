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
  public partial class PelbeviaFan : HVACControl, IComponentConnector
  {
    public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register(nameof (IsRun), typeof (bool), typeof (PelbeviaFan), new FrameworkPropertyMetadata(new PropertyChangedCallback(PelbeviaFan.OnIsRunPropertyChanged)));
    private Storyboard sbRun;
    private bool bRun;

    public bool IsRun
    {
      get
      {
        return (bool) this.GetValue(PelbeviaFan.IsRunProperty);
      }
      set
      {
        this.SetValue(PelbeviaFan.IsRunProperty, value);
      }
    }

    private static void OnIsRunPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      PelbeviaFan pelbeviaFan = d as PelbeviaFan;
      if ((bool) e.NewValue)
        pelbeviaFan.Run();
      else
        pelbeviaFan.Stop();
    }

    public PelbeviaFan()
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
