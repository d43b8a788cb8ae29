/*
 * Drives a WPF animal breeding room animation through bindable dependency properties. The fan
 * properties IsRunSF and IsRunEF, the three filter properties, and State each have a change
 * callback. That callback copies the new value into a model object taken from the control's XAML
 * resources, so anything bound to the model follows the control's properties. The model must be
 * loaded in the constructor before any property changes, because every callback writes through it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// AnimalBreedingRoom.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AnimalBreedingRoom : BaseAnimation
    {
        #region FanModel
        /// <summary>
        /// Registered with a default of false. WPF calls the callback only when the value actually
        /// changes, so setting false on a fresh control does not reach the model.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty =
            DependencyProperty.Register("IsRunSF", typeof(bool), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged));
        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast cannot fail here, because the property is registered on this type, so d is
            // always an AnimalBreedingRoom.
            var u = d as AnimalBreedingRoom;
            u.model.IsRunSF = (bool)e.NewValue;
        }

        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }

        public static readonly DependencyProperty IsRunEFProperty =
            DependencyProperty.Register("IsRunEF", typeof(bool), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(false, OnIsRunEFPropertyChanged));
        private static void OnIsRunEFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = d as AnimalBreedingRoom;
            u.model.IsRunEF = (bool)e.NewValue;
        }

        public bool IsRunEF
        {
            get { return (bool)GetValue(IsRunEFProperty); }
            set { SetValue(IsRunEFProperty, value); }
        }

        #endregion
        #region FilterModel
        /// <summary>
        /// The three filter properties follow the same pattern as the fan properties: each change
        /// is copied to the property of the same name on the model.
        /// </summary>
        public static readonly DependencyProperty IsPreFilterOnProperty =
            DependencyProperty.Register("IsPreFilterOn", typeof(bool), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(false, OnIsPreFilterOnPropertyChanged));
        private static void OnIsPreFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = d as AnimalBreedingRoom;
            u.model.IsPreFilterOn = (bool)e.NewValue;
        }

        public bool IsPreFilterOn
        {
            get { return (bool)GetValue(IsPreFilterOnProperty); }
            set { SetValue(IsPreFilterOnProperty, value); }
        }

        public static readonly DependencyProperty IsHEPAFilterOnProperty =
            DependencyProperty.Register("IsHEPAFilterOn", typeof(bool), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(false, OnIsHEPAFilterOnPropertyChanged));
        private static void OnIsHEPAFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = d as AnimalBreedingRoom;
            u.model.IsHEPAFilterOn = (bool)e.NewValue;
        }

        public bool IsHEPAFilterOn
        {
            get { return (bool)GetValue(IsHEPAFilterOnProperty); }
            set { SetValue(IsHEPAFilterOnProperty, value); }
        }

        public static readonly DependencyProperty IsCarbonFilterOnProperty =
            DependencyProperty.Register("IsCarbonFilterOn", typeof(bool), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(false, OnIsCarbonFilterOnPropertyChanged));
        private static void OnIsCarbonFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = d as AnimalBreedingRoom;
            u.model.IsCarbonFilterOn = (bool)e.NewValue;
        }

        public bool IsCarbonFilterOn
        {
            get { return (bool)GetValue(IsCarbonFilterOnProperty); }
            set { SetValue(IsCarbonFilterOnProperty, value); }
        }

        #endregion
	 /// <summary>
	 /// State defaults to an empty string. A null assigned from a binding passes through the cast
	 /// and is stored on the model as null.
	 /// </summary>
	 public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(string), typeof(AnimalBreedingRoom), new FrameworkPropertyMetadata(string.Empty, OnStatePropertyChanged));
        private static void OnStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var u = d as AnimalBreedingRoom;
            u.model.State = (string)e.NewValue;
        }

        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        #region 
        /// <summary>
        /// Holds the resource object that every change callback writes into. It is null until the
        /// constructor assigns it.
        /// </summary>
        AnimalBreedingRoomModel model;
        public AnimalBreedingRoom()
        {
            this.InitializeComponent();
            // The lookup must come after InitializeComponent, because the "model" resource is
            // created when the XAML loads. If the resource is missing or has another type, the
            // as-cast leaves model null.
            model = this.Resources["model"] as AnimalBreedingRoomModel;
        }
        #endregion 
    }
}
