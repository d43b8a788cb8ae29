/*
 * Shows one reading at a time from ValueList in a floor-plan panel and moves on to the next
 * reading every three seconds. Each tick writes a reading into front or back in turn, then
 * animates that item in while the other scales out. bFirst records which item gets the next
 * reading, and nFlipPointer records which entry. LayoutUpdate collapses the key column when no
 * entry is enabled. The other overrides and handlers pass delete, alignment, resize and
 * double-click requests to the base class and show a scaled live snapshot as the tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace XProtocol.FPContainer
{
	/// <summary>
	/// DefaultFloorPlanPanel2.xaml 的互動邏輯
	/// </summary>
	public partial class DefaultFloorPlanPanel2 : FloorPlanPanel
	{
		/// <summary>
		/// Fires every 3 seconds and is started in the constructor; it is stopped when the panel is
		/// unloaded and started again when it is loaded.
		/// </summary>
		private DispatcherTimer flipTimer = null;
		/// <summary>
		/// True when the next reading goes into front; Flip toggles it each time it starts an
		/// animation.
		/// </summary>
		private bool bFirst = true;
		/// <summary>
		/// Position, in ValueList's enumeration order, of the entry shown on the next tick when
		/// there are two or more entries.
		/// </summary>
		private int nFlipPointer = 0;

		/// <summary>
		/// Both animations are built once in the constructor and reused by every storyboard that
		/// FlipLayout creates.
		/// </summary>
		private DoubleAnimation outAnimation = null;
		private DoubleAnimation inAnimation = null;

		/// <summary>
		/// Used by LayoutUpdate: a zero-star width gives keyContainer no share of the space, and a
		/// one-star width gives it a share.
		/// </summary>
		private GridLength gridlen_star_0 = new GridLength(0.0, GridUnitType.Star);
		private GridLength gridlen_star_1 = new GridLength(1.0, GridUnitType.Star);

		public DefaultFloorPlanPanel2()
		{
			this.InitializeComponent();

			this.outAnimation = new DoubleAnimation(1.0, 0.0, TimeSpan.FromMilliseconds(200.0));

			this.inAnimation = new DoubleAnimation(0.0, 1.0, TimeSpan.FromMilliseconds(200.0));

			// The in animation waits 200 ms, the length of the out animation, so the incoming item
			// starts to grow only after the outgoing one has shrunk to zero; a flip takes 400 ms
			// in all.
			this.inAnimation.BeginTime = new TimeSpan?(TimeSpan.FromMilliseconds(200.0));
			this.flipTimer = new DispatcherTimer();
			this.flipTimer.Interval = new TimeSpan(0, 0, 3);
			this.flipTimer.Tick += new EventHandler(this.flipTimer_Tick);
			this.flipTimer.Start();
			this.Loaded += (s, e) => this.flipTimer.Start();
			this.Unloaded += (s, e) => this.flipTimer.Stop();
		}

		public override void InitUI()
		{
		}

		/// <summary>
		/// Returns the declared Width of root, not the rendered ActualWidth; WPF gives NaN when no
		/// Width is set.
		/// </summary>
		public override double GetRootWidth()
		{
			return this.root.Width;
		}

		public override double GetRootHeight()
		{
			return this.root.Height;
		}

		/// <summary>
		/// Collapses keyContainer when ValueList is empty or none of its entries is enabled; a
		/// single enabled entry is enough to give it a one-star width.
		/// </summary>
		public override void LayoutUpdate()
		{
			if (this.ValueList.Count == 0)
				this.keyContainer.Width = new GridLength(0.0, GridUnitType.Star);
			else
			{
				int num = 0;
				foreach (KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair in this.ValueList)
				{
					if (keyValuePair.Value.Enabled)
						++num;
				}
				if (num == 0)
					this.keyContainer.Width = this.gridlen_star_0;
				else
					this.keyContainer.Width = this.gridlen_star_1;
			}
		}

		/// <summary>
		/// With two or more entries, shows the entry at nFlipPointer and then advances the pointer.
		/// With exactly one entry, writes it into front without animating. With none, shows a dash
		/// in both items.
		/// </summary>
		private void flipTimer_Tick(object sender, EventArgs e)
		{
			if (this.ValueList.Count<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>() >= 2)
			{
				KeyValuePair<ushort, FloorPlanPanel.TrendItem> keyValuePair = this.ValueList.ElementAt(this.nFlipPointer);
				FloorPlanPanelItem2 floorPlanPanelItem2 = null;
				if (this.bFirst)
					floorPlanPanelItem2 = this.front;
				else
					floorPlanPanelItem2 = this.back;
				floorPlanPanelItem2.ItemName = keyValuePair.Value.Name;
				floorPlanPanelItem2.Value = keyValuePair.Value.Value;
				floorPlanPanelItem2.ValueUnit = keyValuePair.Value.Unit;
				// A FontMeasure of zero means unset, so the item gets FONT_DEFAULT_MEASURE.
				if (keyValuePair.Value.FontMeasure != 0.0)
					floorPlanPanelItem2.FontMeasure = keyValuePair.Value.FontMeasure;
				else
					floorPlanPanelItem2.FontMeasure = FloorPlanPanelItem2.FONT_DEFAULT_MEASURE;
				// Flip runs after the item is filled, so the new reading is already in place when
				// the item scales in.
				this.Flip();
				int num = 0;
				// Moves to the next enabled entry and wraps at the end; num stops the search after
				// Count steps. Example: with three entries where only entry 2 is enabled and the
				// pointer at 0, entry 1 is skipped and entry 2 is taken. With none enabled, the
				// search gives up after three steps and resets the pointer to 0.
				while (true)
				{
					++this.nFlipPointer;
					if (this.nFlipPointer >= this.ValueList.Count<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>())
						this.nFlipPointer = 0;
					if (this.ValueList.ElementAt(this.nFlipPointer).Value.Enabled)
						break;
					++num;
					if (num >= this.ValueList.Count)
					{
						this.nFlipPointer = 0;
						break;
					}
				}
			}
			else if (this.ValueList.Count<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>() == 1)
			{
				this.front.ItemName = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0).Value.Name;
				this.front.Value = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0).Value.Value;
				this.front.ValueUnit = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0).Value.Unit;
				// Only a positive FontMeasure is used here; zero or below takes the default.
				if (this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0).Value.FontMeasure > 0.0)
					this.front.FontMeasure = this.ValueList.ElementAt<KeyValuePair<ushort, FloorPlanPanel.TrendItem>>(0).Value.FontMeasure;
				else
					this.front.FontMeasure = FloorPlanPanelItem2.FONT_DEFAULT_MEASURE;
			}
			else
			{
				// With no entries, both items are cleared so neither keeps an earlier reading.
				this.front.ItemName = "";
				this.front.Value = "-";
				this.front.ValueUnit = "";
				this.back.ItemName = "";
				this.back.Value = "-";
				this.back.ValueUnit = "";
			}
		}

		private void Flip()
		{
			// The item filled on this tick is always passed as des, so it scales in while the
			// other item scales out.
			if (!this.bFirst)
				this.FlipLayout(this.front, this.back);
			else
				this.FlipLayout(this.back, this.front);
			this.bFirst = !this.bFirst;
		}

		private void FlipLayout(UIElement src, UIElement des)
		{
			if (src == null || des == null)
				return;
			// The target property is set on the storyboard and inherited by both child animations;
			// only the target names differ.
			Storyboard storyboard = new Storyboard();
			Storyboard.SetTargetProperty(storyboard, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));
			// Resetting both transforms makes every flip start from src fully shown and des flat,
			// whatever state the last flip left.
			src.RenderTransform = new ScaleTransform(1.0, 1.0);
			des.RenderTransform = new ScaleTransform(1.0, 0.0);
			// Begin(this) resolves these names in this control's name scope. Both names are set
			// again on each flip because the two animation objects are shared.
			Storyboard.SetTargetName(this.outAnimation, (src as FrameworkElement).Name);
			Storyboard.SetTargetName(this.inAnimation, (des as FrameworkElement).Name);
			storyboard.Children.Add(this.outAnimation);
			storyboard.Children.Add(this.inAnimation);
			storyboard.Begin(this);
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

		private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Only Delete is acted on; marking it handled stops it from going on to other
			// handlers.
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
		/// The VisualBrush paints this panel's current look, scaled into a 200 by 110 rectangle; a
		/// new one is built on each mouse entry.
		/// </summary>
		private Rectangle CreateTooltip()
		{
			return new Rectangle()
			{
				Width = 200.0,
				Height = 110.0,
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
