using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace HVACControlLibrary
{
  public partial class DamperFlap : HVACControl, IComponentConnector
  {

    public DamperFlap()
    {
      this.InitializeComponent();
    }

  }
}
