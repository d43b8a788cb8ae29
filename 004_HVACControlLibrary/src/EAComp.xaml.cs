using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public partial class EAComp : HVACControl, IComponentConnector
  {
    private CoolingCompModel model;
    public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(nameof (IsOn), typeof (bool), typeof (EAComp), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(EAComp.OnIsOnPropertyChanged)));

    public bool IsOn
    {
      get
      {
        return (bool) this.GetValue(EAComp.IsOnProperty);
      }
      set
      {
        this.SetValue(EAComp.IsOnProperty, value);
      }
    }

    private static void OnIsOnPropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      (d as EAComp).model.IsOn = (bool) e.NewValue;
    }

    public EAComp()
    {
      this.InitializeComponent();
      this.model = this.Resources["model"] as CoolingCompModel;
    }

  }
}
