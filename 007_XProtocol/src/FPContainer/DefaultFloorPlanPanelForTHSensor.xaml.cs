/*
 * A panel shows the entries of ValueList one at a time. Every three seconds it writes the next
 * entry's name, value, unit and font size into either the front or the back display item,
 * switching between the two on each tick. LayoutUpdate sizes keyContainer from the number of
 * enabled entries. The delete key, double click and context-menu size and align commands are
 * passed on to the base-class Call helpers. Hovering shows a tooltip that paints a picture of the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;
using Util;
using System.Windows.Threading;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// DefaultFloorPlanPanelForTHSensor.xaml 的交互逻辑
    /// </summary>
    public partial class DefaultFloorPlanPanelForTHSensor : FloorPlanPanel
    {
        /// <summary>
        /// Each tick refreshes the shown entry. The Loaded and Unloaded handlers start and stop the
        /// timer.
        /// </summary>
        private DispatcherTimer flipTimer = null;
        /// <summary>
        /// True means the next entry goes into front, false means it goes into back. Flip toggles
        /// it after each write.
        /// </summary>
        private bool bFirst = true;
        /// <summary>
        /// Index in ValueList of the entry to show on the next tick. After each flip it moves on
        /// past disabled entries.
        /// </summary>
        private int nFlipPointer = 0;
        public DefaultFloorPlanPanelForTHSensor()
        {
            InitializeComponent();

            flipTimer = new DispatcherTimer();
            // TimeSpan(0, 0, 3) is a three-second tick.
            flipTimer.Interval = new TimeSpan(0, 0, 3);
            flipTimer.Tick += flipTimer_Tick;
            flipTimer.Start();
            Loaded += (s, e) => flipTimer.Start();
            // Stopping the timer while unloaded stops ticks from writing to a panel that is out of
            // the visual tree.
            Unloaded += (s, e) => flipTimer.Stop();
        }

        public override void InitUI()
        {

        }

        public override double GetRootWidth()
        {
            return root.Width;
        }

        public override double GetRootHeight()
        {
            return root.Height;
        }

        public override void LayoutUpdate()
        {
            // With no entries the column gets zero star width. Otherwise its star weight is the
            // count of enabled entries. For example, 3 entries with 2 enabled give 2*.
            if (ValueList.Count == 0)
            {
                keyContainer.Width = new GridLength(0, GridUnitType.Star);
            }
            else
            {
                int nEnabled = 0;
                foreach (var each in ValueList)
                {
                    if (each.Value.Enabled) nEnabled++;
                }
                keyContainer.Width = new GridLength(nEnabled, GridUnitType.Star);
            }
        }

        #region Flip TimerTick, FlipLayout, Flip of Container
        private void flipTimer_Tick(object sender, EventArgs e)
        {
            // Two or more entries rotate between front and back. A single entry is rewritten into
            // front on each tick with no flip. An empty list shows "-" on both items.
            if (ValueList.Count() >= 2)
            {
                // 아이템 플립 설정
                KeyValuePair<ushort, TrendItem> item = ValueList.ElementAt(nFlipPointer);
                // bFirst picks which of the two items receives this tick's entry.
                FloorPlanPanelItem flip = null;
                if (bFirst) flip = this.front;
                else flip = this.back;

                flip.ItemName = item.Value.Name;
                flip.Value = item.Value.Value;
                flip.ValueUnit = item.Value.Unit;
                // A FontMeasure of 0 means unset, so the default measure is used.
                if (item.Value.FontMeasure != 0)
                    flip.FontMeasure = item.Value.FontMeasure;
                else
                    flip.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;

                Flip();

                // ValueList 인덱스 갱신
                int nSkipLoopCount = 0;
                // This advances the pointer with wrap-around until it reaches an enabled entry.
                // For example, with Count 3, pointer 0, entry 1 disabled and entry 2 enabled, the
                // pointer goes to 1 (skipped), then 2, then breaks. nSkipLoopCount limits the loop
                // to Count steps. If no entry is enabled, the pointer resets to 0 instead of
                // looping forever.
                while (true)
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count())
                        nFlipPointer = 0;

                    if (ValueList.ElementAt(nFlipPointer).Value.Enabled)
                    {
                        break;
                    }

                    nSkipLoopCount++;

                    if (nSkipLoopCount >= ValueList.Count())
                    {
                        nFlipPointer = 0;
                        break;
                    }
                }
            }
            else if (ValueList.Count() == 1)
            {
                front.ItemName = ValueList.ElementAt(0).Value.Name;
                front.Value = ValueList.ElementAt(0).Value.Value;
                front.ValueUnit = ValueList.ElementAt(0).Value.Unit;
                // In this branch any non-positive FontMeasure also falls back to the default.
                if (ValueList.ElementAt(0).Value.FontMeasure > 0)
                    front.FontMeasure = ValueList.ElementAt(0).Value.FontMeasure;
                else
                    front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                // "-" is the placeholder value when ValueList is empty. Both items are cleared so
                // neither keeps stale text.
                front.ItemName = "";
                front.Value = "-";
                front.ValueUnit = "";

                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }
        }

        private void Flip()
        {
            // The FlipLayout arguments are ordered by bFirst before it is toggled, so the item
            // just filled is passed as des.
            if (!bFirst)
                FlipLayout(front, back);
            else
                FlipLayout(back, front);

            bFirst = !bFirst;
        }


        private void FlipLayout(UIElement src, UIElement des)
        {
        }
        #endregion

        #region Public Virutal Interface Implements
        public override void SetSystemItem(int index, string name)
        {
            
        }

        public override void SetSystemState(int index, bool bOn)
        {
           
        }

        /// <summary>
        /// Reports false for every index, like GetOutputState below.
        /// </summary>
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

        #endregion

        #region Button Event Handlers

        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete is forwarded as a delete request. Handled stops the key from reaching other
            // elements.
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // The tooltip is built fresh on each entry and cleared on leave.
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        /// <summary>
        /// The VisualBrush shows a 300 by 115 rendering of this panel.
        /// </summary>
        private Rectangle CreateTooltip()
        {
            Rectangle tooltip = new Rectangle();
            tooltip.Width = 300;
            tooltip.Height = 115;

            VisualBrush brush = new VisualBrush(this);
            tooltip.Fill = brush;

            return tooltip;
        }

        /// <summary>
        /// The sender passed is this panel, so the base helper sizes the other panels like this
        /// one.
        /// </summary>
        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // Each align handler differs only in the AlignType it passes.
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.LEFT));
        }

        private void ctxAlignCenter_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.CENTER));
        }

        private void ctxAlignRight_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.RIGHT));
        }

        private void ctxAlignTop_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.TOP));
        }

        private void ctxAlignMiddle_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.MIDDLE));
        }

        private void ctxAlignBottom_Click(object sender, RoutedEventArgs e)
        {
            CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.BOTTOM));
        }

        #endregion

        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any double click on the panel is forwarded, with null event args.
            CallOnDoubleClick(this, null);
        }
    }
}
