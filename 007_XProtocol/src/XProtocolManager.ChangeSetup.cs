/*
 * Partial methods of XProtocolManager that change a controller's settings after a user action and
 * record each change. Every method reads or asks for a new raw value, usually through a modal
 * setup window owned by Owner, then writes it with SetValueForController (or
 * SetContinuousValueForController), passing the item name, unit and scale factor. After a
 * successful write, a text describing the change goes to InsertControllingData along with the
 * controller's ConverterID, ID and the target address. On a failed write, DisplayErrMsg is shown
 * in an error box. The bit helpers change one bit of a register value cached in
 * controller.recent_data, while the dialog-based methods scale the entered value by multiply
 * before writing it.
 */
using Common;
using System;
using XProtocol.SetupWindows.DOControl;

using System.Windows;
using XProtocol.SetupWindows;


namespace XProtocol
{
    public  partial class XProtocolManager
    {
        /// <summary>
        /// Applies the same on/off change to one bit in each of two registers, with both cached
        /// values read from recent_data at address minus 200. The two halves run independently: the
        /// second is tried even if the first write failed, so one register can end up changed and
        /// the other not. Returns true if at least one write succeeded. Returns false when neither
        /// bit needed changing or when every attempted write failed.
        /// </summary>
        public bool ChangeBitDual(Controller controller, string itemName, UInt16 address1,UInt16 address2, Int32 bit_mask1, Int32 bit_mask2, bool bOn, string onStr, string offStr)
        {
            bool ret = false;

            // The inverted mask clears only the masked bit and keeps all other bits, e.g. mask
            // 0x0002 gives a value that turns 0x0007 into 0x0005.
            Int32 b = ~bit_mask1;

            // recent_data is indexed from address 200, so address 205 reads index 5. address1 must
            // be at least 200 and within the cached range.
            Int32 a = controller.recent_data[address1 - 200];
            // A write happens only when the bit's current state differs from bOn. For example, a =
            // 0x0005, mask 0x0002 and bOn true give (5 & 2) = 0, which is off and differs from on,
            // so the bit is set. If the bit is already in the wanted state, nothing is written or
            // recorded for this register.
            if (((a & bit_mask1) > 0) != bOn)
            {
                if (bOn)
                    a = a | bit_mask1;
                else
                    a = a & b;

                // The full register value is written with the other bits unchanged, using no unit,
                // a scale of 1 and a trailing argument of 0.
                if (SetValueForController(controller, address1, a, itemName, "", 1, 0))
                {
                    // The recorded text is the item name followed by whichever of onStr or offStr
                    // matches the new state.
                    String msg = String.Format("{0} {1}", itemName, bOn ? onStr : offStr);
                    InsertControllingData(controller.ConverterID, controller.ID, address1, msg);

                    ret = true;
                }
                else
                {
                    // The error is shown per register, so when both writes fail the user sees two
                    // boxes.
                    MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }



            // Second register: same steps as above, using bit_mask2 and address2.
            b = ~bit_mask2;

            // Uses the same minus-200 offset as the first register, so address2 must also be at
            // least 200.
            a = controller.recent_data[address2 - 200];
            if (((a & bit_mask2) > 0) != bOn)
            {
                if (bOn)
                    a = a | bit_mask2;
                else
                    a = a & b;

                if (SetValueForController(controller, address2, a, itemName, "", 1, 0))
                {
                    String msg = String.Format("{0} {1}", itemName, bOn ? onStr : offStr);
                    InsertControllingData(controller.ConverterID, controller.ID, address2, msg);

                    ret = true;
                }
                else
                {
                    MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // True if either register was written, even when the other write failed.
            return ret;
            
        }
        /// <summary>
        /// Sets or clears one bit in a register and writes the whole value back. Unlike
        /// ChangeBitDual, the caller passes the recent_data index separately from the write
        /// address, so the two need not follow the minus-200 rule. Returns true only when a change
        /// was needed and the write succeeded. An already-matching bit gives false with no dialog
        /// and no record.
        /// </summary>
        public bool ChangeBit(Controller controller, string itemName, UInt16 address,int idx_recent_data, Int32 bit_mask, bool bOn, string onStr, string offStr)
        {
            bool ret = false;

            Int32 b = ~bit_mask;


            Int32 a = controller.recent_data[idx_recent_data];
            // Worked case: a = 0x0007, mask 0x0002 and bOn false. The bit is on and differs from
            // off, so a becomes 0x0007 & ~0x0002 = 0x0005.
            if (((a&bit_mask) > 0) != bOn)
            {
                if (bOn)
                    a = a | bit_mask;
                else
                    a = a & b;

                // Only the recomputed register value is sent, and the cache in recent_data is not
                // updated here.
                if (SetValueForController(controller, address, a, itemName, "", 1, 0))
                {
                    String msg = String.Format("{0} {1}",itemName,bOn ? onStr : offStr);
                    InsertControllingData(controller.ConverterID, controller.ID, address, msg);

                    ret = true;
                }
                else
                {
                    MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            return ret;
        }

        /// <summary>
        /// Works like ChangeBit but with the bit's meaning inverted: bOn true clears the bit and
        /// bOn false sets it. This suits registers where a set bit means the feature is disabled.
        /// onStr and offStr still follow bOn, not the raw bit, so the record reads as the logical
        /// state.
        /// </summary>
        public bool ChangeBitOpposition(Controller controller, String itemName, UInt16 address, int idx_recent_data, Int32 bit_mask, bool bOn, string onStr, string offStr)
        {
            bool ret = false;
            
            Int32 b = ~bit_mask;


            Int32 a = controller.recent_data[idx_recent_data];
            // A clear bit counts as on here. For example, a = 0x0007, mask 0x0002 and bOn true
            // give (7 & 2) == 0, which is false and differs from true, so the bit is cleared and a
            // becomes 0x0005.
            if (((a & bit_mask) == 0) != bOn)
            {
                if (bOn)
                    a = a & b;
                else
                    a = a | bit_mask;

                if (SetValueForController(controller, address, a, itemName, "", 1, 0))
                {
                    String msg = String.Format("{0} {1}", itemName, bOn ? onStr : offStr);
                    InsertControllingData(controller.ConverterID, controller.ID, address, msg);

                    ret = true;
                }
                else
                {
                    MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            return ret;
        }

        /// <summary>
        /// Edits a register that packs two fields: a feature index in the high byte and a one-based
        /// number in the low byte. The cached value is read at address minus 200. The current
        /// fields preselect the dialog, and the chosen fields are packed back and written. Returns
        /// true only when the dialog is confirmed and the write succeeds.
        /// </summary>
        public bool SetupDOControl(Controller controller, String itemName, UInt16 address, ListValueItems values)
        {
            bool bRet = false;

            // Same minus-200 offset as ChangeBitDual, so address must be at least 200.
            int curValue = controller.recent_data[address - 200];

            // Splits the low 16 bits into two fields. For example, 0x0203 gives feature 2 and
            // number 3, and any bits above 16 are dropped.
            int curFeature = (curValue & 0xFF00) >> 8;
            int curNumber = (curValue & 0x0FF);


            SetupWnd_DOControl wnd = new SetupWnd_DOControl();
            wnd.Owner = Owner;
            wnd.Title = itemName;
            wnd.SetListValueItems(values);
            // The window works with a zero-based number index, so the stored number 3 preselects
            // index 2.
            wnd.SetIndex(curFeature, curNumber - 1);
            try
            {
                if (wnd.ShowDialog() == true)
                {
                    curFeature = wnd.selected_index_feature;
                    curNumber = wnd.selected_index_number;

                    // Packs the choice back with the number made one-based again. For example,
                    // feature 1 and index 4 give (1 << 8) | 5 = 0x0105 = 261.
                    curValue = (curFeature << 8) | (curNumber + 1);

                    if (SetValueForController(controller, address, curValue, itemName, "", 1.0, 0))
                    {

                        // values is looked up by the feature index to get the text shown in the
                        // record, so it must contain that key.
                        String msg = String.Format("DO1 {0} : {1} {2}", Res2Str("setting"), values[curFeature], curNumber + 1);
                        InsertControllingData(controller.ConverterID, controller.ID, address, msg);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                // Exceptions from the dialog, the write or the lookup are logged with message and
                // stack trace, then shown to the user, and the method returns false.
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;

            }

            return bRet;
        }

        /// <summary>
        /// Asks for a numeric value in a SetupValueWnd, converts it to the controller's raw scale
        /// and writes it. The window receives the current text, unit, help text, range and scale
        /// factor. Returns true only when the dialog is confirmed and the write succeeds.
        /// Cancelling returns false with no message.
        /// </summary>
        public bool ChangeControllerSetup(Controller controller, String itemName, String curValue, String unit,
            UInt16 address, double multiply, String readme,double lowerRange, double upperRange)
        {

            bool bRet = false;

            SetupValueWnd wnd = new SetupValueWnd();
            wnd.Owner = Owner;
            wnd.sItemTitle = itemName;
            wnd.curValue = curValue;
            wnd.unit = unit;
            wnd.readme = readme;
            wnd.lowerRange = lowerRange;
            wnd.upperRange = upperRange;
            wnd.multiply = multiply;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = wnd.newValue;
                    Double newValue = Convert.ToDouble(strValue);

                    // Scales the entered value to the raw register value. For example, an entry of
                    // 12.5 with multiply 10 sends 125.
                    newValue *= multiply;

                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                    {
                        // Dividing by multiply gives back the value as entered (125 / 10 = 12.5)
                        // to build the change text.
                        String strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);


                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;

            }

            return bRet;

        }


        /// <summary>
        /// Same dialog, scaling and write as ChangeControllerSetup. The difference is the recorded
        /// text: it is built directly from the item name, the localized "changed" word and the
        /// curValue argument, not from GetControllingString. curValue is the text given to the
        /// dialog beforehand, not the value the user entered.
        /// </summary>
        public bool ChangeControllerSetup2(Controller controller, String itemName, String curValue, String unit,
                UInt16 address, double multiply, String readme, double lowerRange, double upperRange)
        {

            bool bRet = false;

            SetupValueWnd wnd = new SetupValueWnd();
            wnd.Owner = Owner;
            wnd.sItemTitle = itemName;
            wnd.curValue = curValue;
            wnd.unit = unit;
            wnd.readme = readme;
            wnd.lowerRange = lowerRange;
            wnd.upperRange = upperRange;
            wnd.multiply = multiply;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = wnd.newValue;
                    Double newValue = Convert.ToDouble(strValue);

                    newValue *= multiply;

                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                    {
                        String strChange = string.Format("{0} {1}: {2}", itemName, Res2Str("changed"), curValue);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);


                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;

            }

            return bRet;

        }

        /// <summary>
        /// Writes the same scaled value to two addresses, with the record stored only against the
        /// first.
        /// </summary>
        public bool ChangeControllerSetup2(Controller controller, String itemName, String curValue, String unit,
                UInt16 address, UInt16 address2, double multiply, String readme, double lowerRange, double upperRange)
        {

            bool bRet = false;

            SetupValueWnd wnd = new SetupValueWnd();
            wnd.Owner = Owner;
            wnd.sItemTitle = itemName;
            wnd.curValue = curValue;
            wnd.unit = unit;
            wnd.readme = readme;
            wnd.lowerRange = lowerRange;
            wnd.upperRange = upperRange;
            wnd.multiply = multiply;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = wnd.newValue;
                    Double newValue = Convert.ToDouble(strValue);

                    newValue *= multiply;

                    // The && short-circuits: if the first write fails, address2 is not tried. If
                    // the first succeeds and the second fails, the first stays written, the error
                    // box is shown and nothing is recorded.
                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0)
                        && SetValueForController(controller, address2, newValue, itemName, unit, multiply, 0))
                    {
                        String strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);


                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;

            }

            return bRet;

        }

        /// <summary>
        /// Same as the first ChangeControllerSetup, except that valueunit is passed to the window
        /// through SetValueUnit before it is shown.
        /// </summary>
        public bool ChangeControllerSetup(Controller controller, String itemName, String curValue, String unit,
            UInt16 address, double multiply, String readme, double lowerRange, double upperRange, double valueunit)
        {

            bool bRet = false;

            SetupValueWnd wnd = new SetupValueWnd();
            wnd.Owner = Owner;
            wnd.sItemTitle = itemName;
            wnd.curValue = curValue;
            wnd.unit = unit;
            wnd.readme = readme;
            wnd.lowerRange = lowerRange;
            wnd.upperRange = upperRange;
            wnd.multiply = multiply;
            wnd.SetValueUnit(valueunit);
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = wnd.newValue;
                    Double newValue = Convert.ToDouble(strValue);

                    newValue *= multiply;

                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                    {
                        String strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);


                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        
        /// <summary>
        /// Asks for a value that may be either a number typed by the user or one special preset
        /// value with its own name. The window shows a choice, seeded by bSingleMatchedValue, and
        /// its state after closing decides which path is taken. The chosen raw value is written to
        /// one address and recorded.
        /// </summary>
        public bool ChangeControllerSetup_SingleMatchedValue(Controller controller, String itemName, String curValue, String unit,
           UInt16 address, double multiply, String readme, double lowerRange, double upperRange, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {

            bool bRet = false;

            SetupWnd_SingleMatchedValue wnd = new SetupWnd_SingleMatchedValue();
            wnd.Owner = Owner;
            wnd.ItemTitle = itemName;
            wnd.CurValue = curValue;
            wnd.Unit = unit;
            wnd.Readme = readme;
            wnd.LowerRange = lowerRange;
            wnd.UpperRange = upperRange;
            wnd.Multiply = multiply;
            wnd.IsSingleMatchedValue = bSingleMatchedValue;
            wnd.SingleMatchedValueName = singleMatchedValueItem;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = string.Empty;
                    Double newValue = 0.0;
                    // The window's final choice, not the bSingleMatchedValue argument, decides the
                    // path.
                    if (wnd.IsSingleMatchedValue)
                    {
                        strValue = singleMatchedValueItem;
                        // The preset is used as a raw value and is not multiplied, unlike typed
                        // input. With multiply 10 and a preset of 0, for example, 0 is sent.
                        newValue = singleMatchedValue;
                    }
                    else
                    {
                        strValue = wnd.NewValue;
                        newValue = Convert.ToDouble(strValue);
                        newValue *= multiply;
                    }

                    // The write uses the same unit and multiply on both paths.
                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                    {
                        // On the preset path the recorded value is singleMatchedValue divided by
                        // multiply, so the raw preset must already be on the controller's scale
                        // for this text to read correctly.
                        String strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);

                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);

                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same dialog and value choice as ChangeControllerSetup_SingleMatchedValue, but writes the
        /// value to every address in arrAddr in order. The change is recorded once, against the
        /// first address.
        /// </summary>
        public bool ChangeControllerSetup_SingleMatchedValueMultiAddr(Controller controller, String itemName, String curValue, String unit,
           UInt16[] arrAddr, double multiply, String readme, double lowerRange, double upperRange, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {

            bool bRet = false;

            SetupWnd_SingleMatchedValue wnd = new SetupWnd_SingleMatchedValue();
            wnd.Owner = Owner;
            wnd.ItemTitle = itemName;
            wnd.CurValue = curValue;
            wnd.Unit = unit;
            wnd.Readme = readme;
            wnd.LowerRange = lowerRange;
            wnd.UpperRange = upperRange;
            wnd.Multiply = multiply;
            wnd.IsSingleMatchedValue = bSingleMatchedValue;
            wnd.SingleMatchedValueName = singleMatchedValueItem;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = string.Empty;
                    Double newValue = 0.0;
                    if (wnd.IsSingleMatchedValue)
                    {
                        strValue = singleMatchedValueItem;
                        newValue = singleMatchedValue;
                    }
                    else
                    {
                        strValue = wnd.NewValue;
                        newValue = Convert.ToDouble(strValue);
                        newValue *= multiply;
                    }
                    
                    // Stops at the first failed write: the error box is shown and false is
                    // returned straight away. Addresses already written keep the new value, and
                    // later ones are not tried.
                    foreach (UInt16 address in arrAddr)
                    {
                        if(!SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                        { 
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                    }
                    // Set before the record is made. With an empty arrAddr the loop does nothing,
                    // arrAddr[0] then throws, and the catch block resets the result to false after
                    // showing the error.
                    bRet = true;
                    
                    String strChange = GetControllingString(controller, itemName, unit, arrAddr[0], newValue / multiply);
                    InsertControllingData(controller.ConverterID, controller.ID, arrAddr[0], strChange);

                    MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Same dialog and value choice as ChangeControllerSetup_SingleMatchedValue, but the write
        /// goes through SetContinuousValueForController with value_count, starting at address. The
        /// record is made only against the starting address.
        /// </summary>
        public bool ChangeControllerSetup_SingleMatchedContinuousValue(Controller controller, String itemName, String curValue, String unit,
         ushort address, double multiply, String readme, double lowerRange, double upperRange, int value_count, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {

            bool bRet = false;

            SetupWnd_SingleMatchedValue wnd = new SetupWnd_SingleMatchedValue();
            wnd.Owner = Owner;
            wnd.ItemTitle = itemName;
            wnd.CurValue = curValue;
            wnd.Unit = unit;
            wnd.Readme = readme;
            wnd.LowerRange = lowerRange;
            wnd.UpperRange = upperRange;
            wnd.Multiply = multiply;
            wnd.IsSingleMatchedValue = bSingleMatchedValue;
            wnd.SingleMatchedValueName = singleMatchedValueItem;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = string.Empty;
                    Double newValue = 0.0;
                    if (wnd.IsSingleMatchedValue)
                    {
                        strValue = singleMatchedValueItem;
                        newValue = singleMatchedValue;
                    }
                    else
                    {
                        strValue = wnd.NewValue;
                        newValue = Convert.ToDouble(strValue);
                        newValue *= multiply;
                    }

                    // value_count is passed through unchanged, and the rest of the arguments match
                    // the single-address write.
                    if (SetContinuousValueForController(controller, address, newValue, itemName, unit, multiply, 0, value_count))
                    {
                        String strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);

                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);

                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Lets the user pick from display strings but writes a separately supplied code for the
        /// pick. Entry i of displayString pairs with entry i of sendvalue. Returns false without
        /// showing anything if either array is null.
        /// </summary>
        public bool ChangeControllerListValueSetupUsingBItControl(Controller controller, string itemName,
            UInt16 address,string[] displayString,UInt16[] sendvalue,int selectindex)
        {
            if (displayString == null || sendvalue == null)
                return false;
            else
            {
                bool bRet = false;
                ListValueItems values = new ListValueItems();
                int key =0;
                // Keys are given in display order from 0, so the window's ValueIndex is a position
                // into both arrays.
                foreach(String str in displayString)
                {
                    values.Add(key++, str);
                }
                

                SetupWnd_ListValues wnd = new SetupWnd_ListValues();
                wnd.Owner = Owner;
                wnd.ItemName = itemName;
                // selectindex is the position to preselect, not a code from sendvalue.
                wnd.ValueIndex =selectindex;
                wnd.Values = values;
                try
                {
                    if (wnd.ShowDialog() == true)
                    {
                        
                        // Writes sendvalue at the chosen position, not the position itself. If
                        // sendvalue is shorter than displayString, choosing a later entry throws,
                        // and the catch block shows the error and returns false.
                        if (SetValueForController(controller, address, sendvalue[wnd.ValueIndex], itemName, "", 1, 0))
                        {
                            // The record uses the window's NewItem text after the change.
                            String str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, str);

                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRet = true;
                        }
                        else
                        {
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
                catch (Exception excep)
                {
                    Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerListValueSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                    MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bRet = false;

                }

                return bRet;
            }
        }


        /// <summary>
        /// Offers either a value picked from a list or a typed number, depending on the window's
        /// rdoMatched radio button after it closes. nCurValue preselects the list position. The
        /// result is written to one address, and the recorded text depends on which path was used.
        /// </summary>
        public bool ChangeControllerSetup_MultiMatchedValue(Controller controller, string itemName, string curValue, string unit,
            UInt16 address, double multiply, string readme, double lowerRange, double upperRange, ListValueItems values,int nCurValue)
        {
            bool bRet = false;

            SetupWnd_MultiMatchedValue wnd = new SetupWnd_MultiMatchedValue();
            wnd.Owner = Owner;
            wnd.ItemTitle = itemName;
            wnd.CurValue = curValue;
            wnd.Unit = unit;
            wnd.Readme = readme;
            wnd.LowerRange = lowerRange;
            wnd.UpperRange = upperRange;
            wnd.Multiply = multiply;
            wnd.Values = values;
            wnd.ValueIndex =nCurValue;
            try
            {

                if (wnd.ShowDialog() == true)
                {
                    String strValue = string.Empty;
                    Double newValue = 0.0;
                    if (wnd.rdoMatched.IsChecked == true)
                    {
                        strValue = wnd.NewValue;
                        // On the list path the chosen position itself is the value, scaled like
                        // typed input. For example, position 3 with multiply 10 sends 30.
                        newValue = wnd.ValueIndex * multiply;
                    }
                    else
                    {
                        strValue = wnd.NewValue;
                        // Unlike the other methods here, typed text is parsed with the invariant
                        // culture, so '.' is always the decimal separator whatever the system
                        // locale.
                        newValue = Convert.ToDouble(strValue, System.Globalization.CultureInfo.InvariantCulture);
                        newValue *= multiply;
                    }
                    
                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0))
                    {
                        String strChange = string.Empty;
                        // The list path records the chosen item's text, and the typed path
                        // rebuilds the value from the raw number through GetControllingString.
                        if(wnd.rdoMatched.IsChecked ==true)
                            strChange = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), strValue);
                        else
                            strChange = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, strChange);

                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);

                        bRet = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception excep)
            {
                Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Presents a list of named values and writes the chosen position directly as the register
        /// value, with no scaling. curValue preselects that position. Returns false at once, with
        /// no window shown, when values is null.
        /// </summary>
        public bool ChangeControllerListValueSetup(Controller controller, String itemName, Int32 curValue,
            UInt16 address, ListValueItems values)
        {
            if (values == null)
                return false;
            else
            {
                bool bRet = false;

                SetupWnd_ListValues wnd = new SetupWnd_ListValues();
                wnd.Owner = Owner;
                wnd.ItemName = itemName;
                wnd.ValueIndex = curValue;
                wnd.Values = values;
                try
                {
                    if (wnd.ShowDialog() == true)
                    {
                        // The position chosen in the window is the value sent. For example,
                        // selecting the third entry writes 2 if the list is keyed from 0.
                        if(SetValueForController(controller, address, wnd.ValueIndex, itemName, "", 1, 0))
                        {
                            String str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, str);

                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRet = true;
                        }
                        else
                        {
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
                catch (Exception excep)
                {
                    Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerListValueSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                    MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bRet = false;

                }

                return bRet;
            }
        }


        /// <summary>
        /// Like ChangeControllerListValueSetup, but writes the chosen position to both address and
        /// address2. curValue2 is accepted but not used to preselect anything.
        /// </summary>
        public bool ChangeControllerListValueSetup2(Controller controller, String itemName, Int32 curValue,
            UInt16 address, int curValue2, UInt16 address2, ListValueItems values)
        {
            if (values == null)
                return false;
            else
            {
                bool bRet = false;

                SetupWnd_ListValues wnd = new SetupWnd_ListValues();
                wnd.Owner = Owner;
                wnd.ItemName = itemName;
                wnd.ValueIndex = curValue;
                wnd.Values = values;
                try
                {
                    if (wnd.ShowDialog() == true)
                    {
                        // Short-circuits like the two-address ChangeControllerSetup2: address2 is
                        // written only if the first write succeeded. The record is made only
                        // against address.
                        if (SetValueForController(controller, address, wnd.ValueIndex, itemName, "", 1, 0)
                            && SetValueForController(controller, address2, wnd.ValueIndex, itemName, "", 1, 0))
                        {
                            String str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, str);

                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRet = true;
                        }
                        else
                        {
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
                catch (Exception excep)
                {
                    Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerListValueSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                    MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bRet = false;

                }

                return bRet;
            }
        }
        /// <summary>
        /// List selection like the basic overload, with two extra steps. It can refuse the change
        /// while the controller is running, and it can notify a callback before the write. Unlike
        /// the basic overload, values is not checked for null here.
        /// </summary>
        public bool ChangeControllerListValueSetup(Controller controller, String itemName, Int32 curValue,
            UInt16 address, ListValueItems values , bool bUncontrollableOnPower,
            OnPreControllerSetupDelegate onPreSetupHandler)
        {
            // When the item is marked as not changeable under power, a running controller stops
            // the method before any window opens, and the user is told why.
            if(bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return false;
                }
            }
            
            bool bRet = false;

                SetupWnd_ListValues wnd = new SetupWnd_ListValues();
                wnd.Owner = Owner;
                wnd.ItemName = itemName;
                wnd.ValueIndex = curValue;
                wnd.Values = values;
                try
                {
                    if (wnd.ShowDialog() == true)
                    {
                        // Collects the pending write (controller, address, chosen position, item
                        // name, empty unit, scale 1.0) for the callback.
                        ControllerSetupArgs args = new ControllerSetupArgs(controller, address, wnd.ValueIndex, itemName, "", 1.0);
                    

                        // The handler is called synchronously before the write, so its effects
                        // happen first. The write still goes ahead with wnd.ValueIndex whatever
                        // the handler does.
                        if(onPreSetupHandler != null)
                            onPreSetupHandler(controller, args);;

                        // Writes the chosen position as the raw value, as in the basic overload.
                        if (SetValueForController(controller, address, wnd.ValueIndex, itemName, "", 1, 0))
                        {

                            String str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                            InsertControllingData(controller.ConverterID, controller.ID, address, str);

                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                            bRet = true;
                        }
                        else
                        {
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
                catch (Exception excep)
                {
                    Util.Logging.PrintLog(string.Format("MainWindow::ChangeControllerListValueSetup() : {0}\n{1}", excep.Message, excep.StackTrace));

                    MessageBox.Show(excep.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    bRet = false;

                }

                return bRet;
            
        }
    }
}
