/*
 * Fills a fixed 230 by 100 panel with two text cells, gridTemp and gridHumi, and three alarm
 * indicators, refreshed every three seconds from the first five entries of ValueList. Each tick
 * copies those entries into sensorInfoArray, keeps the ones with a real value in sensorInfoArray2,
 * and writes each kept entry into its own cell. With fewer than five entries, only the two text
 * cells are reset to a dash. The timer is reachable through a static field, but each instance
 * keeps hold of the timer it made. ShowGrid sets a row height from any thread, and the other
 * handlers forward delete, alignment, resize and double-click requests to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace XProtocol.FPContainer
{
	/// <summary>
	/// HV_LGAIRCONV100.xaml 的互動邏輯
	/// </summary>
	public partial class HV_LGAIRCONV100 : FloorPlanPanel
	{
		/// <summary>
		/// Static, so every new instance overwrites this field with its own timer. Each instance
		/// stops its own timer when it is unloaded and starts it again when it is loaded.
		/// </summary>
		public static DispatcherTimer flipTimer = null;
		/// <summary>
		/// Slot order follows ValueList's enumeration order: slot 0 feeds gridTemp, slot 1 feeds
		/// gridHumi, and slots 2 to 4 feed Alarm1 to Alarm3.
		/// </summary>
		private FloorPlanPanel.TrendItem[] sensorInfoArray = new FloorPlanPanel.TrendItem[5];
		/// <summary>
		/// The readings whose Value is not "-", each in its own slot. A "-" reading leaves its slot
		/// null, and the display loop skips it.
		/// </summary>
		private FloorPlanPanel.TrendItem[] sensorInfoArray2 = new FloorPlanPanel.TrendItem[5];

		/// <summary>
		/// Matches ShowGrid's signature so that ShowGrid can post itself to the row's dispatcher.
		/// </summary>
		private delegate void ShowButtonDelegate(RowDefinition control, bool b);

		public HV_LGAIRCONV100()
		{
			TabControl tabControl = new TabControl();
			this.TabIndex = tabControl.SelectedIndex;
			this.InitializeComponent();
			// Each new instance replaces the static reference, while the tick handler stays bound
			// to this instance.
			HV_LGAIRCONV100.flipTimer = new DispatcherTimer();
			HV_LGAIRCONV100.flipTimer.Interval = TimeSpan.FromSeconds(3.0);
			HV_LGAIRCONV100.flipTimer.Tick += new EventHandler(this.flipTimer_Tick);
			HV_LGAIRCONV100.flipTimer.Start();
			// The lambdas capture this local rather than the static field. Loaded and Unloaded
			// therefore still start and stop this instance's timer after a later instance has
			// overwritten the field.
			DispatcherTimer timer = HV_LGAIRCONV100.flipTimer;
			this.Loaded += (s, e) => timer.Start();
			this.Unloaded += (s, e) => timer.Stop();
		}

		public override void InitUI()
		{
		}

		/// <summary>
		/// Fixed size, the same as the tooltip rectangle.
		/// </summary>
		public override double GetRootWidth()
		{
			return 230.0;
		}

		public override double GetRootHeight()
		{
			return 100.0;
		}

		public override void LayoutUpdate()
		{
			if (this.ValueList.Count == 0)
				return;
			int num = 0;
			foreach (KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair in this.ValueList)
			{
				if (keyValuePair.Value.Enabled)
					++num;
			}
		}

		private void flipTimer_Tick(object sender, EventArgs e)
		{
			// All five entries are needed. With four or fewer, the else branch touches only the
			// two text cells, so the alarm indicators keep whatever style they last had.
			if (this.ValueList.Count<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>() >= 5)
			{
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair1 = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0);
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair2 = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(1);
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair3 = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(2);
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair4 = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(3);
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair5 = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(4);
				this.sensorInfoArray[0] = keyValuePair1.Value;
				this.sensorInfoArray[1] = keyValuePair2.Value;
				this.sensorInfoArray[2] = keyValuePair3.Value;
				this.sensorInfoArray[3] = keyValuePair4.Value;
				this.sensorInfoArray[4] = keyValuePair5.Value;
				// Cleared each tick so a reading from an earlier tick cannot linger in a slot whose
				// reading is "-" now.
				Array.Clear(this.sensorInfoArray2, 0, this.sensorInfoArray2.Length);
				// index1 advances on every slot, kept or not, so it always equals index2 and each
				// reading stays in its own slot.
				int index1 = 0;
				for (int index2 = 0; index2 < 5; ++index2)
				{
					// A null Value passes this test, and the display loop then skips it through
					// its own null check.
					if (this.sensorInfoArray[index2].Value != "-")
					{
						this.sensorInfoArray2[index1] = this.sensorInfoArray[index2];
					}
					++index1;
				}
				// Each slot keeps its own cell, so a "-" reading leaves only its own cell unchanged.
				// Example: if humidity is "-", the humidity cell keeps its text and alarms 1 to 3
				// still update their own boxes.
				for (int index2 = 0; index2 < 5; ++index2)
				{
					if (this.sensorInfoArray2[index2] == null)
						continue;
					if (this.sensorInfoArray2[index2].Value != null)
					{
						switch (index2)
						{
							case 0:
								// The cell shows Value followed directly by Unit with no space:
								// "24" and "°C" give "24°C", and a null Unit adds nothing.
								this.gridTemp.Text = this.sensorInfoArray2[index2].Value + this.sensorInfoArray2[index2].Unit;
								break;
							case 1:
								this.gridHumi.Text = this.sensorInfoArray2[index2].Value + this.sensorInfoArray2[index2].Unit;
								break;
							case 2:
								// Alarms take the active style only when Value is exactly "True",
								// compared case-sensitively; "true", "1" and "False" all get the
								// inactive style.
								this.Alarm1Text.FontWeight = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? FontWeights.Bold : FontWeights.Normal;
								this.Alarm1Text.Foreground = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm1.BorderBrush = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm1.Background = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CC000000"));
								break;
							case 3:
								this.Alarm2Text.FontWeight = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? FontWeights.Bold : FontWeights.Normal;
								this.Alarm2Text.Foreground = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm2.BorderBrush = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm2.Background = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CC000000"));
								break;
							case 4:
								this.Alarm3Text.FontWeight = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? FontWeights.Bold : FontWeights.Normal;
								this.Alarm3Text.Foreground = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm3.BorderBrush = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6d6d6d"));
								this.Alarm3.Background = string.Equals(this.sensorInfoArray2[index2].Value, "True") ? new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ed2424")) : new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CC000000"));
								break;
						}
					}
				}
			}
			else
			{
				this.gridTemp.Text = "-";
				this.gridHumi.Text = "-";
			}
		}

		/// <summary>
		/// The system and output overrides keep no state, and both getters return false.
		/// </summary>
		public override void SetSystemItem(int index, string name)
		{
		}

		public override void SetSystemState(int index, bool bOn)
		{
		}

		public override bool GetSystemState(int index)
		{
			return false;
		}

		public override void SetOutputItem(int index, string name)
		{
		}

		public override void SetOutputState(int index, bool bOn)
		{
		}

		public override bool GetOutputState(int index)
		{
			return false;
		}

		/// <summary>
		/// Sets the row to 40 units when b is true and collapses it to zero otherwise. On a thread
		/// without dispatcher access, it queues the same call on the row's dispatcher with
		/// BeginInvoke and returns at once, so the height changes later on the UI thread.
		/// </summary>
		private void ShowGrid(RowDefinition control, bool b)
		{
			if (control.CheckAccess())
			{
				if (b)
					control.Height = new GridLength(40.0);
				else
					control.Height = new GridLength(0.0);
			}
			else
				control.Dispatcher.BeginInvoke(new HV_LGAIRCONV100.ShowButtonDelegate(this.ShowGrid), new object[2]
				{
					control,
					b
				});
		}

		/// <summary>
		/// Only Delete is acted on; marking it handled keeps it from going on to other handlers.
		/// </summary>
		private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Delete)
				return;
			this.CallOnDelete(this, null);
			e.Handled = true;
		}

		private void UserControl_MouseEnter(object sender, MouseEventArgs e)
		{
			this.ToolTip = this.CreateTooltip();
		}

		private void UserControl_MouseLeave(object sender, MouseEventArgs e)
		{
			this.ToolTip = null;
		}

		/// <summary>
		/// The VisualBrush paints this panel's live look into a rectangle the same size that
		/// GetRootWidth and GetRootHeight report.
		/// </summary>
		private Rectangle CreateTooltip()
		{
			return new Rectangle()
			{
				Width = 230.0,
				Height = 100.0,
				Fill = new VisualBrush(this)
			};
		}

		/// <summary>
		/// Each context-menu handler forwards its request with this panel as sender, and each align
		/// item maps to one AlignType.
		/// </summary>
		private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnSetSizeLikeThis(this, null);
		}

		private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.LEFT));
		}

		private void ctxAlignCenter_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.CENTER));
		}

		private void ctxAlignRight_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.RIGHT));
		}

		private void ctxAlignTop_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.TOP));
		}

		private void ctxAlignMiddle_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.MIDDLE));
		}

		private void ctxAlignBottom_Click(object sender, RoutedEventArgs e)
		{
			this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.BOTTOM));
		}

		/// <summary>
		/// Double clicks go to the base class with no event data.
		/// </summary>
		private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			this.CallOnDoubleClick(this, null);
		}
	}
}
