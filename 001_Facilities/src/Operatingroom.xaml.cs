/*
 * Presents a room tile whose text and status values are forwarded into a model from the control's
 * resources, and whose storyboard is started and stopped from a bindable flag. Each dependency
 * property has a wrapper and a static callback that copies the new value to the model; AniOn also
 * calls Run or Stop. The bRun flag remembers whether the storyboard is running, so repeated starts
 * or stops have no effect. Two click handlers raise public events, letting the host react to a
 * click on the running control or on the room itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Facilities
{
    /// <summary>
    /// OperatingRoom.xaml 的交互逻辑
    /// </summary>
    public partial class OperatingRoom : BaseAnimation
    {
        /// <summary>
        /// Registered without a default value, so the string properties start as null and the bool
        /// properties as false; the callbacks fire only when a value first differs from these.
        /// </summary>
        public static readonly DependencyProperty IsNameProperty = DependencyProperty.Register("IsName", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsNamePropertyChanged));
        public static readonly DependencyProperty IsRuningProperty = DependencyProperty.Register("IsRuning", typeof(Boolean), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsRuningPropertyChanged));

        
        public static readonly DependencyProperty IsBFUStateProperty = DependencyProperty.Register("IsBFUState", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsBFUStatePropertyChanged));
        public static readonly DependencyProperty IsHXStateProperty = DependencyProperty.Register("IsHXState", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsHXStatePropertyChanged));

        public static readonly DependencyProperty IsTempProperty = DependencyProperty.Register("IsTemp", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsTempPropertyChanged));
        public static readonly DependencyProperty IsHumiProperty = DependencyProperty.Register("IsHumi", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsHumiPropertyChanged));
        public static readonly DependencyProperty IsDPProperty = DependencyProperty.Register("IsDP", typeof(String), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsDPPropertyChanged));
        
         
        /// <summary>
        /// IsAlarm is only copied to the model; starting or stopping the animation is left to
        /// AniOn.
        /// </summary>
        public static readonly DependencyProperty IsAlarmProperty = DependencyProperty.Register("IsAlarm", typeof(Boolean), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnIsAlarmPropertyChanged));
        /// <summary>
        /// The only property whose callback does more than forward its value: it also starts or
        /// stops the storyboard.
        /// </summary>
        public static readonly DependencyProperty AniOnProperty = DependencyProperty.Register("AniOn", typeof(Boolean), typeof(OperatingRoom), new FrameworkPropertyMetadata(OnAniOnPropertyChanged));

        

        /// <summary>
        /// Public delegate fields rather than event declarations, so any holder can assign or
        /// replace the whole handler list, not just add to it.
        /// </summary>
        public EventHandler OnOffRunning;
        public EventHandler OnSelectOperatingRoom;

        /// <summary>
        /// Tracks whether this control has started sb; only Run and Stop change it, and the private
        /// setter keeps outside code from altering it.
        /// </summary>
        public Boolean bRun { get; private set; }
        private OperatingRoomModel model;
        /// <summary>
        /// Taken from the resources under "OperatingRoomAnimation"; it is only started and stopped
        /// with this control as the target, never modified.
        /// </summary>
        private Storyboard sb;

        public OperatingRoom()
        {
            InitializeComponent();
            model = Resources["model"] as OperatingRoomModel;
            // Both resource lookups depend on InitializeComponent having built the resource
            // dictionary; a direct cast is used here, so a missing or wrongly typed entry throws,
            // whereas the model lookup returns null.
            sb = (Storyboard)Resources["OperatingRoomAnimation"];
        }
        public String IsName
        {
            get { return (String)GetValue(IsNameProperty); }
            set { SetValue(IsNameProperty, value); }
        }
        private static void OnIsNamePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.Name = value;
        }
        public Boolean IsRuning
        {
            get { return (Boolean)GetValue(IsRuningProperty); }
            set { SetValue(IsRuningProperty, value); }
        }
        /// <summary>
        /// The Runing flag only updates the model; it neither starts nor stops the storyboard,
        /// which stays controlled by AniOn.
        /// </summary>
        private static void OnIsRuningPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (Boolean)e.NewValue;
            view.model.Runing = value;
        }


        ///<summary>
        ///新风机状态
        ///</summary>
        public String IsBFUState
        {
            get { return (String)GetValue(IsBFUStateProperty); }
            set { SetValue(IsBFUStateProperty, value); }
        }
        private static void OnIsBFUStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.BFUState = value;
        }
        /// <summary>
        /// 回排风机状态
        /// </summary>
        public String IsHXState
        {
            get { return (String)GetValue(IsHXStateProperty); }
            set { SetValue(IsHXStateProperty, value); }
        }
        private static void OnIsHXStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.HXState = value;
        }
        public String IsTemp
        {
            get { return (String)GetValue(IsTempProperty); }
            set { SetValue(IsTempProperty, value); }
        }
        private static void OnIsTempPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.Temp = value;
        }
        public String IsHumi
        {
            get { return (String)GetValue(IsHumiProperty); }
            set { SetValue(IsHumiProperty, value); }
        }
        private static void OnIsHumiPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.Humi = value;
        }
        public String IsDP
        {
            get { return (String)GetValue(IsDPProperty); }
            set { SetValue(IsDPProperty, value); }
        }
        private static void OnIsDPPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (String)e.NewValue;
            view.model.DP = value;
        }
        public Boolean IsAlarm
        {
            get { return (Boolean)GetValue(IsAlarmProperty); }
            set { SetValue(IsAlarmProperty, value); }
        }
        private static void OnIsAlarmPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (Boolean)e.NewValue;
            view.model.Alarm = value;
        }

        public Boolean AniOn
        {
            get { return (Boolean)GetValue(AniOnProperty); }
            set { SetValue(AniOnProperty, value); }
        }
        private static void OnAniOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as OperatingRoom;
            var value = (Boolean)e.NewValue;
            // The model is updated before the storyboard changes, so anything driven by AniRun
            // already sees the new state when the animation starts or stops.
            view.model.AniRun = value;

            if (value)
                view.Run();
            else view.Stop();
        }
        /// <summary>
        /// Guarded by bRun, so setting AniOn true twice does not restart the storyboard from the
        /// beginning.
        /// </summary>
        void Run()
        {
            if (!bRun)
            {
                // The second argument makes the storyboard controllable, which Stop(this) needs;
                // without it, the later Stop call would have no effect on the running animation.
                sb.Begin(this, true);
                bRun = true;
            }
        }
        void Stop()
        {
            if (bRun)
            {
                // Stopping with the same target object as Begin halts this instance's animation
                // and removes its animated values, and clearing bRun allows a later Run to start
                // it again.
                sb.Stop(this);
                bRun = false;
            }
        }

        /// <summary>
        /// Forwards the clicked element as sender and passes null instead of event data, so
        /// subscribers must not rely on the EventArgs argument.
        /// </summary>
        private void Runing_Click(object sender, RoutedEventArgs e)
        {
            if (OnOffRunning != null)
            {
                OnOffRunning(sender, null);
            }
        }

        /// <summary>
        /// Raised on a mouse button event, again with null arguments, so the host learns which
        /// element was clicked only from sender.
        /// </summary>
        private void OperatingRoom_Click(object sender, MouseButtonEventArgs e)
        {
            if (OnSelectOperatingRoom != null)
            {
                OnSelectOperatingRoom(sender, null);
            }
        }
    }
}
