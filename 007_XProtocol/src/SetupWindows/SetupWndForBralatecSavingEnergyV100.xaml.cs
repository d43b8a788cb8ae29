/*
 * Turns mouse-button releases on this window's cells into one event, OnCurStepClick, that tells a
 * listener which step (A to G) and which item (the two fans, water valve, coil, humidify and five
 * dampers) was clicked, together with the text shown in that cell. Each of the 70 handlers
 * hard-codes its step and item pair and passes the clicked element to GetCurValue, which reads the
 * cell's value text. Construction loads the XAML, takes the model from the window's own resources,
 * then merges a statically shared global resource dictionary and a language dictionary, in that
 * order. Getmodel hands out that model, and Res2Str looks up localized strings through the
 * language singleton.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using XProtocol.SetupWindows.Models;
using XControls;
using System.Windows.Controls.Primitives;

namespace XProtocol.SetupWindows
{
    /// <summary>
    /// SetupWndForBralatecSavingEnergyV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SetupWndForBralatecSavingEnergyV100 : Window
    {
        #region variable

        /// <summary>
        /// Read from the window's resources under the key "model" after InitializeComponent. It
        /// stays null if that entry is missing or has another type, and Getmodel then returns null.
        /// Nothing in this class assigns it again after construction.
        /// </summary>
        private SetupWndForBralatecSavingEnergyV100Model model = null;

        #region event

        /// <summary>
        /// Listeners get the clicked element as sender, the step and item hard-coded in whichever
        /// handler fired, and the cell's displayed value text. That text is "" when the cell does
        /// not have the layout GetCurValue expects.
        /// </summary>
        public delegate void SetupWndForBralatecSavingEnergyEventHandler(object sender, eStep step, eData data, string curvalue);
        /// <summary>
        /// Starts with no subscribers. Every handler checks for null before raising, so clicks do
        /// nothing until a listener subscribes. Raising is a direct delegate call, so listeners run
        /// synchronously inside the mouse handler.
        /// </summary>
        public event SetupWndForBralatecSavingEnergyEventHandler OnCurStepClick = null;

        #endregion event

        /// <summary>
        /// Names the item row a click belongs to. Each member's integer comes from its declaration
        /// order, EAFan as 0 through Damper5 as 9, so inserting or reordering members shifts the
        /// numbers any listener may rely on.
        /// </summary>
        public enum eData
        {
            EAFan,
            SAFan,
            WaterValve,
            Coil,
            Humidify,
            Damper1,
            Damper2,
            Damper3,
            Damper4,
            Damper5
        }

        /// <summary>
        /// The seven step columns, A as 0 through G as 6. Every item has exactly one handler per
        /// step, which gives ten items times seven steps, or 70 handlers.
        /// </summary>
        public enum eStep
        { 
            A,
            B,
            C,
            D,
            E,
            F,
            G
        }

        #endregion

        #region Constructor, Destructor

        public SetupWndForBralatecSavingEnergyV100()
        {
            // Must run first because it builds the resources declared in XAML. Looking up "model"
            // before this call would find nothing, and the field would stay null.
            InitializeComponent();
            model = this.Resources["model"] as SetupWndForBralatecSavingEnergyV100Model;


            // The dictionary is static, so it is created from the pack URI only on the first
            // construction. Later windows reuse that same instance instead of building a new one.
            // Setting Source is what loads the referenced XAML into it.
            if (resource == null)
            {
                resource = new ResourceDictionary();
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", System.UriKind.RelativeOrAbsolute);
            }
            // Added before the language dictionary. WPF searches merged dictionaries from the last
            // added back to the first, so for a key defined in both, the language entry wins.
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();
        }

        #endregion Constructor, Destructor

        #region method
        public void SetLanguage()
        {
            // Each call appends whatever dictionary GetLanguageDictionary returns and removes none
            // that were merged earlier. Calling it again makes the newest one win lookups because
            // it is last, while the older entries remain in the collection.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
        public String Res2Str(string key)
        {
            // The key is trimmed first, so " Title " and "Title" resolve to the same entry. A null
            // key throws NullReferenceException at Trim, before the language lookup is reached.
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }
        #endregion method

        #region global resource, static field
        /// <summary>
        /// Shared by every instance of this window. It is null until the first constructor call
        /// fills it and is never reset afterwards.
        /// </summary>
        private static ResourceDictionary resource = null;
        #endregion

        /// <summary>
        /// Returns the same object this window holds, not a new one, so a caller changing its
        /// members changes the window's model. It returns null if the resource lookup in the
        /// constructor failed.
        /// </summary>
        public SetupWndForBralatecSavingEnergyV100Model Getmodel()
        { 
            return model;
        }

        #region event handler
        /// <summary>
        /// Every handler in this region follows one pattern: a fixed step and item pair plus the
        /// value read from the clicked cell. Here a release on cell A of the EA row raises (A,
        /// EAFan, text). The letter prefix of a handler's name must match its eStep argument, and
        /// the middle part must match its eData member. A copied handler with an unchanged argument
        /// would report the wrong cell.
        /// </summary>
        private void A_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The null check avoids a NullReferenceException when no one has subscribed.
            // GetCurValue runs only when a listener exists, because the argument is evaluated only
            // inside the call.
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.EAFan, GetCurValue(sender));

        }

        private void B_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.EAFan, GetCurValue(sender));
        }

        private void C_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.EAFan, GetCurValue(sender));
        }

        private void D_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.EAFan, GetCurValue(sender));
        }

        private void E_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.EAFan, GetCurValue(sender));
        }

        private void F_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.EAFan, GetCurValue(sender));
        }

        private void G_EA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.EAFan, GetCurValue(sender));
        }


        /// <summary>
        /// The SA handlers report eData.SAFan for steps A through G, in the same pattern as the EA
        /// row.
        /// </summary>
        private void A_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.SAFan, GetCurValue(sender));

        }

        private void B_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.SAFan, GetCurValue(sender));
        }

        private void C_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.SAFan, GetCurValue(sender));
        }

        private void D_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.SAFan, GetCurValue(sender));
        }

        private void E_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.SAFan, GetCurValue(sender));
        }

        private void F_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.SAFan, GetCurValue(sender));
        }

        private void G_SA_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.SAFan, GetCurValue(sender));
        }


        /// <summary>
        /// Handlers named Water report eData.WaterValve; the enum has no member called Water.
        /// </summary>
        private void A_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.WaterValve, GetCurValue(sender));

        }

        private void B_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.WaterValve, GetCurValue(sender));
        }

        private void C_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.WaterValve, GetCurValue(sender));
        }

        private void D_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.WaterValve, GetCurValue(sender));
        }

        private void E_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.WaterValve, GetCurValue(sender));
        }

        private void F_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.WaterValve, GetCurValue(sender));
        }

        private void G_Water_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.WaterValve, GetCurValue(sender));
        }

        /// <summary>
        /// The Coil row reports eData.Coil for each of the seven steps.
        /// </summary>
        private void A_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Coil, GetCurValue(sender));

        }

        private void B_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Coil, GetCurValue(sender));
        }

        private void C_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Coil, GetCurValue(sender));
        }

        private void D_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Coil, GetCurValue(sender));
        }

        private void E_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Coil, GetCurValue(sender));
        }

        private void F_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Coil, GetCurValue(sender));
        }

        private void G_Coil_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Coil, GetCurValue(sender));
        }


        /// <summary>
        /// Handlers named Humi map to eData.Humidify, so the short name in the handler differs from
        /// the enum member.
        /// </summary>
        private void A_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Humidify, GetCurValue(sender));

        }

        private void B_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Humidify, GetCurValue(sender));
        }

        private void C_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Humidify, GetCurValue(sender));
        }

        private void D_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Humidify, GetCurValue(sender));
        }

        private void E_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Humidify, GetCurValue(sender));
        }

        private void F_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Humidify, GetCurValue(sender));
        }

        private void G_Humi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Humidify, GetCurValue(sender));
        }


        /// <summary>
        /// The five damper rows follow. In each handler, the number in the name matches its DamperN
        /// member; this one starts Damper1 at step A.
        /// </summary>
        private void A_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Damper1, GetCurValue(sender));

        }

        private void B_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Damper1, GetCurValue(sender));
        }

        private void C_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Damper1, GetCurValue(sender));
        }

        private void D_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Damper1, GetCurValue(sender));
        }

        private void E_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Damper1, GetCurValue(sender));
        }

        private void F_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Damper1, GetCurValue(sender));
        }

        private void G_Damper1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Damper1, GetCurValue(sender));
        }


        private void A_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Damper2, GetCurValue(sender));

        }

        private void B_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Damper2, GetCurValue(sender));
        }

        private void C_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Damper2, GetCurValue(sender));
        }

        private void D_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Damper2, GetCurValue(sender));
        }

        private void E_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Damper2, GetCurValue(sender));
        }

        private void F_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Damper2, GetCurValue(sender));
        }

        private void G_Damper2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Damper2, GetCurValue(sender));
        }


        private void A_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Damper3, GetCurValue(sender));

        }

        private void B_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Damper3, GetCurValue(sender));
        }

        private void C_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Damper3, GetCurValue(sender));
        }

        private void D_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Damper3, GetCurValue(sender));
        }

        private void E_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Damper3, GetCurValue(sender));
        }

        private void F_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Damper3, GetCurValue(sender));
        }

        private void G_Damper3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Damper3, GetCurValue(sender));
        }


        private void A_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Damper4, GetCurValue(sender));

        }

        private void B_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Damper4, GetCurValue(sender));
        }

        private void C_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Damper4, GetCurValue(sender));
        }

        private void D_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Damper4, GetCurValue(sender));
        }

        private void E_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Damper4, GetCurValue(sender));
        }

        private void F_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Damper4, GetCurValue(sender));
        }

        private void G_Damper4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Damper4, GetCurValue(sender));
        }


        private void A_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.A, eData.Damper5, GetCurValue(sender));

        }

        private void B_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.B, eData.Damper5, GetCurValue(sender));
        }

        private void C_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.C, eData.Damper5, GetCurValue(sender));
        }

        private void D_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.D, eData.Damper5, GetCurValue(sender));
        }

        private void E_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.E, eData.Damper5, GetCurValue(sender));
        }

        private void F_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.F, eData.Damper5, GetCurValue(sender));
        }

        /// <summary>
        /// G of Damper5 is the final step of the final item, the last of the 70 step and item
        /// pairs.
        /// </summary>
        private void G_Damper5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OnCurStepClick != null)
                OnCurStepClick(sender, eStep.G, eData.Damper5, GetCurValue(sender));
        }
        #endregion

        /// <summary>
        /// Reads the text shown in a clicked cell. Each cell must be a Border whose child is a
        /// StackPanel holding at least two TextBlocks. If any level of that shape differs, the
        /// result is an empty string rather than an exception, so listeners get "" for a cell that
        /// does not match. The second TextBlock's text, the set value, is returned; the first holds
        /// the item's name.
        /// </summary>
        private string GetCurValue(object sender)
        {
            // For a routed event, sender is the element the handler is attached to. The Border
            // must therefore be that element itself, not a control nested inside it.
            Border b = sender as Border;
            if (b == null)
                return "";

            StackPanel sp = b.Child as StackPanel;
            if (sp == null)
                return "";

            // Guards the indexing below, because Children[1] would throw
            // ArgumentOutOfRangeException with fewer than two children. For example, a panel
            // holding a single TextBlock returns "".
            if (sp.Children.Count < 2)
                return "";

            // Both children are cast with as, so a child of another type becomes null instead of
            // throwing InvalidCastException.
            TextBlock name = sp.Children[0] as TextBlock;
            TextBlock setvalue = sp.Children[1] as TextBlock;

            // Only the second block's text is returned, but a first child that is not a TextBlock
            // still yields "", so both positions must hold TextBlocks.
            if (name == null || setvalue == null)
                return "";

            // For a panel whose TextBlocks read "Fan" and "50", the result is "50". The text is
            // passed on exactly as displayed, without trimming or parsing, so listeners must
            // convert it themselves.
            return setvalue.Text;
        }

    }
}
