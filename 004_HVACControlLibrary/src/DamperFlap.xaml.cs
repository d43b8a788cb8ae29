using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public class DamperFlap : HVACControl, IComponentConnector
  {
    internal DamperFlap UserControl;
    internal Canvas LayoutRoot;
    private bool _contentLoaded;

    public DamperFlap()
    {
      this.InitializeComponent();
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/HVACControlLibrary;component/damperflap.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.UserControl = (DamperFlap) target;
          break;
        case 2:
          this.LayoutRoot = (Canvas) target;
          break;
        default:
          this._contentLoaded = true;
          break;
      }
    }
  }
}
