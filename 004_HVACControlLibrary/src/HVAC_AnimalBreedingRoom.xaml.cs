/*
 * Forwards five boolean flags and one State string from dependency properties onto same-named
 * properties of an HVAC_AnimalBreedingRoomModel taken from the control's XAML resources. Each
 * static change callback casts the sender back to this control and copies e.NewValue onto that
 * instance's model, so after each change the model holds the new value. Nothing in this code reads
 * the model back or combines flags, and each property feeds exactly one model property.
 */
using HVACControlLibrary.ViewModels;
using System.Windows;


namespace HVACControlLibrary
{
    public partial class HVAC_AnimalBreedingRoom : HVACControl
    {
        /// <summary>
        /// The flags default to false, so the model sees no write until one is set to true.
        /// </summary>
        public static readonly DependencyProperty IsRunSFProperty = DependencyProperty.Register(
      "IsRunSF",
      typeof(bool),
      typeof(HVAC_AnimalBreedingRoom),
     new FrameworkPropertyMetadata(false, OnIsRunSFPropertyChanged)
      );
        public static readonly DependencyProperty IsRunEFProperty = DependencyProperty.Register(
            "IsRunEF",
            typeof(bool),
            typeof(HVAC_AnimalBreedingRoom),
              new FrameworkPropertyMetadata(false, OnIsRunEFPropertyChanged)
            );

        public static readonly DependencyProperty IsPreFilterOnProperty = DependencyProperty.Register(
            "IsPreFilterOn",
            typeof(bool),
            typeof(HVAC_AnimalBreedingRoom),
            new FrameworkPropertyMetadata(false, OnIsPreFilterOnPropertyChanged)
            );

        public static readonly DependencyProperty IsHEPAFilterOnProperty = DependencyProperty.Register(
            "IsHEPAFilterOn",
            typeof(bool),
            typeof(HVAC_AnimalBreedingRoom),
            new FrameworkPropertyMetadata(false, OnIsHEPAFilterOnPropertyChanged)
            );

        public static readonly DependencyProperty IsCarbonFilterOnProperty = DependencyProperty.Register(
            "IsCarbonFilterOn",
            typeof(bool),
            typeof(HVAC_AnimalBreedingRoom),
            new FrameworkPropertyMetadata(false, OnIsCarbonFilterOnPropertyChanged)
            );
        /// <summary>
        /// Defaults to an empty string rather than null. The callback fires only when a new string
        /// differs from the current one, so assigning an empty string first has no effect on the
        /// model.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            "State",
            typeof(string),
            typeof(HVAC_AnimalBreedingRoom),
            new FrameworkPropertyMetadata(string.Empty, OnStatePropertyChanged)
            );

        /// <summary>
        /// Looked up once in the constructor and shared by all six callbacks on this instance.
        /// </summary>
        private HVAC_AnimalBreedingRoomModel model;

        public bool IsRunSF
        {
            get { return (bool)GetValue(IsRunSFProperty); }
            set { SetValue(IsRunSFProperty, value); }
        }
        public bool IsRunEF
        {
            get { return (bool)GetValue(IsRunEFProperty); }
            set { SetValue(IsRunEFProperty, value); }
        }
        public bool IsPreFilterOn
        {
            get { return (bool)GetValue(IsPreFilterOnProperty); }
            set { SetValue(IsPreFilterOnProperty, value); }
        }
        public bool IsHEPAFilterOn
        {
            get { return (bool)GetValue(IsHEPAFilterOnProperty); }
            set { SetValue(IsHEPAFilterOnProperty, value); }
        }
        public bool IsCarbonFilterOn
        {
            get { return (bool)GetValue(IsCarbonFilterOnProperty); }
            set { SetValue(IsCarbonFilterOnProperty, value); }
        }
        public string State
        {
            get { return (string)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        private static void OnIsRunSFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.IsRunSF = (bool)e.NewValue;
        }

        private static void OnIsRunEFPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.IsRunEF = (bool)e.NewValue;
        }

        private static void OnIsPreFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.IsPreFilterOn = (bool)e.NewValue;
        }

        private static void OnIsHEPAFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.IsHEPAFilterOn = (bool)e.NewValue;
        }

        private static void OnIsCarbonFilterOnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.IsCarbonFilterOn = (bool)e.NewValue;
        }

        /// <summary>
        /// The cast passes null through unchanged if State is set to null, so the model may receive
        /// null even though the default is empty.
        /// </summary>
        private static void OnStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as HVAC_AnimalBreedingRoom;
            me.model.State = (string)e.NewValue;

        }

        /// <summary>
        /// The resource lookup has to follow InitializeComponent, which builds the dictionary
        /// holding "model". A missing or wrongly typed entry leaves model null, and the next flag
        /// change throws.
        /// </summary>
        public HVAC_AnimalBreedingRoom()
        {
            InitializeComponent();
            model = this.Resources["model"] as HVAC_AnimalBreedingRoomModel;
        }
    }
}
