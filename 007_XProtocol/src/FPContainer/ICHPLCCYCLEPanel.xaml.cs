/*
 * Shows the entries of ValueList one at a time by flipping between two display items, front and
 * back, with a vertical scale animation every few seconds, next to eight named on/off status
 * indicators. A DispatcherTimer drives flipTimer_Tick. Each tick fills the incoming item with the
 * current entry, calls Flip to animate it in, and moves nFlipPointer on to the next enabled entry;
 * bFirst records which of the two items receives the next entry. LayoutUpdate collapses the key
 * and output columns to zero star width when they have nothing to show. Status items are addressed
 * by 1-based index, the output methods do nothing, and input and context-menu handlers forward to
 * the base class's Call methods.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Linq;

namespace XProtocol.FPContainer
{
	/// <summary>
	/// Interaction logic for ICHPLCCYCLEPanel.xaml
	/// </summary>
	public partial class ICHPLCCYCLEPanel : FloorPlanPanel
	{
		public ICHPLCCYCLEPanel ()
		{
			InitializeComponent ();

			// The out animation runs from 0 to 200 ms and the in animation starts at 200 ms, so
			// the old item has fully collapsed before the new one grows; a whole flip takes 400
			// ms, well inside the tick interval.
			outAnimation = new DoubleAnimation (1, 0, TimeSpan.FromMilliseconds (200));
			inAnimation = new DoubleAnimation (0, 1, TimeSpan.FromMilliseconds (200));
			inAnimation.BeginTime = TimeSpan.FromMilliseconds (200);

			flipTimer = new DispatcherTimer ();
			// The timer ticks every 3 seconds and runs while the panel is loaded; ticks run on the
			// UI thread.
			flipTimer.Interval = new TimeSpan (0, 0, 3);
			flipTimer.Tick += flipTimer_Tick;
			flipTimer.Start ();
			// The constructor already started the timer; Loaded starts it again after an Unloaded
			// has stopped it.
			Loaded += (s, e) => flipTimer.Start ();
			Unloaded += (s, e) => flipTimer.Stop ();
		}

		public override void InitUI ()
		{
        }

		public override double GetRootWidth ()
		{
			return root.Width;
		}

		public override double GetRootHeight ()
		{
			return root.Height;
		}

		public override void LayoutUpdate ()
		{
			// The key column gets 0* when the list is empty or every entry is disabled, otherwise
			// 1*; for example three entries that are all disabled give 0*.
			if (ValueList.Count == 0)
				keyContainer.Width = gridlen_star_0;
			else
			{
				// hide key names or not
				int enableCount = 0;
				foreach (KeyValuePair<UInt16, TrendItem> pair in ValueList)
				{
					if (pair.Value.Enabled) enableCount++;
				}
				if (enableCount == 0)
					keyContainer.Width = gridlen_star_0;
				else
					keyContainer.Width = gridlen_star_1;
			}

			// hide status or out
			bool statusVisible = true;
			bool outputVisible = true;

			// Status counts as hidden only when all eight titles are null or empty.
			if (string.IsNullOrEmpty (status1.Title)
				&& string.IsNullOrEmpty (status2.Title)
				&& string.IsNullOrEmpty (status3.Title)
				&& string.IsNullOrEmpty (status4.Title)
				&& string.IsNullOrEmpty (status5.Title)
				&& string.IsNullOrEmpty (status6.Title)
				&& string.IsNullOrEmpty (status7.Title)
				&& string.IsNullOrEmpty (status8.Title))
				statusVisible = false;

			// The out column is collapsed only when both checks find nothing, that is, no status
			// title and none of the sixteen output names.
			if (string.IsNullOrEmpty (_output1Name)
				&& string.IsNullOrEmpty (_output2Name)
				&& string.IsNullOrEmpty (_output3Name)
				&& string.IsNullOrEmpty (_output4Name)
				&& string.IsNullOrEmpty (_output5Name)
				&& string.IsNullOrEmpty (_output6Name)
				&& string.IsNullOrEmpty (_output7Name)
				&& string.IsNullOrEmpty (_output8Name)
				&& string.IsNullOrEmpty (_output9Name)
				&& string.IsNullOrEmpty (_output10Name)
				&& string.IsNullOrEmpty (_output11Name)
				&& string.IsNullOrEmpty (_output12Name)
				&& string.IsNullOrEmpty (_output13Name)
				&& string.IsNullOrEmpty (_output14Name)
				&& string.IsNullOrEmpty (_output15Name)
				&& string.IsNullOrEmpty (_output16Name))
				outputVisible = false;

			if (statusVisible || outputVisible)
				outContainer.Width = gridlen_star_1;
			else
				outContainer.Width = gridlen_star_0;
		}

#region flip Animation
        DispatcherTimer flipTimer = null;
        /// <summary>
        /// True means front is the item filled and shown on the next tick; Flip toggles it after
        /// every animation.
        /// </summary>
        bool bFirst = true;
        /// <summary>
        /// Position in ValueList as counted by ElementAt, not a dictionary key.
        /// </summary>
        int nFlipPointer = 0;
        DoubleAnimation outAnimation = null;
        DoubleAnimation inAnimation = null;
        /// <summary>
        /// Star widths that LayoutUpdate assigns to collapse a column (0*) or let it share space
        /// (1*).
        /// </summary>
        GridLength gridlen_star_0 = new GridLength (0, GridUnitType.Star);
        GridLength gridlen_star_1 = new GridLength (1, GridUnitType.Star);

        void flipTimer_Tick (object sender, EventArgs e)
        {
            if (ValueList.Count() >= 2)
            {
                // get next
                KeyValuePair<UInt16, TrendItem> pair = ValueList.ElementAt (nFlipPointer);

                // update first
                FloorPlanPanelItem next = null;
                if (bFirst) next = front;
                else next = back;

                next.ItemName = pair.Value.Name;
                next.Value = pair.Value.Value;
                next.ValueUnit = pair.Value.Unit;

                // measure
                if(pair.Value.FontMeasure != 0)
                    next.FontMeasure = pair.Value.FontMeasure;
                else
                    next.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;

                // flip
                Flip ();

                // get next of next item
                int enableCheck = 0;
                // Advances to the next enabled entry and wraps at the end. Example: four entries,
                // pointer at 1, entries 2 and 3 disabled and 0 enabled gives 2, then 3, then 0,
                // where it stops. If every entry is disabled, enableCheck reaches Count and the
                // pointer resets to 0.
                while (true)
                {
                    nFlipPointer++;
                    if (nFlipPointer >= ValueList.Count ()) nFlipPointer = 0;

                    if (ValueList.ElementAt (nFlipPointer).Value.Enabled)
                        break;

                    enableCheck++;
                    if (enableCheck >= ValueList.Count) { nFlipPointer = 0; break; }
                }
            }
            else if (ValueList.Count () == 1)
            {
                // A single entry is written onto front directly, with no flip and no pointer
                // change.
                front.ItemName = ValueList.ElementAt (0).Value.Name;
                front.Value = ValueList.ElementAt (0).Value.Value;
                front.ValueUnit = ValueList.ElementAt (0).Value.Unit;
                // Here only a positive FontMeasure is used; zero or negative gives the default.
                if (ValueList.ElementAt (0).Value.FontMeasure > 0)
                    front.FontMeasure = ValueList.ElementAt (0).Value.FontMeasure;
                else
                    front.FontMeasure = FloorPlanPanelItem.FONT_DEFAULT_MEASURE;
            }
            else
            {
                // zero list
                front.ItemName = "";
                // With no entries both items show "-" with empty name and unit.
                front.Value = "-";
                front.ValueUnit = "";

                back.ItemName = "";
                back.Value = "-";
                back.ValueUnit = "";
            }
        }

        void Flip ()
        {
            // When bFirst is true, back scales out and front, just filled, scales in; otherwise
            // the roles swap.
            if (!bFirst) FlipLayout (front, back);
            else FlipLayout (back, front);

            bFirst = !bFirst;
        }

        void FlipLayout (UIElement src, UIElement des)    // flip panel contents
        {
            if (src == null || des == null) return;

            Storyboard sb = new Storyboard ();

            // transformation
            Storyboard.SetTargetProperty (sb, new PropertyPath ("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

            // New transforms put each flip in a known start state: the outgoing item fully open
            // and the incoming one flat at height 0.
            src.RenderTransform = new ScaleTransform (1, 1);
            des.RenderTransform = new ScaleTransform (1, 0);

            // The shared animations are re-targeted by element name on every flip; the names
            // resolve in the namescope of this panel, which is passed to Begin, so both items must
            // carry a Name.
            Storyboard.SetTargetName (outAnimation, (src as FrameworkElement).Name);
            Storyboard.SetTargetName (inAnimation, (des as FrameworkElement).Name);

            sb.Children.Add (outAnimation);
            sb.Children.Add (inAnimation);

            sb.Begin (this);
        }
#endregion

#region Public Methods
        /// <summary>
        /// Valid indexes are 1 to 8 and others are ignored; setting a title also resets that
        /// indicator to off, and the titles feed LayoutUpdate's status check.
        /// </summary>
        public override void SetSystemItem (int index, string name)
		{
			switch (index)
			{
				case 1:
					status1.Title = name;
					status1.IsOn = false;
					break;

				case 2:
					status2.Title = name;
					status2.IsOn = false;
					break;

				case 3:
					status3.Title = name;
					status3.IsOn = false;
					break;

				case 4:
					status4.Title = name;
					status4.IsOn = false;
					break;

				case 5:
					status5.Title = name;
					status5.IsOn = false;
					break;

				case 6:
					status6.Title = name;
					status6.IsOn = false;
					break;

				case 7:
					status7.Title = name;
					status7.IsOn = false;
					break;

				case 8:
					status8.Title = name;
					status8.IsOn = false;
					break;
			}
        }

		/// <summary>
		/// Indexes outside 1 to 8 are ignored.
		/// </summary>
		public override void SetSystemState (int index, bool bOn)
		{
            switch (index)
            {
                case 1:
                    status1.IsOn = bOn;
                    break;

                case 2:
                    status2.IsOn = bOn;
                    break;

                case 3:
                    status3.IsOn = bOn;
                    break;

                case 4:
                    status4.IsOn = bOn;
                    break;

                case 5:
                    status5.IsOn = bOn;
                    break;

                case 6:
                    status6.IsOn = bOn;
                    break;

                case 7:
                    status7.IsOn = bOn;
                    break;

                case 8:
                    status8.IsOn = bOn;
                    break;
            }
        }

        /// <summary>
        /// Returns false for any index outside 1 to 8.
        /// </summary>
        public override bool GetSystemState (int index)
        {
            switch (index)
            {
                case 1:
                    return status1.IsOn;

                case 2:
                    return status2.IsOn;

                case 3:
                    return status3.IsOn;

                case 4:
                    return status4.IsOn;

                case 5:
                    return status5.IsOn;

                case 6:
                    return status6.IsOn;

                case 7:
                    return status7.IsOn;

                case 8:
                    return status8.IsOn;

                default:
                    return false;
            }
        }

        /// <summary>
        /// This panel keeps no outputs: names and states passed in are ignored.
        /// </summary>
        public override void SetOutputItem (int index, string name)
		{			
		}

		public override void SetOutputState (int index, bool bOn)
		{
		}

        /// <summary>
        /// Returns false for every index.
        /// </summary>
        public override bool GetOutputState (int index)
        {
            return false;
        }
#endregion

#region UI Events
        private void UserControl_PreviewKeyDown (object sender, KeyEventArgs e)
		{
            // Delete asks the owner to remove this panel; marking the event handled in the
            // tunnelling preview stops child controls from also receiving the key.
            if (e.Key == Key.Delete)
            {
                CallOnDelete (this, null);

                e.Handled = true;
            }
        }

		private void UserControl_MouseEnter (object sender, MouseEventArgs e)
		{
			// A fresh tooltip is built on every enter and cleared on leave.
			this.ToolTip = CreateTooltip ();
		}

		private void UserControl_MouseLeave (object sender, MouseEventArgs e)
		{
			this.ToolTip = null;
		}

		private Rectangle CreateTooltip ()
		{
			// The tooltip is a 300 by 115 rectangle painted with a VisualBrush of this panel, so
			// it shows a scaled live image of the panel's current contents.
			var r = new Rectangle ();
			r.Width = 300;
			r.Height = 115;

			var vb = new VisualBrush (this);
			r.Fill = vb;

			return r;
		}

		/// <summary>
		/// The context-menu handlers only raise base-class events; the size and alignment work is
		/// done by the receiver.
		/// </summary>
		private void ctxSetSameSize_Click (object sender, RoutedEventArgs e)
		{
			CallOnSetSizeLikeThis (this, null);
        }

		private void ctxAlignLeft_Click (object sender, RoutedEventArgs e)
		{
			// Each align item passes its AlignType to the shared CallOnAlign.
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.LEFT));
        }

		private void ctxAlignCenter_Click (object sender, RoutedEventArgs e)
		{
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.CENTER));
        }

		private void ctxAlignRight_Click (object sender, RoutedEventArgs e)
		{
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.RIGHT));
        }

		private void ctxAlignTop_Click (object sender, RoutedEventArgs e)
		{
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.TOP));
        }

		private void ctxAlignMiddle_Click (object sender, RoutedEventArgs e)
		{
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.MIDDLE));
        }

		private void ctxAlignBottom_Click (object sender, RoutedEventArgs e)
		{
			CallOnAlign (this, new PanelAlignEventArgs (PanelAlignEventArgs.AlignType.BOTTOM));
        }

		private void UserControl_PreviewMouseDoubleClick (object sender, MouseButtonEventArgs e)
		{
			// Double-click is forwarded with null event args.
			CallOnDoubleClick (this, null);
		}
#endregion

    }
}
