using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public partial class Damper4 : HVACControl, IComponentConnector
  {
    private Damper4Model model;
    public static readonly DependencyProperty OpeningRateProperty = DependencyProperty.Register(nameof (OpeningRate), typeof (int), typeof (Damper4), new FrameworkPropertyMetadata(0, new PropertyChangedCallback(Damper4.OnOpeningRatePropertyChanged)));

    public int OpeningRate
    {
      get
      {
        return (int) this.GetValue(Damper4.OpeningRateProperty);
      }
      set
      {
        this.SetValue(Damper4.OpeningRateProperty, value);
      }
    }

    private static void OnOpeningRatePropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      (d as Damper4).model.OpeningRate = (int) e.NewValue;
    }

    public Damper4()
    {
      this.InitializeComponent();
      this.model = this.Resources["model"] as Damper4Model;
    }

  }
}
