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
  public class BrireRixFan2 : HVACControl, IComponentConnector
  {
    public static readonly DependencyProperty IsRunProperty = DependencyProperty.Register(nameof (IsRun), typeof (bool), typeof (BrireRixFan2), (PropertyMetadata) new FrameworkPropertyMetadata(new PropertyChangedCallback(BrireRixFan2.OnIsRunPropertyChanged)));
    private Storyboard sbRun;
    private bool bRun;
    internal Image Fan;
    private bool _contentLoaded;

    public bool IsRun
    {
      get
      {
        return (bool) this.GetValue(BrireRixFan2.IsRunProperty);
      }
      set
      {
        this.SetValue(BrireRixFan2.IsRunProperty, (object) value);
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
      this.sbRun = (Storyboard) this.Resources[(object) "sb_Run"];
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

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/HVACControlLibrary;component/brirerixfan2.xaml", UriKind.Relative));
    }

    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      if (connectionId == 1)
        this.Fan = (Image) target;
      else
        this._contentLoaded = true;
    }
  }
}
