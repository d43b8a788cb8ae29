/*
 * A WPF control that shows floor-plan tabs, each tagged with an FPContainer, over a canvas where
 * device panels sit at Canvas.Left/Top positions mirrored in their X/Y properties. When
 * IsMovablePanel is on, a left press either selects panels (Ctrl adds to the selection) or starts
 * a rubber-band rectangle on empty space. Mouse moves drag the selected panels or resize the band,
 * and release either selects the panels the band touches or saves the moved panels. Arrow keys,
 * align commands and resize completion also save through UpdatePanelInfo, which writes to
 * FPPManager and exports XML. Switching tabs clears the canvas and rebuilds it from the
 * container's stored panel info without saving again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Common;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// FloorPlanPlate.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FloorPlanPlate : UserControl
    {
        /// <summary>
        /// Every panel on the shown plate, in the order added. Hit testing walks it backwards so
        /// the most recently added panel wins where panels overlap.
        /// </summary>
        private List<FloorPlanPanel> panels = null;
        /// <summary>
        /// Panels that currently carry a ResizingAdorner; drag, nudge, align and delete act on all
        /// of them. GetSelectedPanel returns the first entry.
        /// </summary>
        private List<FloorPlanPanel> selectedPanels = null;

        /// <summary>
        /// Canvas position of the last accepted left press. Drag offsets and the rubber band's
        /// anchor corner are measured from it.
        /// </summary>
        private Point _clickPoint;
        /// <summary>
        /// Set once the pointer has moved past the system drag threshold after a press on a panel;
        /// reset by StopDragging and DoubleClickPanel.
        /// </summary>
        private bool _isDragging = false;
        /// <summary>
        /// These two flags choose the mode that MouseMove and StopDragging run: moving panels, or
        /// sizing the selection band.
        /// </summary>
        private bool _isDownOnPanel = false;
        private bool _isDownOnPlate = false;
        /// <summary>
        /// The rubber-band rectangle, created on each press on empty plate and taken off the canvas
        /// on release.
        /// </summary>
        private Rectangle selectionRect;
        /// <summary>
        /// Adorner layer found by the most recent SelectPanel; ClearSelected uses this one instance
        /// to strip adorners from every selected panel.
        /// </summary>
        private AdornerLayer aLayer;

        /// <summary>
        /// Raised by DoubleClickPanel with the panel as sender and null event args.
        /// </summary>
        private EventHandler OnDoubleClickPanelEventHandler;

        public event EventHandler OnDoubleClickPanel
        {
            add { OnDoubleClickPanelEventHandler += value; }
            remove { OnDoubleClickPanelEventHandler -= value; }
        }

        /// <summary>
        /// Gates all editing: the mouse, keyboard, align and size-like-this handlers return early
        /// while it is false.
        /// </summary>
        bool isMovablePanel = false;
        public bool IsMovablePanel
        {
            get { return isMovablePanel; }
            set { isMovablePanel = value; }
        }

        /// <summary>
        /// Mouse handlers are wired in code. Both lists are created before Init runs, because Init
        /// clears them.
        /// </summary>
        public FloorPlanPlate()
        {
            InitializeComponent();

            panels = new List<FloorPlanPanel>();
            selectedPanels = new List<FloorPlanPanel>();

            if( cnvFloorPlan != null )
            {
                cnvFloorPlan.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(cnvFloorPlan_PreviewMouseLeftButtonDown);
                cnvFloorPlan.MouseLeftButtonUp += new MouseButtonEventHandler(cnvFloorPlan_MouseLeftButtonUp);
                cnvFloorPlan.MouseMove += new MouseEventHandler(cnvFloorPlan_MouseMove);
            }

            Init();
        }

        /// <summary>
        /// Resets the plate to empty: merges the language dictionary that Res2Str reads, removes
        /// all canvas children (the selection band too), drops the selection and reloads the
        /// movable flag from FPPManager.
        /// </summary>
        public void Init()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());

            panels.Clear();
            if (cnvFloorPlan != null)
                cnvFloorPlan.Children.Clear();

            ClearSelected();

            IsMovablePanel = FPPManager.Instance.IsMovablePanel;

			// The context menu item at index 1 is treated as the "movable" check item, kept in
			// step with the flag.
			if(ContextMenu != null )
            (ContextMenu.Items[1] as MenuItem).IsChecked = IsMovablePanel;
        }

        /// <summary>
        /// Removes every adorner from each selected panel through the stored layer, then empties
        /// the selection list. The panels themselves stay on the canvas.
        /// </summary>
        public void ClearSelected()
        {
            foreach(FloorPlanPanel panel in selectedPanels)
            {
                if( aLayer != null ) 
                {
                    Adorner[] adorners = aLayer.GetAdorners(panel);
                    foreach (Adorner adr in adorners )
                    {
                        aLayer.Remove(adr);
                    }
                }
            }

            selectedPanels.Clear();
        }


        #region --- plate handlers ---
        /// <summary>
        /// Semi-transparent gray band, added last so it draws above the panels. MouseMove gives it
        /// its size and can move its left and top edges.
        /// </summary>
        private void CreateSelectionRect()
        {
            selectionRect = new Rectangle();
            selectionRect.Stroke = new SolidColorBrush(Colors.Gray);
            selectionRect.StrokeThickness = 2;
            selectionRect.Fill = new SolidColorBrush(Colors.LightGray);
            selectionRect.Opacity = 0.5;

            cnvFloorPlan.Children.Add(selectionRect);
        }
        private void RemoveSelectionRect()
        {            
            cnvFloorPlan.Children.Remove(selectionRect);
        }
        #endregion

        #region --- panel handlers ---
        /// <summary>
        /// Returns the topmost panel whose canvas rectangle contains pt, or null when the point is
        /// on empty plate.
        /// </summary>
        private FloorPlanPanel IsClickOnPanel(Point pt)
        {
            FloorPlanPanel panel = null;

            foreach (FloorPlanPanel p in panels.Reverse<FloorPlanPanel>())
            {
                // The hit rectangle uses the panel's current canvas position, so it also matches
                // panels that have never been selected.
                Rect rect = new Rect(new Point(Canvas.GetLeft(p), Canvas.GetTop(p)), new Size(p.Width, p.Height));
                if( rect.Contains(pt) ) {
                    panel = p; break;
                }
            }

            return panel;
        }
        /// <summary>
        /// Records the panel's current canvas position as the drag base, then attaches a resizing
        /// adorner whose completion saves the selection. The panel joins the list even when no
        /// adorner layer is found.
        /// </summary>
        private void SelectPanel(FloorPlanPanel panel)
        {
            panel.Focus();

            panel.OriginLeft = Canvas.GetLeft(panel);
            panel.OriginTop = Canvas.GetTop(panel);

            // The layer is kept in a field so ClearSelected can remove these adorners later.
            aLayer = AdornerLayer.GetAdornerLayer(panel);
            if (aLayer != null)
            {
                ResizingAdorner dragAdorner = new ResizingAdorner(panel);
                dragAdorner.OnResizePanel += new EventHandler(adorner_OnResizePanel);
                dragAdorner.OnResizeCompleted += new EventHandler(adorner_OnResizeCompleted);
                aLayer.Add(dragAdorner);
                aLayer.ClipToBounds = true;
            }
            selectedPanels.Add(panel);
            
        }
        /// <summary>
        /// Reference comparison, so only this exact panel instance counts as selected.
        /// </summary>
        bool IsExistPanelInSelectedList(FloorPlanPanel panel)
        {
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) return true;
            }
            return false;
        }

        /// <summary>
        /// Prepare drawing panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cnvFloorPlan_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The hit test runs first, but with editing off the method returns without capturing
            // or handling, so the press keeps its normal routing.
            _clickPoint = e.GetPosition(cnvFloorPlan);

            FloorPlanPanel panel = IsClickOnPanel(_clickPoint);

            if (!IsMovablePanel) return;

            // Capturing the mouse keeps move and up events coming to the canvas even when the
            // pointer leaves it mid-drag.
            cnvFloorPlan.CaptureMouse();
            
            if (panel != null)
            {
                _isDownOnPanel = true;
                _isDownOnPlate = false;

                // Left Ctrl adds the panel without clearing the others. A plain press on a panel
                // that is already selected keeps the whole group, so the group can be dragged
                // together.
                if (Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    SelectPanel(panel);
                }
                else
                {
                    if (!IsExistPanelInSelectedList(panel))
                    {
                        ClearSelected();
                        SelectPanel(panel);
                    }                    
                }
            }
            else
            {
                // A press on empty plate drops the selection and anchors a new band at the click
                // point.
                ClearSelected();

                _isDownOnPanel = false;
                _isDownOnPlate = true;

                CreateSelectionRect();

                // set X and Y of SelectionRectangle
                Canvas.SetLeft(selectionRect, _clickPoint.X);
                Canvas.SetTop(selectionRect, _clickPoint.Y);
            }

            // Marking the tunneling press handled stops the later handlers for this press,
            // including any on the panels, unless they are registered for handled events.
            e.Handled = true;
        }
        /// <summary>
        /// True when the horizontal distance is at least the vertical one, so a tie goes to the X
        /// axis. For example, a press at (100,100) and a pointer at (130,110) give 30 ≥ 10, so the
        /// move is horizontal.
        /// </summary>
        private bool IsReqMoveOnXAxis(Point origin_point, Point current_point)
        {
            double xgap = Math.Abs(origin_point.X - current_point.X); 
            double ygap = Math.Abs(origin_point.Y - current_point.Y);

            if (xgap >= ygap) return true;
            else return false;
        }
        /// <summary>
        /// Set attributes of panel with mouse moving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cnvFloorPlan_MouseMove(object sender, MouseEventArgs e)
        {
            // The movement is taken from the total distance since the press, not from the previous
            // move event.
            if (!IsMovablePanel) return;

            // get current mouse position
            Point pt2 = Mouse.GetPosition(cnvFloorPlan);
            FloorPlanPanel panel;

            if (_isDownOnPanel)
            {
                // Dragging starts when either axis passes the system minimum drag distance, so
                // small jitter during a click doesn't move panels.
                if (!_isDragging && (Math.Abs(e.GetPosition(cnvFloorPlan).X - _clickPoint.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(e.GetPosition(cnvFloorPlan).Y - _clickPoint.Y) > SystemParameters.MinimumVerticalDragDistance))
                    _isDragging = true;

                if (_isDragging)
                {
                    // Holding Shift limits the move to the axis with the larger total distance.
                    // The axis is chosen again on every move, and the other coordinate stays where
                    // the last move left it.
                    if (Keyboard.IsKeyDown(Key.LeftShift))
                    {
                        if( IsReqMoveOnXAxis(_clickPoint, pt2) )
                        {
                            foreach (FloorPlanPanel p in selectedPanels)
                            {
                                panel = p;
                                // The pointer minus the press-to-origin offset moves every
                                // selected panel by the same amount. For example, OriginLeft 50,
                                // press X 60 and pointer X 90 give 90 - 10 = 80, a move of +30.
                                // Each panel is clamped to the canvas on its own, so a group
                                // pressed against an edge can lose its spacing.
                                double left = pt2.X - (_clickPoint.X - panel.OriginLeft);
                                if (left < 0) left = 0;
                                else if (left + panel.Width > cnvFloorPlan.ActualWidth) left = cnvFloorPlan.ActualWidth - panel.Width;

                                Canvas.SetLeft(panel, left);
                                // X and Y are what the band intersection test and UpdatePanelInfo
                                // read, so they must track the canvas position.
                                panel.X = left;
                            }
                        }
                        else
                        {
                            foreach (FloorPlanPanel p in selectedPanels)
                            {
                                panel = p;
                                double top = pt2.Y - (_clickPoint.Y - panel.OriginTop);
                                if (top < 0) top = 0;
                                else if (top + panel.Height > cnvFloorPlan.ActualHeight) top = cnvFloorPlan.ActualHeight - panel.Height;

                                Canvas.SetTop(panel, top);
                                panel.Y = top;
                            }
                        }
                    }
                    else
                    {
                        // Free move on both axes, with the same offset and clamping rules applied
                        // to left and top.
                        foreach (FloorPlanPanel p in selectedPanels)
                        {
                            panel = p;
                            double left = pt2.X - (_clickPoint.X - panel.OriginLeft);
                            double top = pt2.Y - (_clickPoint.Y - panel.OriginTop);
                            if (left < 0) left = 0;
                            else if (left + panel.Width > cnvFloorPlan.ActualWidth) left = cnvFloorPlan.ActualWidth - panel.Width;
                            if (top < 0) top = 0;
                            else if (top + panel.Height > cnvFloorPlan.ActualHeight) top = cnvFloorPlan.ActualHeight - panel.Height;

                            Canvas.SetLeft(panel, left);
                            Canvas.SetTop(panel, top);
                            panel.X = left;
                            panel.Y = top;
                        }
                    }
                }
            }
            else if (_isDownOnPlate)
            {
                // Signed size of the band from the anchor. A negative value moves the band's left
                // or top edge to the pointer. For example, anchor (200,150) and pointer (120,180)
                // give width 80 with left 120, and height 30 with top still 150.
                double w = pt2.X - _clickPoint.X;
                double h = pt2.Y - _clickPoint.Y;

                if (w >= 0)
                    selectionRect.Width = w;
                else
                {
                    selectionRect.Width = Math.Abs(w);
                    Canvas.SetLeft(selectionRect, pt2.X);
                }

                if (h >= 0)
                    selectionRect.Height = h;
                else
                {
                    selectionRect.Height = Math.Abs(h);
                    Canvas.SetTop(selectionRect, pt2.Y);
                }
            }
        }
        /// <summary>
        /// Capture is only taken while editing is on, so the early return leaves no capture behind.
        /// </summary>
        void cnvFloorPlan_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsMovablePanel) return;

            cnvFloorPlan.ReleaseMouseCapture();

            StopDragging();

            e.Handled = true;
        }
        /// <summary>
        /// Ends the gesture. A band selects every panel whose X/Y/Width/Height rectangle intersects
        /// it, then is removed. A panel drag clears the drag flags and saves each selected panel's
        /// new position.
        /// </summary>
        void StopDragging()
        {
            FloorPlanPanel panel;

            if (_isDownOnPlate)
            {
                foreach (FloorPlanPanel p in panels)
                {
                    panel = p;
                    Rect rect_selection = new Rect(new Point(Canvas.GetLeft(selectionRect), Canvas.GetTop(selectionRect)), new Size(selectionRect.Width, selectionRect.Height));
                    Rect rect_panel = new Rect(new Point(panel.X, panel.Y), new Size(panel.Width, panel.Height));

                    if (rect_selection.IntersectsWith(rect_panel))
                    {
                        SelectPanel(panel);
                    }
                }

                RemoveSelectionRect();
            }
            else if (_isDownOnPanel)
            {
                _isDownOnPanel = false;
                _isDragging = false;

                foreach (FloorPlanPanel p in selectedPanels)
                {
                    panel = p;
                    UpdatePanelInfo(panel);
                }
            }
        }
        /// <summary>
        /// Moves the drag base to where the panel now sits, then stores the panel's geometry under
        /// the shown tab's container key and writes XML. If no tab or container is found, only the
        /// drag base changes. The export runs once per call, so a group move exports once per
        /// panel.
        /// </summary>
        void UpdatePanelInfo(FloorPlanPanel panel)
        {
            panel.OriginLeft = Canvas.GetLeft(panel);
            panel.OriginTop = Canvas.GetTop(panel);

            TabItem ti = tabFPContainer.SelectedItem as TabItem;
            if (ti == null) return;
            FPContainer fpc = ti.Tag as FPContainer;
            if (fpc == null) return;

            FPPManager.Instance.UpdateFPPInfo(fpc.Key, panel.ConverterID, panel.ControllerID, panel.Title, panel.PanelKey, panel.X, panel.Y, panel.Width, panel.Height);
            FPPManager.Instance.ExportToXml();
        }
        /// <summary>
        /// When a resize completes, every selected panel is saved, not only the one that was
        /// resized.
        /// </summary>
        void adorner_OnResizeCompleted(object sender, EventArgs e)
        {
            foreach (FloorPlanPanel p in selectedPanels)
            {
                UpdatePanelInfo(p);
            }
        }
        /// <summary>
        /// No action while a resize is in progress; saving happens only on completion.
        /// </summary>
        void adorner_OnResizePanel(object sender, EventArgs e)
        {
        }
	    #endregion --- panel handlers ---


        /// <summary>
        /// Removes each selected panel from the list, the canvas and the FPPManager store, then
        /// clears the selection.
        /// </summary>
        private void RemoveSelectedPanel()
        {
            if (selectedPanels.Count == 0) return;
            foreach (FloorPlanPanel panel in selectedPanels)
            {
                RemovePanelFromPlate(panel);
            }
            ClearSelected();
        }
        /// <summary>
        /// A null panel is ignored; otherwise list, canvas and store entries are dropped together.
        /// </summary>
        private void RemovePanelFromPlate(FloorPlanPanel panel)
        {
            if (panel == null) return;
            panels.Remove(panel);
            cnvFloorPlan.Children.Remove(panel);

            FPPManager.Instance.RemoveFPPInfo(panel.ConverterID, panel.ControllerID);
        }
        /// <summary>
        /// Removes the first panel matching both ids and clears the whole selection. The store
        /// entry is removed even when no such panel is on the shown plate.
        /// </summary>
        public void RemovePanel(UInt16 converter_id, Byte controller_id)
        {
            for (int i = 0; i < panels.Count; i++)
            {
                FloorPlanPanel panel = panels[i];
                if (converter_id == panel.ConverterID && controller_id == panel.ControllerID)
                {
                    RemovePanelFromPlate(panel);
                    ClearSelected();
                    break;
                }
            }

            FPPManager.Instance.RemoveFPPInfo(converter_id, controller_id);
        }

        /// <summary>
        /// Linear search over the shown plate only. Both ids must match, and the result is null
        /// when nothing matches.
        /// </summary>
        public FloorPlanPanel FindPanelOnPlate(UInt16 converter_id, Byte controller_id)
        {
            FloorPlanPanel ret = null;
            for (int i = 0; i < panels.Count; i++)
            {
                FloorPlanPanel panel = panels[i];
                if (converter_id == panel.ConverterID && controller_id == panel.ControllerID)
                {
                    ret = panel; break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads a localized string from the merged language dictionary that Init adds.
        /// </summary>
        string Res2Str(string key)        {            return (string)this.Resources[key];        }

        /// <summary>
        /// Adds a new panel at a given size. It throws a localized exception if FPPManager already
        /// holds these ids or if the panel can't be created. The panel gets its canvas position
        /// before it enters the tree. InitUI runs once the panel is on the canvas, and the panel is
        /// then saved under the current tab.
        /// </summary>
        public void AddPanel(UInt16 converter_id, Byte controller_id, string title, string panel_key, double x, double y, double width, double height)
        {
            FPPInfo res = FPPManager.Instance.FindFPPInfo(converter_id, controller_id);
            if (res != null) throw new Exception(Res2Str("panel_already_added"));

            FloorPlanPanel ret = XProtocolManager.Instance().GetFloorPlanPanel(title, panel_key);
            if (ret == null) throw new Exception(Res2Str("fail_create_panel"));

            ret.OnSetSizeLikeThis += new System.EventHandler(panel_OnSetSizeLikeThis);
            ret.OnAlign += new FloorPlanPanel.AlignEventHandler(panel_OnAlign);
            ret.OnDoubleClick += new System.EventHandler(panel_OnDoubleClick);
            ret.ConverterID = converter_id;
            ret.ControllerID = controller_id;
            ret.X = x;
            ret.Y = y;
            ret.Width = width;
            ret.Height = height;
            ret.OnDelete += new System.EventHandler(panel_OnDelete);

            Canvas.SetLeft(ret, ret.X);
            Canvas.SetTop(ret, ret.Y);
            cnvFloorPlan.Children.Add(ret);
            panels.Add(ret);
            ret.InitUI();

            AddPanelToContainer(ret, x, y, width, height);
        }
        /// <summary>
        /// Same as the sized overload, except the size comes from the panel's own root width and
        /// height and that size is what gets saved.
        /// </summary>
        public void AddPanel(UInt16 converter_id, Byte controller_id, string title, string panel_key, double x, double y)
        {
            FPPInfo res = FPPManager.Instance.FindFPPInfo(converter_id, controller_id);
            if (res != null) throw new Exception(Res2Str("panel_already_added"));

            FloorPlanPanel ret = XProtocolManager.Instance().GetFloorPlanPanel(title, panel_key);
            if (ret == null) throw new Exception(Res2Str("fail_create_panel"));

            double w = ret.GetRootWidth();
            double h = ret.GetRootHeight();

            ret.OnSetSizeLikeThis += new System.EventHandler(panel_OnSetSizeLikeThis);
            ret.OnAlign += new FloorPlanPanel.AlignEventHandler(panel_OnAlign);
            ret.OnDoubleClick += new System.EventHandler(panel_OnDoubleClick);
            ret.ConverterID = converter_id;
            ret.ControllerID = controller_id;
            ret.X = x;
            ret.Y = y;
            ret.Width = w;
            ret.Height = h;
            ret.OnDelete += new System.EventHandler(panel_OnDelete);

            Canvas.SetLeft(ret, ret.X);
            Canvas.SetTop(ret, ret.Y);
            cnvFloorPlan.Children.Add(ret);
            panels.Add(ret);
            ret.InitUI();

            AddPanelToContainer(ret, x, y, w, h);
        }
        /// <summary>
        /// Clears the drag flags so the press that began the double click doesn't leave a pending
        /// drag. It then drops the selection and notifies subscribers.
        /// </summary>
        void DoubleClickPanel(FloorPlanPanel panel)
        {
            if (panel == null) return;

            _isDownOnPanel = false;
            _isDragging = false;

            ClearSelected();

            if (OnDoubleClickPanelEventHandler != null)
            {
                OnDoubleClickPanelEventHandler(panel, null);
            }
        }
        void panel_OnDoubleClick(object sender, EventArgs e)
        {
            FloorPlanPanel panel = sender as FloorPlanPanel;
            if (panel == null) return;

            DoubleClickPanel(panel);
        }
        /// <summary>
        /// Aligns the other selected panels to the panel that raised the event, which acts as the
        /// reference. It needs at least two selected panels, and the reference doesn't have to be
        /// one of them.
        /// </summary>
        void panel_OnAlign(FloorPlanPanel panel, PanelAlignEventArgs e)
        {
            if (!IsMovablePanel) return;
            if (panel == null) return;
            if (selectedPanels.Count <= 1) return;

            switch (e.Align)
            {
                case PanelAlignEventArgs.AlignType.LEFT:
                    AlignLeft(panel);
                    break;
                case PanelAlignEventArgs.AlignType.CENTER:
                    AlignCenter(panel);
                    break;
                case PanelAlignEventArgs.AlignType.RIGHT:
                    AlignRight(panel);
                    break;
                case PanelAlignEventArgs.AlignType.TOP:
                    AlignTop(panel);
                    break;
                case PanelAlignEventArgs.AlignType.MIDDLE:
                    AlignMiddle(panel);
                    break;
                case PanelAlignEventArgs.AlignType.BOTTOM:
                    AlignBottom(panel);
                    break;
            }
        }

        /// <summary>
        /// Each align method sets X or Y, the canvas position and the drag base for the other
        /// selected panels, then saves each one. No canvas clamping is applied.
        /// </summary>
        void AlignLeft(FloorPlanPanel panel)
        {
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.X = panel.X;
                Canvas.SetLeft(p, p.X);
                p.OriginLeft = p.X;
                UpdatePanelInfo(p);
            }
        }

        /// <summary>
        /// Matches horizontal centers. For example, a reference at X 100 with width 60 gives center
        /// 130, so a panel of width 40 moves to X 110.
        /// </summary>
        void AlignCenter(FloorPlanPanel panel)
        {
            double center = panel.X + panel.Width / 2;
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.X = center - (p.Width / 2);
                Canvas.SetLeft(p, p.X);
                p.OriginLeft = p.X;
                UpdatePanelInfo(p);
            }
        }

        /// <summary>
        /// Despite the variable name, this is the reference's right edge. For example, 100 + 60 =
        /// 160, so a panel of width 40 lands at X 120.
        /// </summary>
        void AlignRight(FloorPlanPanel panel)
        {
            double center = panel.X + panel.Width;
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.X = center - p.Width;
                Canvas.SetLeft(p, p.X);
                p.OriginLeft = p.X;
                UpdatePanelInfo(p);
            }
        }

        void AlignTop(FloorPlanPanel panel)
        {
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.Y = panel.Y;
                Canvas.SetTop(p, p.Y);
                p.OriginTop = p.Y;
                UpdatePanelInfo(p);
            }
        }

        /// <summary>
        /// Matches vertical centers. For example, a reference at Y 20 with height 80 gives middle
        /// 60, so a panel of height 30 moves to Y 45.
        /// </summary>
        void AlignMiddle(FloorPlanPanel panel)
        {
            double middle = panel.Y + panel.Height / 2;
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.Y = middle - (p.Height / 2);
                Canvas.SetTop(p, p.Y);
                p.OriginTop = p.Y;
                UpdatePanelInfo(p);
            }
        }

        /// <summary>
        /// Matches bottom edges: each panel's Y becomes the reference's bottom edge minus its own
        /// height.
        /// </summary>
        void AlignBottom(FloorPlanPanel panel)
        {
            double bottom = panel.Y + panel.Height;
            foreach (FloorPlanPanel p in selectedPanels)
            {
                if (panel == p) continue;

                p.Y = bottom - p.Height;
                Canvas.SetTop(p, p.Y);
                p.OriginTop = p.Y;
                UpdatePanelInfo(p);
            }
        }

        void panel_OnSetSizeLikeThis(object sender, EventArgs e)
        {
            if (!IsMovablePanel) return;
            FloorPlanPanel panel = sender as FloorPlanPanel;
            if (panel == null) return;
            // All panels on the plate are resized, not only the selected ones. Each resized panel
            // is saved.
            foreach (FloorPlanPanel p in panels)
            {
                if (panel == p) continue;
                p.Width = panel.Width;
                p.Height = panel.Height;
                UpdatePanelInfo(p);
            }
        }

        /// <summary>
        /// Rebuilds a stored panel when a tab is shown. Duplicates are checked only against this
        /// plate, because the stored info already exists, and nothing is saved.
        /// </summary>
        public void AddPanel2(UInt16 converter_id, Byte controller_id, string title, string panel_key, double x, double y, double width, double height)
        {
            FloorPlanPanel res = FindPanelOnPlate(converter_id, controller_id);
            if (res != null) throw new Exception(Res2Str("panel_already_added"));

            res = XProtocolManager.Instance().GetFloorPlanPanel(title, panel_key);
            if (res == null) throw new Exception(Res2Str("fail_create_panel"));

            res.OnSetSizeLikeThis += new System.EventHandler(panel_OnSetSizeLikeThis);
            res.OnAlign += new FloorPlanPanel.AlignEventHandler(panel_OnAlign);
            res.OnDoubleClick += new System.EventHandler(panel_OnDoubleClick);
            res.ConverterID = converter_id;
            res.ControllerID = controller_id;
            res.X = x;
            res.Y = y;
            res.Width = width;
            res.Height = height;
            res.OnDelete += new System.EventHandler(panel_OnDelete);

            Canvas.SetLeft(res, res.X);
            Canvas.SetTop(res, res.Y);
            cnvFloorPlan.Children.Add(res);

            res.InitUI();

            panels.Add(res);
        }
        /// <summary>
        /// Saves a newly added panel under the shown tab's container. With no selected tab or
        /// container it returns silently, and the panel stays on the canvas unsaved.
        /// </summary>
        private void AddPanelToContainer(FloorPlanPanel panel, double x, double y, double width, double height)
        {
            TabItem ti = tabFPContainer.SelectedItem as TabItem;
            if (ti == null) return;
            FPContainer fpc = ti.Tag as FPContainer;
            if (fpc == null) return;

            FPPManager.Instance.UpdateFPPInfo(fpc.Key, panel.ConverterID,panel.ControllerID, panel.Title, panel.PanelKey, x, y, width, height);
            FPPManager.Instance.ExportToXml();
        }
        /// <summary>
        /// Renames the panel if it is on the shown plate; the stored title is updated either way.
        /// </summary>
        public void UpdatePanel(UInt16 converter_id, Byte controller_id, string title)
        {
            FloorPlanPanel res = FindPanelOnPlate(converter_id, controller_id);
            if (res != null) res.Title = title;

            FPPManager.Instance.UpdateFPPInfo(converter_id, controller_id, title);
        }
        /// <summary>
        /// Any panel's delete command removes the whole current selection, whichever panel raised
        /// it.
        /// </summary>
        void panel_OnDelete(object sender, EventArgs e)
        {
            RemoveSelectedPanel();
        }

        /// <summary>
        /// Returns the earliest selected panel still in the list, or null when nothing is selected.
        /// </summary>
        public FloorPlanPanel GetSelectedPanel()
        {
            if (selectedPanels.Count > 0 )return selectedPanels[0]; else return null;
        }

        #region --- toolbar handlers ---
        /// <summary>
        /// The name must parse as an absolute URI, otherwise the Uri constructor throws.
        /// </summary>
        public void SetBackgroundImage(string filename)
        {
            Uri res = new Uri(filename, UriKind.Absolute);
            BitmapImage bi = new BitmapImage(res);
            imgFloorPlan.Source = bi;

        }

		public int GetPlateCount()
        {
            return tabFPContainer.Items.Count;
        }

        /// <summary>
        /// Changing the index raises SelectionChanged, which rebuilds the plate for that tab.
        /// </summary>
        public void SelectPlate(int index)
        {
            tabFPContainer.SelectedIndex = index;
        }

        /// <summary>
        /// Shows the tab header row at 40 units high or hides it at zero height; does nothing if
        /// the row is absent.
        /// </summary>
        public void ShowHeader(bool b)
        {
			if( rdTabHeader != null )
            if (b) rdTabHeader.Height = new GridLength(40);
            else rdTabHeader.Height = new GridLength(0);
        }
        /// <summary>
        /// Opens the container management window modally. Its add, modify and remove events pass
        /// the affected FPContainer as sender.
        /// </summary>
        private void ctxEditFP_Click(object sender, RoutedEventArgs e)
        {

            FPContainerManWnd wnd = new FPContainerManWnd();
            wnd.OnAddFPContainer += new EventHandler(wnd_OnAddFPContainer);
            wnd.OnModifyFPContainer += new EventHandler(wnd_OnModifyFPContainer);
            wnd.OnRemoveFPContainer += new EventHandler(wnd_OnRemoveFPContainer);
            wnd.ShowDialog();
        }
        /// <summary>
        /// Stores the menu's check state in both the manager and this control, writes XML, and
        /// drops the selection when editing is turned off.
        /// </summary>
        private void ctxCheckPanelMovable_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null) return;
            FPPManager.Instance.IsMovablePanel = IsMovablePanel = mi.IsChecked;
            FPPManager.Instance.ExportToXml();

            if (!IsMovablePanel) ClearSelected();

        }
        /// <summary>
        /// If the removed container's tab is the one shown, the plate is cleared before the tab
        /// goes.
        /// </summary>
        void wnd_OnRemoveFPContainer(object sender, EventArgs e)
        {
            FPContainer fpc = sender as FPContainer;
            TabItem ti = FindTabItem(fpc.Key);
            if (ti != null)
            {
                TabItem curti = tabFPContainer.SelectedItem as TabItem;

                // if this tab item is currently selected one, go initial state
                if (curti == ti) Init();

                tabFPContainer.Items.Remove(ti);
            }
        }
        /// <summary>
        /// Updates the tab header and the manager's name and image path for the container.
        /// </summary>
        void wnd_OnModifyFPContainer(object sender, EventArgs e)
        {
            if (sender == null) return;
            FPContainer fpc = sender as FPContainer;
            TabItem ti = FindTabItem(fpc.Key);
            if (ti != null)
            {
                ti.Header = fpc.Name;
                FPPManager.Instance.UpdateFPContainer(fpc.Key, fpc.Name, fpc.ImgPath);
            }
        }
        /// <summary>
        /// Adds a tab for the new container and selects it, which also raises SelectionChanged,
        /// then shows its image.
        /// </summary>
        void wnd_OnAddFPContainer(object sender, EventArgs e)
        {
            if (sender == null) return;
            FPContainer fpc = sender as FPContainer;
            TabItem ti = new TabItem();
            ti.Header = fpc.Name;
            ti.Tag = fpc;
            tabFPContainer.Items.Add(ti);
            tabFPContainer.SelectedItem = ti;

            SetPlateImage(fpc.ImgPath);
        }
        /// <summary>
        /// A null name clears the image. OnLoad decodes the whole file during EndInit, so the image
        /// file isn't kept open afterwards.
        /// </summary>
        private void SetPlateImage(string filename)
        {
            if (filename == null) imgFloorPlan.Source = null;
            else
            {
                Uri res = new Uri(filename, UriKind.Absolute);
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.UriSource = res;
                bi.EndInit();

                imgFloorPlan.Source = bi;
            }
        }
        /// <summary>
        /// Returns the first tab whose container Key equals key, or null. Items that aren't
        /// TabItems are skipped.
        /// </summary>
        private TabItem FindTabItem(string key)
        {
            TabItem ret = null;
            foreach (object obj in tabFPContainer.Items)
            {
                TabItem item = obj as TabItem;
                if (item != null)
                {
                    FPContainer fpc = item.Tag as FPContainer;
                    if (fpc.Key.Equals(key))
                    {
                        ret = item; break;
                    }
                }
            }
            return ret;
	    #endregion --- toolbar handlers ---
        }
        /// <summary>
        /// With no tab selected, only the image is cleared. Otherwise the plate is reset and
        /// rebuilt from the container's stored panel info, skipping null entries.
        /// </summary>
        private void tabFPContainer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabItem item = tabFPContainer.SelectedItem as TabItem;
            if (item == null)
            {
                SetPlateImage(null);
            }
            else
            {
                FPContainer fpc = item.Tag as FPContainer;
                if (fpc == null) return;

                Init();
                SetPlateImage(fpc.ImgPath);
                foreach (KeyValuePair<string, FPPInfo> kv in fpc.FPPInfoList)
                {
                    if (kv.Value != null)
                    {
                        AddPanel2(kv.Value.ConverterID, kv.Value.ControllerID, kv.Value.Title, kv.Value.PanelKey, kv.Value.X, kv.Value.Y, kv.Value.Width, kv.Value.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Creates one tab per non-null container in the manager's list, in its enumeration order,
        /// and selects the first, which loads that plate.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (KeyValuePair<string, FPContainer> kv in FPPManager.Instance.FPContainerList)
            {
                if (kv.Value != null)
                {
                    TabItem item = new TabItem();
                    item.Header = kv.Value.Name;
                    item.Tag = kv.Value;
                    tabFPContainer.Items.Add(item);
                }
            }

            if (tabFPContainer.Items.Count > 0) tabFPContainer.SelectedIndex = 0;
        }
        #region --- keybaord control ---

        /// <summary>
        /// While editing is on, every key press is marked handled, not only the four arrows. Each
        /// arrow moves the selected panels by one unit.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (!IsMovablePanel) return;

            if (e.Key == Key.Left) MoveToLeftSelectedPanels();
            else if (e.Key == Key.Right) MoveToRightSelectedPanels();
            else if (e.Key == Key.Up) MoveToUpSelectedPanels();
            else if (e.Key == Key.Down) MoveToDownSelectedPanels();

            e.Handled = true;
        }
        /// <summary>
        /// Each nudge moves, clamps and saves every selected panel; UpdatePanelInfo also resets its
        /// drag base.
        /// </summary>
        void MoveToLeftSelectedPanels()
        {
            tabFPContainer.Focus();

            foreach (FloorPlanPanel panel in selectedPanels)
            {
                panel.X -= 1;
                if (panel.X < 0) panel.X = 0;

                Canvas.SetLeft(panel, panel.X);
                UpdatePanelInfo(panel);
            }
        }
        /// <summary>
        /// Clamps against the canvas's Width property, whereas dragging clamps against ActualWidth.
        /// </summary>
        void MoveToRightSelectedPanels()
        {
            tabFPContainer.Focus();

            foreach (FloorPlanPanel panel in selectedPanels)
            {
                panel.X += 1;
                if (panel.X + panel.Width > cnvFloorPlan.Width) panel.X = cnvFloorPlan.Width - panel.Width;

                Canvas.SetLeft(panel, panel.X);
                UpdatePanelInfo(panel);
            }
        }
        /// <summary>
        /// Moves up one unit, never above zero.
        /// </summary>
        void MoveToUpSelectedPanels()
        {
            tabFPContainer.Focus();

            foreach (FloorPlanPanel panel in selectedPanels)
            {
                panel.Y -= 1;
                if (panel.Y < 0) panel.Y = 0;

                Canvas.SetTop(panel, panel.Y);
                UpdatePanelInfo(panel);
            }
        }
        /// <summary>
        /// Clamps against the canvas's Height property, in the same way as the rightward nudge.
        /// </summary>
        void MoveToDownSelectedPanels()
        {
            tabFPContainer.Focus();

            foreach (FloorPlanPanel panel in selectedPanels)
            {
                panel.Y += 1;
                if (panel.Y + panel.Height > cnvFloorPlan.Height) panel.Y = cnvFloorPlan.Height - panel.Height;

                Canvas.SetTop(panel, panel.Y);
                UpdatePanelInfo(panel);
            }
        }
    #endregion
    }
}
