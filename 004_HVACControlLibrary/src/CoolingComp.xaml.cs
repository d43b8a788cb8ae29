using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public partial class CoolingComp : HVACControl, IComponentConnector
  {
    private CoolingCompModel model;
    public static readonly DependencyProperty IsOnProperty = DependencyProperty.Register(nameof (IsOn), typeof (bool), typeof (CoolingComp), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(CoolingComp.OnIsOnPropertyChanged)));

    public bool IsOn
    {
      get
      {
        return (bool) this.GetValue(CoolingComp.IsOnProperty);
      }
      set
      {
        this.SetValue(CoolingComp.IsOnProperty, value);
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
      this.model = this.Resources["model"] as CoolingCompModel;
    }

  }
}
