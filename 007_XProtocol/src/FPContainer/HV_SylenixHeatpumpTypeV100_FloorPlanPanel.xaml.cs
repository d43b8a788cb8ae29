/*
 * Hosts a floor-plan panel whose value slots are a fixed row of children in wrpPanels, fed through
 * BindList from the trend items in ValueList. InitUI trims surplus slots, copies the items into
 * BindList and rebinds the DataContext so bindings read the new list. The system and output hooks
 * do nothing in this panel. The remaining handlers turn key, mouse and context-menu input into the
 * base class's delete, double-click, resize and align calls, and show a live picture of the panel
 * as its tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace XProtocol.FPContainer
{
    public partial class HV_SylenixHeatpumpTypeV100_FloorPlanPanel : FloorPlanPanel
    {


        GridLength gridlen_star_0 = new GridLength(0, GridUnitType.Star);
        GridLength gridlen_star_1 = new GridLength(1, GridUnitType.Star);

        public HV_SylenixHeatpumpTypeV100_FloorPlanPanel() : base()
        {
            InitializeComponent();

            // Starts empty; InitUI appends every ValueList item to it.
            BindList = new List<FloorPlanPanel.TrendItem>();        
        }
        public override void InitUI()
        {
            // The loop expects wrpPanels to hold at least six children and removes those past the
            // item count. It removes from index 5 downward so that each RemoveAt leaves the lower
            // indices in place: with 2 values, children 5, 4, 3 and 2 go and slots 0 and 1 remain.
            if(this.ValueList.Count < 6)
            {
                for(int i = 5;  i >= this.ValueList.Count; i--)
                {
                    this.wrpPanels.Children.RemoveAt(i);
                }
            }

            // Items are appended in the enumeration order of ValueList.
            foreach (KeyValuePair<ushort, FloorPlanPanel.TrendItem> pi in this.ValueList)
            {
                BindList.Add(pi.Value);
            }

            // Clearing DataContext first makes every binding re-evaluate. Assigning this again
            // while it is already this would raise no change, and the new BindList contents would
            // not be read.
            this.DataContext = null;
            this.DataContext = this;
        }

        public override void LayoutUpdate()
        {
        }

        public override double GetRootWidth()
        {
            return this.root.Width;
        }

        public override double GetRootHeight()
        {
            return this.root.Height;
        }



        private List<FloorPlanPanel.TrendItem> _BindList; public List<FloorPlanPanel.TrendItem> BindList { get => _BindList; set => _BindList = value; }

        /// <summary>
        /// The system and output hooks below leave this panel unchanged, and both getters return
        /// false for any index.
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
        /// Delete asks the base class to remove the panel; marking the event handled keeps later
        /// handlers from acting on the same key.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                CallOnDelete(this, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A new tooltip is built on each mouse entry and dropped again on leave.
        /// </summary>
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        /// <summary>
        /// The VisualBrush paints this panel itself, scaled into a 300 by 115 rectangle, so the
        /// tooltip mirrors the panel's current look.
        /// </summary>
        private System.Windows.Shapes.Rectangle CreateTooltip()
        {
            System.Windows.Shapes.Rectangle rect = new System.Windows.Shapes.Rectangle();
            rect.Width = 300.0;
            rect.Height = 115.0;
            System.Windows.Media.VisualBrush vb = new System.Windows.Media.VisualBrush(this);
            rect.Fill = vb;

            return rect;
        }
        /// <summary>
        /// The context-menu handlers forward to the base class with this panel as sender for the
        /// same-size and alignment operations.
        /// </summary>
        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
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
        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CallOnDoubleClick(this, null);
        }
    }
}
