using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public class CoolingComp : HVACControl, IComponentConnector
  {
    private CoolingCompModel model;
    public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(nameof (IsOn), typeof (bool), typeof (CoolingComp), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, new PropertyChangedCallback(CoolingComp.OnIsOnPropertyChanged)));
    internal Canvas LayoutRoot;
    private bool _contentLoaded;

    public bool IsOn
    {
      get
      {
        return (bool) this.GetValue(CoolingComp.IsOnProperty);
      }
      set
      {
        this.SetValue(CoolingComp.IsOnProperty, (object) value);
      }
    }

    private static void OnIsOnPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      (d as CoolingComp).model.IsOn = (bool) e.NewValue;
    }

    public CoolingComp()
    {
      this.InitializeComponent();
      this.model = this.Resources[(object) "model"] as CoolingCompModel;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/HVACControlLibrary;component/coolingcomp.xaml", UriKind.Relative));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      if (connectionId == 1)
        this.LayoutRoot = (Canvas) target;
      else
        this._contentLoaded = true;
    }
  }
}
