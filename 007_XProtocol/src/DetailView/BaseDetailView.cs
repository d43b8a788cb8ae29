/*
 * Base WPF user control for detail views that show one controller's live data and let authorised
 * users change its settings. Derived views receive raw packets through UpdateUI, reset their
 * widgets in InitializeUI, and call the protected helpers here, which send each widget change to
 * the dispatcher of the element that owns it. Most write helpers follow one path: refuse a NORMAL
 * user, often refuse while the controller runs, confirm with a message box, build a new register
 * word from a passed value or the cached recent_data, and hand it to the XProtocolManager
 * singleton. The controller field and OwnerAuthority are read on every write.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Facilities;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using System.Windows.Input;
using MVVMBase.Command;

namespace XProtocol.DetailView
{
    public abstract class BaseDetailView : UserControl
    {
        /// <summary>
        /// Static and shared by every instance. The first view to be constructed builds it from its
        /// pack URI, and every later view merges that same instance into its own resources. The
        /// global dictionary is therefore set up once per process, not once per view.
        /// </summary>
        private static ResourceDictionary resource = null;

        private string controllerName;
        public string ControllerName
        {
            get { return controllerName; }
            set { controllerName = value; }
        }

        /// <summary>
        /// Each helper that can show the cant_set_value_unauth_user message compares against this
        /// value. Only UserAuthority.NORMAL is refused; any other value goes on to the running and
        /// null checks that the helper has.
        /// </summary>
        private UserAuthority ownerAuthority;
        public UserAuthority OwnerAuthority
        {
            get { return ownerAuthority; }
            set { ownerAuthority = value; }
        }
        /// <summary>
        /// Target of every write and, for the bit toggles, the source of the cached recent_data
        /// word. It is set by the protected constructor or by a derived view. Several helpers
        /// return silently or show control_invalid_controller when it is null.
        /// </summary>
        protected Controller controller = null;

        #region Delegates
        /// <summary>
        /// Typed delegates for Dispatcher.BeginInvoke. The argument list passed after each delegate
        /// must match its parameters in count and order; otherwise the posted call fails when the
        /// dispatcher runs it, not at the BeginInvoke call.
        /// </summary>
        delegate void PrintValueDelegate(TextBlock source, string value);
        delegate void ShowControlDelegate(FrameworkElement element, bool bShow);
        delegate void RunAnimationDelegate(BaseAnimation ani, bool bRun);
        delegate void SetGaugeDelegate(BaseGauge gauge, string item, double value);
        delegate void SetImagePowerButtonDelegate(System.Windows.Controls.Image btnImage, bool bOn);
        delegate void SetImageDefrostButtonDelegate(System.Windows.Controls.Image btnImage, bool bOn);
        delegate void SetGridRowDelegate(UIElement element, int val);
        delegate void SetRowDefinitionHeightDelegate(RowDefinition rd, double height, GridUnitType type);
        delegate void SetLEDDelegate(System.Windows.Controls.Image source, bool bOn);
        delegate void UpdateAnimationDelegate(BaseAnimation ani, string prop, bool bRun);
        delegate void UpdateAnimationDelegate2(BaseAnimation ani, string prop, string value);
        #endregion

        /// <summary>
        /// For views built for a known controller: the shared resources are merged as in the
        /// parameterless constructor, then the controller is kept.
        /// </summary>
        protected BaseDetailView(Common.Controller ctrl) : this()
        {
            // this() has already run at this point, so both dictionaries are merged before the
            // controller is assigned.
            controller = ctrl;
        }

        /// <summary>
        /// Merges the shared global dictionary first and the language dictionary second. A WPF
        /// lookup searches later merged dictionaries first, so a key defined in both resolves to
        /// the language entry.
        /// </summary>
        public BaseDetailView()
        {
            // Only the first construction finds the field null and builds the dictionary; every
            // later view skips this block and reuses the cached instance.
            if (resource == null)
            {
                resource = new System.Windows.ResourceDictionary();
                // RelativeOrAbsolute accepts this absolute pack URI, which names a XAML file
                // inside the XControls assembly; setting Source is what loads its content.
                resource.Source = new Uri("pack://application:,,,/XControls;component/GlobalResourceDictionary.xaml", UriKind.RelativeOrAbsolute);
            }
            this.Resources.MergedDictionaries.Add(resource);
            SetLanguage();
        }

        /// <summary>
        /// Called with each raw packet for this view. Derived views decode it and push values
        /// through the helpers below, which work from any thread because each one checks or posts
        /// to the owning dispatcher.
        /// </summary>
        public abstract void UpdateUI(byte[] packet);

        /// <summary>
        /// Derived views put every widget back into its blank state here, before real data arrives.
        /// </summary>
        public abstract void InitializeUI();

        /// <summary>
        /// Each call appends one more language dictionary and removes none. Calling it again after
        /// a language switch therefore makes the newest dictionary win lookups, while the earlier
        /// ones stay merged.
        /// </summary>
        public void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        /// <summary>
        /// Trims surrounding whitespace from the key before the lookup, so " notify " and "notify"
        /// find the same entry. A null key throws NullReferenceException at Trim, before XLang is
        /// reached.
        /// </summary>
        public string Res2Str(string key)
        {
            return XLang.Instance.Res2Str(key.Trim());
        }

        /// <summary>
        /// Always posts through BeginInvoke, even when the caller is already on the animation's
        /// thread. The change runs after the current handler returns, not before this method
        /// returns.
        /// </summary>
        protected void UpdateAnimation(BaseAnimation ani, string prop, bool bRun)
        {
            ani.Dispatcher.BeginInvoke(new UpdateAnimationDelegate(UpdateAnimationCall), ani, prop, bRun);
        }

        /// <summary>
        /// Dispatcher-side half of the bool overload: it hands the property name and flag to
        /// ControlByString on the animation's own thread.
        /// </summary>
        private void UpdateAnimationCall(BaseAnimation ani, string prop, bool bRun)
        {
            ani.ControlByString(prop, bRun);
        }

        /// <summary>
        /// Same always-queued path as the bool overload. Which private UpdateAnimationCall runs is
        /// fixed by the delegate type created here, which binds the string overload that calls
        /// SetValueByString.
        /// </summary>
        protected void UpdateAnimation(BaseAnimation ani, string prop, string value)
        {
            ani.Dispatcher.BeginInvoke(new UpdateAnimationDelegate2(UpdateAnimationCall), ani, prop, value);
        }

        private void UpdateAnimationCall(BaseAnimation ani, string prop, string value)
        {
            ani.SetValueByString(prop, value);
        }

        /// <summary>
        /// Runs inline when the caller is on the element's thread and posts otherwise, so a
        /// UI-thread caller sees the change before this method returns.
        /// </summary>
        protected void ShowControl(FrameworkElement element, bool bShow)
        {
            if (!element.CheckAccess())
                element.Dispatcher.BeginInvoke(new ShowControlDelegate(ShowControlCall), element, bShow);
            else
                ShowControlCall(element, bShow);
        }

        /// <summary>
        /// A false flag sets Collapsed rather than Hidden, so the element gives up its layout space
        /// and the panel around it closes the gap.
        /// </summary>
        private void ShowControlCall(FrameworkElement element, bool bShow)
        {
            if (bShow)
                element.Visibility = Visibility.Visible;
            else
                element.Visibility = Visibility.Collapsed;
        }

        private void PrintValueCall(TextBlock source, string value)
        {
            source.Text = value;
        }
        /// <summary>
        /// Same inline-or-post choice as ShowControl. Posted updates to one TextBlock run in the
        /// order they were queued at the same priority, so the last value sent is the one left
        /// showing.
        /// </summary>
        protected void UpdateTextBlock(TextBlock source, string value)
        {
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new PrintValueDelegate(PrintValueCall), source, value);
            else
                PrintValueCall(source, value);
        }

        /// <summary>Clears the text: the reset form a view's InitializeUI uses.</summary>
        protected void UpdateTextBlock(TextBlock source)
        {
            UpdateTextBlock(source, "");
        }

        /// <summary>Shows the power button off: the reset form a view's InitializeUI uses.</summary>
        protected void SetImagePowerButton(System.Windows.Controls.Image btnImage)
        {
            // Data 0 with mask 1 gives (0 & 1) > 0 = false, so the reset always queues the off
            // image.
            SetImagePowerButton(btnImage, 0, 1);
        }

        /// <summary>Shows the defrost button off: the reset form a view's InitializeUI uses.</summary>
        protected void SetImageDefrostButton(System.Windows.Controls.Image btnImage)
        {
            // Same 0 and 1 pair as the power reset: the test is false and DefrostingOFFImage is
            // queued.
            SetImageDefrostButton(btnImage, 0, 1);
        }

        /// <summary>
        /// Any overlap between data and mask counts as on: data 0x06 with mask 0x04 gives 0x04 &gt;
        /// 0, true, while mask 0x01 gives 0, false. Unlike the LED helpers, the image change is
        /// always posted and never applied inline.
        /// </summary>
        protected void SetImagePowerButton(System.Windows.Controls.Image btnImage, byte data, byte mask)
        {
            bool bOn = (data & mask) > 0;
            btnImage.Dispatcher.BeginInvoke(new SetImagePowerButtonDelegate(SetImagePowerButtonCallThread), btnImage, bOn);
        }

        /// <summary>
        /// Runs on the image's dispatcher thread, where its Source may be set; on picks
        /// PowerONImage and off picks PowerOFFImage from StaticResources.
        /// </summary>
        private void SetImagePowerButtonCallThread(System.Windows.Controls.Image btnImage, bool bOn)
        {
            if (bOn)
                btnImage.Source = StaticResources.PowerONImage;
            else
                btnImage.Source = StaticResources.PowerOFFImage;
        }

        /// <summary>
        /// Same any-bit-set test and always-posted path as SetImagePowerButton, choosing between
        /// the two defrost images instead.
        /// </summary>
        protected void SetImageDefrostButton(System.Windows.Controls.Image btnImage, byte data, byte mask)
        {
            bool bOn = (data & mask) > 0;
            btnImage.Dispatcher.BeginInvoke(new SetImageDefrostButtonDelegate(SetImageDefrostButtonCallThread), btnImage, bOn);
        }

        private void SetImageDefrostButtonCallThread(System.Windows.Controls.Image btnImage, bool bOn)
        {
            if (bOn)
                btnImage.Source = StaticResources.DefrostingONImage;
            else
                btnImage.Source = StaticResources.DefrostingOFFImage;

        }

        /// <summary>
        /// When called off-thread it posts itself as the delegate target. The second call then runs
        /// on the element's thread, where CheckAccess succeeds and Grid.SetRow sets the attached
        /// row.
        /// </summary>
        protected void SetGridRow(UIElement element, int val)
        {
            if(!element.CheckAccess())
                element.Dispatcher.BeginInvoke(new SetGridRowDelegate(SetGridRow), element, val);
            else
                Grid.SetRow(element, val);
        }

        /// <summary>
        /// Same self-posting pattern as SetGridRow. The GridLength is built on the owning thread
        /// from the height and unit passed; height 2 with GridUnitType.Star gives a 2* row.
        /// </summary>
        protected void SetRowDefinitionHeight(RowDefinition rd, double height, GridUnitType type)
        {
            if (!rd.CheckAccess())
            {
                rd.Dispatcher.BeginInvoke(new SetRowDefinitionHeightDelegate(SetRowDefinitionHeight), rd, height, type);
            }
            else
                rd.Height = new GridLength(height, type);
        }

        /// <summary>
        /// Green when any masked bit is set, gray otherwise: data 0x12 with mask 0x02 gives 0x02
        /// &gt; 0 and lights green, while mask 0x01 gives 0 and leaves it gray.
        /// </summary>
        protected void SetLEDForSystem(byte data, byte maskValue, System.Windows.Controls.Image source)
        {
            bool bOn = (data & maskValue) > 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Shared green/gray painter. Every SetLEDForRemoteStop and SetLEDForHaronStop variant also
        /// posts to this method, so they differ only in how bOn is computed.
        /// </summary>
        private void SetLEDForSystemCallThread(System.Windows.Controls.Image source, bool bOn)
        {
            if (bOn)
                source.Source = StaticResources.GreenLED;
            else
                source.Source = StaticResources.GrayLED;
        }

        /// <summary>
        /// Red/gray counterpart of SetLEDForSystem with the same any-bit-set test: data 0x80 with
        /// mask 0x80 lights red.
        /// </summary>
        protected void SetLEDForWarning(byte data, byte maskValue, System.Windows.Controls.Image source)
        {
            bool bOn = (data & maskValue) > 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForWarningCallThread), source, bOn);
            else
                SetLEDForWarningCallThread(source, bOn);
        }

        /// <summary>
        /// Shared red/gray painter. It is used by SetLEDForWarning and by SetLEDDoorOpen.
        /// </summary>
        private void SetLEDForWarningCallThread(System.Windows.Controls.Image source, bool bOn)
        {
            if (bOn)
                source.Source = StaticResources.RedLED;
            else
                source.Source = StaticResources.GrayLED;
        }

        /// <summary>
        /// Tests the whole byte with no mask: any nonzero value lights red, so 0x80 and 0x01 both
        /// light it and only 0x00 leaves it gray.
        /// </summary>
        protected void SetLEDDoorOpen(byte data, System.Windows.Controls.Image source)
        {
            bool bOn = data > 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForWarningCallThread), source, bOn);
            else
                SetLEDForWarningCallThread(source, bOn);
        }

        /// <summary>
        /// Inverted test: green only when every masked bit is clear. Data 0x00 with mask 0x08
        /// lights green; data 0x08 gives 0x08, which is not 0, so it stays gray.
        /// </summary>
        protected void SetLEDForRemoteStop(byte data, byte maskValue, System.Windows.Controls.Image source)
        {
            bool bOn = (data & maskValue) == 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Whole-byte test like SetLEDDoorOpen, drawn with the green/gray pair instead: any nonzero
        /// data lights green.
        /// </summary>
        protected void SetLEDRemoteStop2(byte data, System.Windows.Controls.Image source)
        {
            bool bOn = data > 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Plain any-bit-set test with the green/gray pair, the same rule as SetLEDForSystem: data
        /// 0x03 with mask 0x02 lights green.
        /// </summary>
        protected void SetLEDForRemoteStop3(byte data, byte maskValue, System.Windows.Controls.Image source)
        {
            bool bOn = (data & maskValue) > 0;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Green when the two masked tests agree, both set or both clear, and gray when exactly one
        /// is set. Data1 0x01 with mask1 0x01 and data2 0x00 with mask2 0x02 give true and false,
        /// so the LED stays gray.
        /// </summary>
        protected void SetLEDForRemoteStop4(byte data1, byte maskValue1, byte data2, byte maskValue2, System.Windows.Controls.Image source)
        {
            bool bOn = false;
            bool bRemoteStop = (data1 & maskValue1) > 0;
            bool bFaultValue = (data2 & maskValue2) > 0;
            if (bRemoteStop == bFaultValue) bOn = true;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Exclusive-or of the two masked tests: green only when exactly one is set. The inputs
        /// from the SetLEDForRemoteStop4 example, true and false, light green here.
        /// </summary>
        protected void SetLEDForRemoteStop5(byte data1, byte maskValue1, byte data2, byte maskValue2, System.Windows.Controls.Image source)
        {
            bool bOn = false;
            bool bRemoteStop = (data1 & maskValue1) > 0;
            bool bFaultValue = (data2 & maskValue2) > 0;
            if (bRemoteStop != bFaultValue) bOn = true;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Same agreement rule as SetLEDForRemoteStop4: green when both masked tests are set or
        /// both are clear.
        /// </summary>
        protected void SetLEDForRemoteStop6(byte data1, byte maskValue1, byte data2, byte maskValue2, System.Windows.Controls.Image source)
        {
            bool bOn = false;
            bool bRemoteStop = (data1 & maskValue1) > 0;
            bool bFaultValue = (data2 & maskValue2) > 0;
            if (bRemoteStop == bFaultValue) bOn = true;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// haronValue picks the polarity. Zero means green when the masked bits are all clear; any
        /// other value means green when any of them is set. With data 0x04 and mask 0x04,
        /// haronValue 0 gives gray and haronValue 1 gives green.
        /// </summary>
        protected void SetLEDForHaronStop(byte data, byte mask, ushort haronValue, System.Windows.Controls.Image source)
        {
            bool bOn = false;
            if (haronValue == 0)
            {
                if ((data & mask) == 0) bOn = true;
            }
            else
            {
                if ((data & mask) > 0) bOn = true;
            }
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Same exclusive-or rule as SetLEDForRemoteStop5: green only when exactly one of the two
        /// masked tests is set.
        /// </summary>
        protected void SetLEDForHaronStop2(byte data1, byte mask1, byte data2, byte mask2, System.Windows.Controls.Image source)
        {
            bool bOn = false;
            bool bRemoteStop = (data1 & mask1) > 0;
            bool bFaultValue = (data2 & mask2) > 0;
            if (bRemoteStop != bFaultValue) bOn = true;
            if (!source.CheckAccess())
                source.Dispatcher.BeginInvoke(new SetLEDDelegate(SetLEDForSystemCallThread), source, bOn);
            else
                SetLEDForSystemCallThread(source, bOn);
        }

        /// <summary>
        /// Checks the animation's Dispatcher directly instead of calling CheckAccess on the
        /// element; the effect is the same inline-or-post choice used by ShowControl.
        /// </summary>
        protected void RunAnimation(BaseAnimation ani, bool bRun)
        {
            if (!ani.Dispatcher.CheckAccess())
                ani.Dispatcher.BeginInvoke(new RunAnimationDelegate(RunAnimationCall), ani, bRun);
            else
                ani.Run(bRun);
        }

        private void RunAnimationCall(BaseAnimation ani, bool bRun)
        {
            ani.Run(bRun);
        }

        /// <summary>
        /// Inline on the gauge's thread and posted otherwise. The item string names which gauge
        /// value to set and reaches BaseGauge.SetValue unchanged, together with the double.
        /// </summary>
        protected void SetGauge(BaseGauge gauge, string item, double value)
        {
            if(!gauge.Dispatcher.CheckAccess())
                gauge.Dispatcher.BeginInvoke(new SetGaugeDelegate(SetGaugeCall), gauge, item, value);
            else
                gauge.SetValue(item, value);
        }

        private void SetGaugeCall(BaseGauge gauge, string item, double value)
        {
            gauge.SetValue(item, value);
        }

        /// <summary>
        /// Each address step past 200 moves the result by two, starting from 4: address 200 gives
        /// 4, 201 gives 6 and 203 gives 10. The ushort is widened to int first, so an address below
        /// 200 gives a value under 4; for example, 199 gives 2.
        /// </summary>
        public int AddressToIndex(ushort address)
        {
            return ((address - 200) * 2) + 4;
        }

        /// <summary>
        /// Opens the manager's edit path for one value spread over several addresses. Unlike
        /// ParameterSetupMultiValue, it neither returns on a null controller nor refuses while the
        /// controller runs.
        /// </summary>
        protected void SetupMultiValue(string itemName, string curValue, string itemUnit, ushort[] arrAddress, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeSetupMultiAddress(controller, itemName, curValue, itemUnit, arrAddress, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Parameter form of SetupMultiValue. After the authority check it returns without a
        /// message when controller is null, and it shows cant_change_on_running while IsRunning is
        /// true, so nothing reaches the manager in either case.
        /// </summary>
        protected void ParameterSetupMultiValue(string itemName, string curValue, string itemUnit, ushort[] arrAddress, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    XProtocolManager.Instance().ChangeSetupMultiAddress(controller, itemName, curValue, itemUnit, arrAddress, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// bUncontrollableOnPower defaults to false, so by default the bit can be changed while the
        /// controller runs. After ChangeBit returns, a modal wait window opens over the main
        /// window, and this method does not return until that window closes.
        /// </summary>
        protected void SetupBitControl(string itemName, ushort address, int bit_mask, bool bOn, string onStr, string offStr, bool bUncontrollableOnPower = false)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;

                if (bUncontrollableOnPower && controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    XProtocolManager.Instance().ChangeBit(controller, itemName, address, bit_mask, bOn, onStr, offStr);
                    ShowAutoCloseWaitWindow(Application.Current.MainWindow, 2);
                }
            }
        }

        /// <summary>
        /// Same gates as SetupBitControl, but no wait window follows the manager call. values is
        /// passed to the manager's SetupDOControl unchanged.
        /// </summary>
        protected void SetupDOControl(string itemName, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;

                if (bUncontrollableOnPower && controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    XProtocolManager.Instance().SetupDOControl(controller, itemName, address, values);
            }
        }

        /// <summary>
        /// Checks authority only: there is no running check and no null return, so the manager
        /// receives controller exactly as it stands.
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {          
                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }
        /// <summary>
        /// Same authority-only gate as the previous overload, plus valueUnit, which is forwarded as
        /// the last argument of the manager's ChangeControllerSetup.
        /// </summary>
        protected void SetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, double valueUnit)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, valueUnit);
            }
        }

        /// <summary>
        /// bUncontrollableOnPower only decides whether IsRunning is consulted; both branches call
        /// the manager with identical arguments. singleMatchedValue, singleMatchedValueItem and
        /// bSingleMatchedValue pass through untouched, with the caller stating the flag.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem,bool bSingleMatchedValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem,bSingleMatchedValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem,bSingleMatchedValue);

            }
        }
        /// <summary>
        /// Forwards to the sender-based overload with bUncontrollableOnPower false. By position,
        /// targetValue lands in itemUnit, addr in address, mutiply in multiply and rngStr in
        /// comment; matchValue, matchedStr and equalResult fill the three matched-value slots.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValue(object sender, string targetValue, ushort addr, double mutiply, string rngStr, double regLowerLimit, double regUpperLimit, double matchValue, string matchedStr, bool equalResult)
        {
            SetupControllerValue_SingleMatchedValue(sender, targetValue, addr, mutiply, rngStr, regLowerLimit, regUpperLimit, false, matchValue, matchedStr, equalResult);
        }
        /// <summary>
        /// Reads the item name and current value off the clicked button instead of taking them as
        /// strings. The caller still states bSingleMatchedValue explicitly.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                // The button content must be a panel (StackPanel, DockPanel or Grid) of at least two
                // TextBlocks. The first is the title and the last is the current value, and any
                // other layout leaves silently.
                if (sp_content.Children.Count < 2) return;
                // The title later goes through Replace(":", ""), which drops every colon but keeps
                // spaces: "Set Temp :" becomes "Set Temp " with its trailing space.
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);

            }
        }
        /// <summary>
        /// Works out bSingleMatchedValue itself: it is true only when the button's value text
        /// equals singleMatchedValueItem exactly, with case and spaces counted, so "OFF" compared
        /// with "Off" gives false.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString() == singleMatchedValueItem);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString() == singleMatchedValueItem);
            }
        }
        /// <summary>
        /// Multi-address form of the explicit-flag sender overload: the whole arrAddr array goes to
        /// the manager's MultiAddr call in place of a single address, and the button rules are
        /// unchanged.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValueMultiAddr(object sender, string itemUnit, ushort[] arrAddr, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValueMultiAddr(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, arrAddr, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValueMultiAddr(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, arrAddr, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);

            }
        }
        /// <summary>
        /// Multi-address form that derives the flag from an exact match between the value text and
        /// singleMatchedValueItem, as the ten-argument single-address overload does.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedValueMultiAddr(object sender, string itemUnit, ushort[] arrAddr, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValueMultiAddr(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, arrAddr, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString() == singleMatchedValueItem);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedValueMultiAddr(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, arrAddr, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString() == singleMatchedValueItem);
            }
        }

        /// <summary>
        /// Adds value_count, which is forwarded to the manager alongside the matched-value
        /// arguments. It has the same null return and optional running check as the string
        /// single-matched overload.
        /// </summary>
        protected void SetupControllerValue_SingleMatchedContinuousValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, int value_count, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedContinuousValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, value_count, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_SingleMatchedContinuousValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, value_count, singleMatchedValue, singleMatchedValueItem, bSingleMatchedValue);

            }
        }
        /// <summary>
        /// values and nCurValue are passed through unchanged. controller is dereferenced only when
        /// bUncontrollableOnPower is true and IsRunning is read.
        /// </summary>
        protected void SetupControllerValue_MultiMatchedValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, ListValueItems values, int nCurValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_MultiMatchedValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, values, nCurValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_MultiMatchedValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, values, nCurValue);
            }
        }

        /// <summary>
        /// Button-reading form of the previous overload. The null-controller return comes before
        /// the layout checks, and the running check stays optional.
        /// </summary>
        protected void SetupControllerValue_MultiMatchedValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, ListValueItems values, int nCurValue)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if(controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerSetup_MultiMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, values, nCurValue);
                }
                else
                    XProtocolManager.Instance().ChangeControllerSetup_MultiMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, values, nCurValue);
            }
        }
        /// <summary>
        /// mask_bits, bit_numbers and bit_offset go to the manager unchanged. This method only
        /// applies the authority gate and, when bUncontrollableOnPower is true, the running gate.
        /// </summary>
        protected void ChangeControllerListValueSetupForMultiBits(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values, int mask_bits, int bit_numbers,int bit_offset)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerListValueSetupForMultiBits(controller, itemName, curValue, address, values, mask_bits, bit_numbers,bit_offset);
                }
                else
                    XProtocolManager.Instance().ChangeControllerListValueSetupForMultiBits(controller, itemName, curValue, address, values, mask_bits, bit_numbers, bit_offset);
            }
        }

        /// <summary>
        /// curValue is the caller's current list value and is passed straight through; the gates
        /// are the same as in the multi-bit variant.
        /// </summary>
        protected void SetupControllerListValue(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values);
                }
                else
                    XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values);
            }
        }

        /// <summary>
        /// Requires two children like the other button readers but reads only the title. curValue
        /// comes from the caller, not from the last TextBlock, so the last child need not be a
        /// TextBlock here.
        /// </summary>
        protected void SetupControllerListValue(object sender, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                if (title == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerListValueSetup(controller, title.Text.Replace(":", ""), curValue, address, values);
                }
                else
                    XProtocolManager.Instance().ChangeControllerListValueSetup(controller, title.Text.Replace(":", ""), curValue, address, values);
            }
        }
        /// <summary>
        /// Sends two addresses and their current values to ChangeControllerListValueSetup2 as one
        /// list edit. Only the title TextBlock is read from the button.
        /// </summary>
        protected void SetupControllerListValue2(object sender, int curValue, ushort address,int curValue2, ushort address2, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                if (title == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerListValueSetup2(controller, title.Text.Replace(":", ""), curValue, address,curValue2,address2, values);
                }
                else
                    XProtocolManager.Instance().ChangeControllerListValueSetup2(controller, title.Text.Replace(":", ""), curValue, address,curValue2,address2, values);
            }
        }

        /// <summary>
        /// Only the authority check gates this path: the list editor opens whether or not the
        /// controller is running, using the single-address ChangeControllerListValueSetup.
        /// </summary>
        protected void SetupControllerListValue2(string itemName, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerListValueSetup(controller, itemName, curValue, address, values);
            }
        }

        /// <summary>
        /// Button-reading form of the previous overload. It strips the colons from the title and
        /// opens the single-address list editor with no running check.
        /// </summary>
        protected void SetupControllerListValue2(object sender, int curValue, ushort address, bool bUncontrollableOnPower, ListValueItems values)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                if (title == null) return;
                XProtocolManager.Instance().ChangeControllerListValueSetup(controller, title.Text.Replace(":", ""), curValue, address, values);
            }
        }

        /// <summary>
        /// Names the value by key instead of by register address and passes it to
        /// ChangeControllerAdditionalInfoListValueSetup. The running gate is optional, as in the
        /// address-based list helpers.
        /// </summary>
        protected void SetupControllerAdditionalInfoListValue(object sender, int curValue, bool bUncontrollableOnPower, ListValueItems values, string key)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                if (title == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerAdditionalInfoListValueSetup(controller, title.Text.Replace(":", ""), curValue, values, key);
                }
                else
                    XProtocolManager.Instance().ChangeControllerAdditionalInfoListValueSetup(controller, title.Text.Replace(":", ""), curValue, values, key);
            }
        }

        /// <summary>
        /// Authority gate only, then the manager's ChangeControllerSetupEng path, with no running
        /// check and no null return.
        /// </summary>
        protected void SetupControllerValue_Eng(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            { 
                XProtocolManager.Instance().ChangeControllerSetupEng(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Writes through the manager with an empty extra string, multiply 1 and set type 5. Only a
        /// successful write is recorded with InsertControllingData; a failure returns false and
        /// logs nothing.
        /// </summary>
        protected bool SetValueForController(ushort address, double value, string comment)
        {
            if (XProtocolManager.Instance().SetValueForController(controller, address, value, comment, "", 1, 5))
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same as the previous overload but with the caller's set type; multiply stays 1 and
        /// success is still logged.
        /// </summary>
        protected bool SetValueForController(ushort address, double value, string comment, byte set_type)
        {
            if (XProtocolManager.Instance().SetValueForController(controller, address, value, comment, "", 1, set_type))
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Full form: set type and multiply both come from the caller. Most toggle helpers below
        /// use this overload with set type 1 or 2 and a last argument of 1 when the new state is on
        /// and 0 when it is off.
        /// </summary>
        protected bool SetValueForController(ushort address, double value, string comment, byte set_type, double multiply)
        {
            if (XProtocolManager.Instance().SetValueForController(controller, address, value, comment, "", multiply, set_type))
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Silent form: it writes no comment text and makes no InsertControllingData record, even
        /// when the write succeeds.
        /// </summary>
        protected bool SetValueForController(ushort address, double value)
        {
            return XProtocolManager.Instance().SetValueForController(controller, address, value, "", "", 1, 5);
        }

        /// <summary>
        /// The controller parameter hides the field, so this overload can send a raw packet to any
        /// controller, not only the one this view holds.
        /// </summary>
        protected bool SetCommandForController(Controller controller, byte[] packet, int packet_length)
        {
            return XProtocolManager.Instance().SetCommandForController(controller, packet, packet_length);
        }

        protected bool SetCommandForController(byte[] packet, int packet_length)
        {
            return XProtocolManager.Instance().SetCommandForController(controller, packet, packet_length);
        }

        /// <summary>
        /// Adds an address and a comment for the manager. No InsertControllingData call is made
        /// here, unlike the SetValueForController overloads that take a comment.
        /// </summary>
        protected bool SetCommandForController(byte[] packet, int packet_length, ushort address, string comment)
        {
            return XProtocolManager.Instance().SetCommandForController(controller, packet, packet_length, address, comment);
        }

        /// <summary>
        /// Public entry for values named by key in the controller's additional information. Only
        /// authority is checked before ChangeControllerAdditionalInfoSetup.
        /// </summary>
        public void SetupChangeAdditionalInfo(string itemName, string curValue, string unit, string key, double multiply, string readme, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                 XProtocolManager.Instance().ChangeControllerAdditionalInfoSetup(controller,itemName, curValue, unit, key, multiply, readme, lowerRange, upperRange);
            }
        }
        /// <summary>
        /// Keyed counterpart of the derived-flag single-matched overload, except that the value
        /// text is trimmed before comparing: " Off " matches "Off" here. The untrimmed text is
        /// still what is sent as the current value.
        /// </summary>
        protected void SetupChangeAdditionalInfo_SingleMatchedValue(object sender, string itemUnit, string key, double multiply, string comment, double lowerRange, double upperRange, bool bUncontrollableOnPower, double singleMatchedValue, string singleMatchedValueItem)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                if (bUncontrollableOnPower)
                {
                    if (controller.IsRunning)
                        MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        XProtocolManager.Instance().ChangeControllerAdditionalInfoSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, key, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString().Trim() == singleMatchedValueItem);
                }
                else
                    XProtocolManager.Instance().ChangeControllerAdditionalInfoSetup_SingleMatchedValue(controller, title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, key, multiply, comment, lowerRange, upperRange, singleMatchedValue, singleMatchedValueItem, content.Text.ToString().Trim() == singleMatchedValueItem);
            }
        }
        /// <summary>
        /// Records a completed control action with the converter, the controller and the tag
        /// address. The SetValueForController overloads that take a comment call it only after the
        /// write reports success.
        /// </summary>
        protected void InsertControllingData(ushort converterID, byte controllerID, ushort tagAddress, string comment)
        {
            XProtocolManager.Instance().InsertControllingData(converterID, controllerID, tagAddress, comment);
        }
        /// <summary>
        /// Authority gate, then ChangeControllerSetupContinuousValue with value_count.
        /// ParameterSetupContinuousValue is the form that also refuses while the controller runs.
        /// </summary>
        protected void SetupContinuousValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, int value_count)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupContinuousValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, value_count);
            }
        }

        /// <summary>
        /// The controller parameter shadows the field, so the null and running checks apply to the
        /// controller passed in. This overload calls ChangeControllerSetup, while the field-based
        /// overload below calls ChangeControllerSetup2.
        /// </summary>
        protected void ParameterSetupControllerValue(Controller controller, string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if(controller == null) return;
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    XProtocolManager.Instance().ChangeControllerSetup(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }
        /// <summary>
        /// Field-based parameter edit: it returns on a null controller, refuses while running and
        /// then routes through ChangeControllerSetup2.
        /// </summary>
        protected void ParameterSetupControllerValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                  XProtocolManager.Instance().ChangeControllerSetup2(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Same as the previous method without the running check, so the value can change while the
        /// controller runs; a null controller still returns silently.
        /// </summary>
        protected void ParameterSetupControllerValue3(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                XProtocolManager.Instance().ChangeControllerSetup2(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Two-address parameter edit: address and address2 go together to the manager's
        /// ChangeControllerSetup2 overload after the null and running gates.
        /// </summary>
        protected void ParameterSetupControllerValue2(string itemName, string curValue, string itemUnit, ushort address, ushort address2, double multiply, string comment, double lowerRange, double upperRange)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    XProtocolManager.Instance().ChangeControllerSetup2(controller, itemName, curValue, itemUnit, address, address2, multiply, comment, lowerRange, upperRange);
            }
        }

        /// <summary>
        /// Continuous-value edit with the full parameter gates: a null return, a refusal while
        /// running, and then value_count is forwarded.
        /// </summary>
        protected void ParameterSetupContinuousValue(string itemName, string curValue, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, int value_count)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null) return;
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    XProtocolManager.Instance().ChangeControllerSetupContinuousValue(controller, itemName, curValue, itemUnit, address, multiply, comment, lowerRange, upperRange, value_count);
            }
        }

        /// <summary>
        /// Reads the item name and value from the button, then delegates to the string overload, so
        /// the authority check runs only after the layout checks. A button that fails them returns
        /// with no message, even for a NORMAL user.
        /// </summary>
        protected void SetupControllerValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            SetupControllerValue(title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }
        /// <summary>
        /// Same button reading as above, adding ValueUnit for the string overload that forwards a
        /// value unit.
        /// </summary>
        protected void SetupControllerValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange, double ValueUnit)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            SetupControllerValue(title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange, ValueUnit);
        }

        /// <summary>
        /// Button-reading front end for the field-based ParameterSetupControllerValue, which
        /// supplies the authority, null and running checks.
        /// </summary>
        protected void ParameterSetupControllerValue(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            ParameterSetupControllerValue(title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }
        /// <summary>
        /// Two-address button front end: after the layout checks it hands both addresses to the
        /// string ParameterSetupControllerValue2.
        /// </summary>
        protected void ParameterSetupControllerValue2(object sender, string itemUnit, ushort address, ushort address2, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            ParameterSetupControllerValue2(title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address,address2, multiply, comment, lowerRange, upperRange);
        }

        /// <summary>
        /// Puts the category in front of the item name: category "Zone 1" with title "Speed:" gives
        /// "Zone 1 - Speed".
        /// </summary>
        protected void ParameterSetupControllerValue(object sender, string category, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            ParameterSetupControllerValue(category + " - " + title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }

        /// <summary>
        /// Array-address front end that routes to ParameterSetupMultiValue, so the null return and
        /// the running refusal both apply.
        /// </summary>
        protected void ParameterSetupControllerValue(object sender, string itemUnit, ushort[] arrAddress, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button btn_sender = sender as Button;
            if (btn_sender == null) return;
            Panel sp_content = btn_sender.Content as Panel;
            if (sp_content == null) return;
            if (sp_content.Children.Count < 2) return;
            var title = sp_content.Children[0] as TextBlock;
            var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
            if (title == null || content == null) return;
            ParameterSetupMultiValue(title.Text.Replace(":", ""), content.Text.ToString(), itemUnit, arrAddress, multiply, comment, lowerRange, upperRange);
        }
        /// <summary>
        /// Asks to stop when any mask bit is set and to start otherwise; a No answer writes
        /// nothing. Turning on writes the word with the mask bits set and the high byte kept, while
        /// turning off writes 0 for the whole word.
        /// </summary>
        protected void SetupChangeForcedPowerControl(ushort address, ushort value, byte mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                // With a byte mask, ~mask is an int with every upper bit set, so the high byte
                // always survives: value 0x0300 with mask 0x01 stays 0x0300, and becomes 0x0301
                // once the bit is ORed in.
                ushort new_value = (ushort)(value & (0xff00 | ~mask));
                // On the off branch the masked result is dropped and 0 is written in its place.
                if (bOn)
                    new_value = (ushort)(new_value | mask);
                else
                    new_value = 0;
                // The log text names the new state: run when turning on, stop when turning off.
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                // Set type 1, with a last argument of 1 for on and 0 for off. The result decides
                // between the applied box and the manager's DisplayErrMsg.
                if (SetValueForController(address, new_value, msg, 1, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Returns the new on/off state after a confirmed toggle, whether or not the write
        /// succeeded. It also returns false for a NORMAL user or a No answer, so false alone does
        /// not tell the caller that a write took place. mask defaults to 1, the lowest bit.
        /// </summary>
        protected bool SetupChangePowerValue(ushort address, ushort value, ushort mask = 1)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else
            {
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return false;

                bOn = !bOn;
                // Clears only the mask bits across all 16 bits and keeps the rest: value 0x0005
                // with mask 1 gives 0x0004 when turning off, and turning on from 0x0004 gives
                // 0x0005.
                ushort new_value = (ushort)(value & ~mask);
                if (bOn)
                    new_value = (ushort)(new_value | mask);
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 1, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                
                return bOn;
                // background img 변경을 위해 bOn 값 return
            }
        }
        //HVAC_Duct_V3에서는 상태를 알아야 하기 때문에!
        protected bool SetupChangePowerValueForDual(ushort address1, ushort address2, ushort value1, ushort value2, ushort mask1, ushort mask2)
        {
            // Treats two words as one switch: the prompt, the new state and the returned flag are
            // shared by both addresses.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else
            {
                // The pair counts as on when either masked test is set: value1 0x01 with mask1
                // 0x01 and value2 0x00 give on, so the prompt offers to stop.
                bool bOn = (((value1 & mask1) > 0) | ((value2 & mask2) > 0));
                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return false;

                bOn = !bOn;
                // Both words get their mask bits set or cleared together, and each keeps its other
                // bits.
                ushort new_value1 = (ushort)(value1 & ~mask1);
                if (bOn)
                    new_value1 = (ushort)(new_value1 | mask1);
                ushort new_value2 = (ushort)(value2 & ~mask2);
                if (bOn)
                    new_value2 = (ushort)(new_value2 | mask2);
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));
          
                // The single | evaluates both writes even after the first succeeds. The applied
                // box appears if either write reports success, and the error box only when both
                // fail.
                if ((SetValueForController(address1, new_value1, msg, 1, (bOn ? 1 : 0))) | (SetValueForController(address2, new_value2, msg, 1, (bOn ? 1 : 0))))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }

                return bOn;
                // background img 변경을 위해 bOn 값 return
            }
        }

        // 118본 Start/Stop 명령으로 ON, OFF가 바뀔 경우 사용
        protected void SetupChangePowerValue(ushort address, ushort value, ushort mask, ushort realmask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // mask only reads the current state, while realmask chooses the bits written:
                // currently on clears realmask and currently off sets it. Value 0x0011 with mask
                // 0x0010 and realmask 0x0001 is on, so 0x0010 is written.
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                ushort new_value = (bOn ? (ushort)(value & ~realmask) : (ushort)(value | realmask));
                // In this overload bOn still holds the state read before the change, so the
                // run/stop text and the last argument follow that earlier state.
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                // Set type 2 here, where the toggles above that flip bOn use set type 1.
                if (SetValueForController(address, new_value, msg, 2, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// State and control live in different words: current_state_value with mask decides the
        /// prompt, while control_addr_value with control_mask is what gets written to control_addr.
        /// </summary>
        protected void SetupChangePowerValue(ushort current_state_value, ushort mask, ushort control_addr, ushort control_mask, ushort control_addr_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                bool bOn = (current_state_value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                // Currently on clears control_mask in the control word, and currently off sets it:
                // control word 0x0003 with control_mask 0x0002 becomes 0x0001 when on, and stays
                // 0x0003 when off.
                ushort new_value = (bOn ? (ushort)(control_addr_value & ~control_mask) : (ushort)(control_addr_value | control_mask));
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(control_addr, new_value, msg, 2, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// Start-only extra: after a confirmed start, a second Yes/No question decides whether
        /// added_bits_on is ORed in as well. Stopping never asks this and never sets those bits.
        /// The return value follows the same rules as the two-argument power toggle.
        /// </summary>
        protected bool SetupChangePowerValue(ushort address, ushort value, ushort mask, ushort added_bits_on, string added_bits_on_check_message, string added_bits_on_message)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else
            {
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return false;

                bOn = !bOn;
                bool bDoAddedBits = false;

                // value & ~mask keeps every other bit in both directions, including any
                // added_bits_on already set when stopping.
                ushort new_value = (ushort)(value & ~mask);
                if (bOn)
                {
                    new_value = (ushort)(new_value | mask);
                    // Check Keep Running State When Start
                    if (MessageBox.Show(added_bits_on_check_message, Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        bDoAddedBits = true;
                        // With value 0x0000, mask 0x0001, added_bits_on 0x0004 and Yes to both
                        // questions, 0x0005 is written.
                        new_value = (ushort)(new_value|added_bits_on);
                    }
                }
                string msg;
                // The log text names the extra bits only when they were actually added.
                if (bDoAddedBits)
                    msg = string.Format("{0} : {1} + {2}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")), added_bits_on_message);
                else
                    msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 1, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                return bOn;
                // background img 변경을 위해 bOn 값 return
            }
        }

        // 0xff 마스크에서 OFF시 제로 값을 쓰는 경우에...
        protected void SetupChangePowerValueZero4Off(ushort address, ushort value, byte mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Off writes a literal 0 whatever the other bits hold, while on keeps the high
                // byte: value 0x0200 with mask 0x01 becomes 0x0201 when turned on, and turning off
                // from 0x0201 writes 0.
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                ushort new_value = (ushort)(value & (0xff00 | ~mask));
                if (bOn)
                    new_value = (ushort)(new_value | mask);
                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, (!bOn ? 0 : new_value), msg, 1, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        // OFF할 때 0xff00 상태를 유지한 채로 OFF해주는 경우
         protected void SetupChangePowerValueForCAContainer(ushort address, ushort value, byte mask, ushort remain_bit)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Starting asks a second question: a No answer ORs remain_bit into the word, and a
                // Yes leaves the word as the toggle made it. Stopping asks nothing more.
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                ushort new_value = (ushort)(value & (0xff00 | ~mask));
                if (bOn)
                {
                    new_value = (ushort)(new_value | mask);
                    if (MessageBox.Show(Res2Str("want_keep_previous_state"), Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        new_value = (ushort)(new_value | remain_bit);
                }

                // Prints the word as it was read, before the change, to the console.
                System.Console.WriteLine(value);

                string msg = string.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 1, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }    
        }

        /// <summary>
        /// A byte-typed mask selects this overload: the high byte is kept, the low-byte mask bits
        /// toggle, and set type 2 is used. With value 0x0100 and mask 0x02, starting writes 0x0102.
        /// </summary>
        protected void SetupChangeDefrostValue(ushort address, ushort value, byte mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The prompts use the defrost question keys under the notify title, not the
                // run/stop keys under operation.
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                ushort new_value = (ushort)(value & (0xff00 | ~mask));
                if (bOn)
                    new_value = (ushort)(new_value | mask);

                System.Console.WriteLine(value);

                // The log text pairs the localised defrost word with run or stop for the new
                // state.
                string msg = string.Format("{0} : {1}", Res2Str("defrost"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 2, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        // 전체 숫자를 기준으로 처리함
        protected void SetupChangeDefrostValue(ushort address, ushort value, ushort mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // A ushort-typed mask selects this overload, so mask bits anywhere in the 16-bit
                // word toggle: mask 0x0100 on value 0x0100 gives 0x0000 when stopping.
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                ushort new_value = (ushort)(value & ~mask);
                
                if (bOn)
                {
                    new_value = (ushort)(new_value | mask);
                }
                    
                System.Console.WriteLine(value);

                string msg = string.Format("{0} : {1}", Res2Str("defrost"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 2, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// mask decides only the prompt. The word written is value with realmask ORed in, the same
        /// for start and stop: value 0x0001 with realmask 0x0004 writes 0x0005 either way.
        /// </summary>
        protected void SetupChangeDefrostValue(ushort address, ushort value, ushort mask, ushort realmask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                bool bOn = (value & mask) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                ushort new_value =  (ushort)(value | realmask);

                System.Console.WriteLine(value);

                string msg = string.Format("{0} : {1}", Res2Str("defrost"), (bOn ? Res2Str("run") : Res2Str("stop")));

                if (SetValueForController(address, new_value, msg, 2, (bOn ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Reads the current word from controller.recent_data at address minus 200, so address must
        /// be at least 200 and inside the cached range. Here mask_bit lists the bits to keep, not
        /// the bits to clear, and the controller must not be running.
        /// </summary>
        protected void SettingParameterBitValue(string itemName, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                int address_index = address - 200;
                // The prompt shows the value the bit will change to: off_value when it is set now,
                // on_value when it is clear.
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                // With cached 0x00F3, bit 0x0001 and mask_bit 0x00FE, the bit is set, so turning
                // off keeps 0x00F3 & 0x00FE = 0x00F2 and writes it.
                ushort new_value = (ushort)(controller.recent_data[address_index] & mask_bit);
                if (bOn)
                    new_value = (ushort)(new_value | bit);
                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";
                // Uses the three-argument write, so set type 5, multiply 1 and a log record when
                // the write succeeds.
                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Button form of the previous method. The running check and the recent_data read come
        /// before the button checks, and the keep-mask rule for mask_bit is the same.
        /// </summary>
        protected void SettingParameterBitValue(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                
                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;
                
                ushort new_value = (ushort)(controller.recent_data[address_index] & mask_bit);
                if (bOn)
                    new_value = (ushort)(new_value | bit);
                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// displayString, sendvalue and selectindex go to the manager's list editor unchanged. Only
        /// the authority and null checks run here, with no running check.
        /// </summary>
        protected void SettingBitValueListView(string itemName, ushort address, string[] displayString, ushort[] sendvalue, int selectindex) 
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                XProtocolManager.Instance().ChangeControllerListValueSetupUsingBItControl(controller, itemName, address, displayString, sendvalue, selectindex);

            }
        }

        /// <summary>
        /// Unlike SettingParameterBitValue, mask_bit here lists the bits to clear, and there is no
        /// running check. With cached 0x00F3, bit 0x0004 and mask_bit 0x000C, the bit is clear, so
        /// turning on gives 0x00F3 &amp; 0xFFF3 = 0x00F3 and then 0x00F7.
        /// </summary>
        protected void SettingBitValue(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                
                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index] & (0xffff - mask_bit)); //mask_bit를 제거한 값
                if (bOn)
                    new_value = (ushort)(new_value | bit);
                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// String form of the previous method, with the same clear-mask rule, the same prompts and
        /// no running check.
        /// </summary>
        protected void SettingBitValue(string itemName, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                
                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;
                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index] & (0xffff - mask_bit)); //mask_bit를 제거한 값
                if (bOn)
                    new_value = (ushort)(new_value | bit);
                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// Button form that uses the keep-mask rule of SettingParameterBitValue but skips its
        /// running check: cached 0x00F3, bit 0x0001 and mask_bit 0x00FE write 0x00F2 when turning
        /// off.
        /// </summary>
        protected void SettingBitValue2(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index] & mask_bit);
                if (bOn)
                    new_value = (ushort)(new_value | bit);
                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Touches only bit: it is set when turning on and cleared when turning off, and every
        /// other cached bit is written back as read. Cached 0x00F3 with bit 0x0010, turning off,
        /// writes 0x00E3.
        /// </summary>
        protected void SettingBitValueESS(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                
                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index]);

                if (bOn)
                    new_value = (ushort)(new_value | bit);
                else
                    new_value = (ushort)(new_value & (0xffff - bit));

                string msg = $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Same single-bit rule as SettingBitValueESS: cached 0x00E3 with bit 0x0010, turning on,
        /// writes 0x00F3. The log text comes from one interpolated string with the same content.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                
                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index]);

                if (bOn)
                    new_value = (ushort)(new_value | bit);
                else
                    new_value = (ushort)(new_value & (0xffff - bit));

                string msg = $"{itemName} {Res2Str("changed")} : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }
        /// <summary>
        /// Same single-bit rule as SettingBitValueESS, with unitnum placed at the front of the log
        /// text so the record carries the unit number.
        /// </summary>
        protected void SettingBitValue4(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, int unitnum)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                int address_index = address - 200;
                bool bOn = (controller.recent_data[address_index] & bit) > 0;

                Button btn_sender = sender as Button;
                if (btn_sender == null) return;
                Panel sp_content = btn_sender.Content as Panel;
                if (sp_content == null) return;
                if (sp_content.Children.Count < 2) return;
                var title = sp_content.Children[0] as TextBlock;
                var content = sp_content.Children[sp_content.Children.Count - 1] as TextBlock;
                if (title == null || content == null) return;
                string itemName = title.Text.Replace(":", "");

                MessageBoxResult result;
                if (bOn)
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {off_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    result = MessageBox.Show($"{itemName} " + Res2Str("changed") + $" : {on_value}", itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No) return;

                bOn = !bOn;

                ushort new_value = (ushort)(controller.recent_data[address_index]);

                if (bOn)
                    new_value = (ushort)(new_value | bit);
                else
                    new_value = (ushort)(new_value & (0xffff - bit));

                string msg = $"{unitnum}호기" + $"{itemName} " + Res2Str("changed") + $" : {(bOn ? on_value : off_value)}";

                if (SetValueForController(address, new_value, msg))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// No null-controller check here, unlike the other toggles. Only
        /// mask bits change across all 16 bits.
        /// </summary>
        protected void SetupChangeFreezingprevention(ushort address, ushort value, ushort mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            bool bOn = (value & mask) > 0;
          
            MessageBoxResult result;
            if (bOn)
                result = MessageBox.Show(Res2Str("Freezingprevention_stop"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("Freezingprevention_start"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;

            bOn = !bOn;
            // With value 0x0301 and mask 0x0100, the bit is on, so stopping writes 0x0301 &
            // ~0x0100 = 0x0201.
            ushort new_value = (ushort)(value & ~mask);
            if (bOn)
                new_value = (ushort)(new_value | mask);

            System.Console.WriteLine(value);

            string msg = string.Format("{0} : {1}", Res2Str("Freezingprevention"), (bOn ? Res2Str("run") : Res2Str("stop")));

            // Set type 2, followed by the same applied and error boxes as the other toggles.
            if (SetValueForController(address, new_value, msg, 2, (bOn ? 1 : 0)))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Sets bit without a confirmation prompt and never clears it. If the bit is already set,
        /// it returns with no write and no message, and the result of the write is not shown to the
        /// user.
        /// </summary>
        protected void SettingBitOn(string itemName, ushort address, ushort bit, string msg)// SettingBitON이 아니라 조건이 있는 경우에 처리함
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Indexes from controller.StartTagAddress instead of the fixed 200 that the other bit
            // helpers use: StartTagAddress 300 with address 305 reads recent_data[5].
            int address_index = address - controller.StartTagAddress;
            bool bOn = (controller.recent_data[address_index] & bit) > 0;

            if (bOn)
                return;

            ushort new_value = (ushort)(controller.recent_data[address_index] | bit);
            string strMsg;

            strMsg = $"{itemName} " + Res2Str("changed") + $" : {msg}";
    
              SetValueForController(address, new_value, strMsg);

        }
        /// <summary>
        /// ShowDialog makes the window modal to owner and blocks this call until the window closes;
        /// interval goes to the AutoCloseWaitWnd constructor.
        /// </summary>
        public void ShowAutoCloseWaitWindow(Window owner, int interval)
        {
            AutoCloseWaitWnd wnd = new AutoCloseWaitWnd(interval);
            wnd.Owner = owner;
            wnd.ShowDialog();
        }
        /// <summary>
        /// Builds the localised range word, " : ", then the range and the unit with no space
        /// between them: range "0~50" with unit "%" ends in " : 0~50%".
        /// </summary>
        public string Range2Str(string range, string unit)
        {
            return String.Format("{0} : {1}{2}", Res2Str("range"), range, unit);
        }
        /// <summary>
        /// The byte-based time helpers send hour and min for one address and differ only in the
        /// manager method they call. SetupControllerTwoAddressTimeValue24 instead sends int hour
        /// and min to two addresses.
        /// </summary>
        protected void SetupControllerTwoBytesTimeValue(string itemName, byte hour, byte min, ushort address)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupTwoBytesTimeValue(controller, itemName, hour, min, address);
            }
        }
        /// <summary>
        /// Authority gate only, then ChangeControllerSetupTwoBytesTime24Value with hour and min for
        /// one address.
        /// </summary>
        protected void SetupControllerTwoBytesTimeValue24(string itemName, byte hour, byte min, ushort address)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupTwoBytesTime24Value(controller, itemName, hour, min, address);
            }
        }
        /// <summary>
        /// Hour and minute go to separate registers, houraddress and minaddress; the manager
        /// receives them in hour, hour address, min, min address order.
        /// </summary>
        protected void SetupControllerTwoAddressTimeValue24(string itemName, int hour, int min, ushort houraddress, ushort minaddress)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressIntTimeValue(controller, itemName, hour, houraddress, min, minaddress);
            }
        }
        /// <summary>
        /// Authority gate only, then ChangeControllerSetupTwoBytesTime24HourValue for one address.
        /// </summary>
        protected void SetupControllerTwoBytesTimeValue24Hour(string itemName, byte hour, byte min, ushort address)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupTwoBytesTime24HourValue(controller, itemName, hour, min, address);
            }
        }
        /// <summary>
        /// Authority gate only, then ChangeControllerSetupTwoBytesTime25Value for one address.
        /// </summary>
        protected void SetupControllerTwoBytesTimeValue25(string itemName, byte hour, byte min, ushort address)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                XProtocolManager.Instance().ChangeControllerSetupTwoBytesTime25Value(controller, itemName, hour, min, address);
            }
        }
        /// <summary>
        /// Can-execute predicate for the commands below: enabled exactly when a controller is
        /// assigned, with the object argument playing no part.
        /// </summary>
        protected bool CanExecutedCommand(object obj)
        {
            return controller != null;
        }
        /// <summary>
        /// Wraps the action and the predicate in an AppCommand, so derived views can expose them as
        /// ICommand properties.
        /// </summary>
        protected System.Windows.Input.ICommand CreateCommand(Action<object> command, Predicate<object> canExcute)
        {
            return new AppCommand(command, canExcute);
        }
        // 숫자 포맷팅
        
        public string DoubleStringFormat(int index, int decimal_numbers)
        {
            // Doubled braces are literal in an interpolated string, so index 0 with 2 decimals
            // produces the composite format "{0:F2}".
            return $"{{{index}:F{decimal_numbers}}}";
        }
        /// <summary>
        /// Counts how many times scale must be multiplied by 10 to reach at least 1: 0.5 gives one
        /// step and "{0:F1}", while a scale of 1 or more gives "{0:F0}". scale must be greater than
        /// zero, since 0 stays below 1 on every pass and the loop never ends.
        /// </summary>
        public string DoubleStringFormat(int index, double scale)
        {
            int decimal_numbers = 0;
            double tmp = scale;
            while (tmp < 1)
            {
                decimal_numbers++;
                tmp *= 10;
            }
            return $"{{{index}:F{decimal_numbers}}}";
        }
        /// <summary>
        /// Formats with the current culture: 2 decimals turn 3.14159 into "3.14" where the decimal
        /// separator is a point.
        /// </summary>
        public string Double2FormattedString(int decimal_numbers, double value)
        {
            string formatString = DoubleStringFormat(0, decimal_numbers);
            return string.Format(formatString, value);
        }
        /// <summary>
        /// The scale picks the decimal count: 0.5 gives one decimal, so 7 prints as "7.0", and a
        /// scale of 1 prints whole numbers.
        /// </summary>
        public string Double2FormattedString(double scale, double value)
        {
            string formatString = DoubleStringFormat(0, scale);
            return string.Format(formatString, value);
        }
    }
}
