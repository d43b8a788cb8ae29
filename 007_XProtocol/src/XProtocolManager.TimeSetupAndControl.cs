/*
 * Presents modal setup dialogs for controller settings and writes what the user confirms back to
 * the controller. Each dialog is owned by Owner and pre-filled with the current value; when the
 * user presses OK, the input is scaled or packed and sent through SetValueForController,
 * SetContinuousValueForController, SetupChangeAdditionalInfo or SetCommandForController. Most
 * successful writes are then recorded with InsertControllingData before an "applied" message box
 * is shown. Two methods build a raw Write Multiple Registers frame themselves, with CDAB word
 * order and a CRC. RunControl and SetClock skip the dialogs and pass the call to the protocol
 * handler found in ProcessList under the controller's ProtocolKey.
 */
using XProtocol.ProcessProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Util;
using Util.Json;
using XProtocol.SetupWindows;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace XProtocol
{
    public partial class XProtocolManager
    {
        /// <summary>
        /// Static list shared by every instance of the class.
        /// </summary>
        private static List<string> NSList = new List<string>();
        /// <summary>
        /// Public static flag that any code can read or set.
        /// </summary>
        public static bool IsLoadAllProtocol = false;
        /// <summary>
        /// Marked volatile so a thread reading the shared instance sees the latest assignment
        /// rather than a cached value.
        /// </summary>
        private static volatile XProtocolManager _instance = null;
        /// <summary>
        /// Shared static object held alongside the instance field.
        /// </summary>
        static private Object syncRoot = new Object();

        /// <summary>
        /// Lets the user pick an entry from a list and saves the chosen index, as a decimal string,
        /// into the controller's additional_List under key. Returns true only when the dialog is
        /// confirmed and SetupChangeAdditionalInfo succeeds. Cancelling, a failed apply and any
        /// exception all return false.
        /// </summary>
        public bool ChangeControllerAdditionalInfoListValueSetup(Controller controller, string itemName, int curValue, ListValueItems values, string key)
        {
            // With no list to offer, the method returns false before any dialog opens.
            if (values == null)
                return false;

            bool returnValue = false;

            // curValue is used directly as the pre-selected index in the list.
            SetupWnd_ListValues wnd = new SetupWnd_ListValues();
            wnd.Owner = Owner;
            wnd.ItemName = itemName;
            wnd.ValueIndex = curValue;
            wnd.Values = values;

            try
            {
                // A cancelled or closed dialog skips every step below and leaves returnValue
                // false.
                if (wnd.ShowDialog() == true)
                {
                    // The key is overwritten if present and added otherwise, so repeated changes
                    // never throw a duplicate-key error. The entry is stored before the apply
                    // call, so it stays changed even when SetupChangeAdditionalInfo fails.
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = wnd.ValueIndex.ToString();
                    else
                        controller.additional_List.Add(key, wnd.ValueIndex.ToString());

                    // SetupChangeAdditionalInfo receives only the controller and the key, so it
                    // has to read the new value from additional_List, which is why that list is
                    // updated first.
                    if (SetupChangeAdditionalInfo(controller, key) == true)
                    {
                        string comment = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                        // The value lives in additional_List rather than in a register, so the
                        // record is written with tag address 0.
                        InsertControllingData(controller.ConverterID, controller.ID, 0, comment);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        // DisplayErrMsg is shown as it stands, so whatever message the failed call
                        // left there is what the user sees.
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log prefix names a different method, so search for this text rather than for
                // the method name when reading the logs.
                Logging.PrintLog("MainWindow::ChangeControllerListValueSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Edits a field inside a register in which only one bit of the field is set at a time. The
        /// dialog shows the position of that bit as a list index, and the chosen index is written
        /// back as a single set bit, with every bit outside mask_bits kept as it was.
        /// </summary>
        public bool ChangeControllerListValueSetupForMultiBits(Controller controller, string itemName, int curValue, ushort address, ListValueItems values, int mask_bits, int bit_numbers, int bit_offset)
        {
            // Nothing is shown and false is returned when there is no list, or when bit_numbers is
            // below 1 and the field would have no positions.
            if(values == null)
                return false;

            if (bit_numbers < 1)
                return false;

            bool returnValue = false;

            // Finds the lowest set bit of the masked field. For example, with mask_bits 0x0F00,
            // bit_offset 8 and curValue 0x0432, the field is 0x04, bit 2 is the first set bit, and
            // offset becomes 2. If no bit in the field is set, the loop runs out and offset ends
            // up equal to bit_numbers.
            int offset = 0;
            int selectedValue = curValue & mask_bits;
            selectedValue = selectedValue >> bit_offset;
            for (int i = 0; i < bit_numbers; i++)
            {
                if ((selectedValue & (1 << offset)) > 0)
                {
                    break;
                }
                offset++;
            }

            SetupWnd_ListValues wnd = new SetupWnd_ListValues();
            wnd.Owner = Owner;
            wnd.ItemName = itemName;
            // The bit position found above becomes the pre-selected list entry.
            wnd.ValueIndex = offset;
            wnd.Values = values;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    // Turns the chosen index back into one set bit. Continuing the example, index
                    // 3 gives 8, the bits outside the mask give 0x0032, and 8 shifted by 8 and
                    // combined with them gives 0x0832.
                    int modified_value = 1 << wnd.ValueIndex;
                    // Keeps every bit outside mask_bits, not only the upper byte, so the
                    // neighbouring fields in the same register keep their values.
                    int upper_byte = curValue & (~mask_bits);
                    modified_value = (modified_value << bit_offset) | upper_byte;
                        
                    // The result is cast to ushort, so any bits above 16 are dropped before the
                    // write.
                    if (SetValueForController(controller, address, (ushort)modified_value, itemName, "", 1, 0) == true)
                    {
                        string comment = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), wnd.NewItem);
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerListValueSetupForMultiBits() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same dialog-and-write flow as ChangeControllerSetup, but it writes through
        /// SetContinuousValueForController and passes value_count on to it. It has no pre-setup
        /// hook.
        /// </summary>
        public bool ChangeControllerSetupContinuousValue(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange, int value_count)
        {
            bool returnValue = false;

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
                    string newValue_str = wnd.newValue;
                    double newValue = System.Convert.ToDouble(newValue_str);
                    // Scales the value from display units to raw units. For example, 25.5 entered
                    // with multiply 10 becomes 255 before the write.
                    newValue *= multiply;

                    if (SetContinuousValueForController(controller, address, newValue, itemName, unit, multiply, 0, value_count) == true)
                    {
                        // Dividing by multiply again turns the value back into display units for
                        // the record, so 255 is logged as 25.5.
                        string comment = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Asks the user for a value, scales it by multiply and writes it to a single register.
        /// Before the write, onPreSetupHandler (if one is given) receives a ControllerSetupArgs
        /// that describes the pending write.
        /// </summary>
        public bool ChangeControllerSetup(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange, OnPreControllerSetupDelegate onPreSetupHandler)
        {
            bool returnValue = false;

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
                    string newValue_str = wnd.newValue;
                    double newValue = System.Convert.ToDouble(newValue_str);
                    newValue *= multiply;
                    // Bundles the pending write so the handler and the later steps all read the
                    // same values.
                    ControllerSetupArgs args = new ControllerSetupArgs(controller, address, newValue, itemName, unit, multiply);

                    // A null handler is skipped by the null-conditional call. The handler runs
                    // before anything is sent.
                    onPreSetupHandler?.Invoke(controller, args);

                    // Address and value are read from args after the handler returns. Item name,
                    // unit and multiply are still taken from the method parameters for the write
                    // itself.
                    if (SetValueForController(controller, args.Address, args.Value, itemName, unit, multiply, 0) == true)
                    {
                        // The record, unlike the write, takes the item name, unit, address and
                        // multiply from args, so a handler that changed them changes what gets
                        // logged.
                        string comment = GetControllingString(controller, args.ItemName, args.Unit, args.Address, args.Value / args.Multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, args.Address, comment);
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeControllerSetup() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Writes one entered value to every address in arrAddress, in order. The write stops at
        /// the first failure and returns false; addresses written before that failure keep the new
        /// value and no record is made.
        /// </summary>
        public bool ChangeSetupMultiAddress(Controller controller, string itemName, string curValue, string unit, ushort[] arrAddress, double multiply, string readme, double lowerRange, double upperRange)
        {
            bool returnValue = false;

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
                    string newValue_str = wnd.newValue;
                    double newValue = System.Convert.ToDouble(newValue_str);
                    newValue *= multiply;
                    // The comment is built once, from the first address, and passed in place of
                    // the item name for every write. An empty array throws here, and the catch
                    // below reports it.
                    string comment = GetControllingString(controller, itemName, unit, arrAddress[0], newValue / multiply);

                    // Each write passes 5 as the last argument, where the single-register methods
                    // pass 0.
                    foreach (var address in arrAddress)
                        if (SetValueForController(controller, address, newValue, comment, unit, multiply, 5) == false)
                        {
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }

                    returnValue = true;

                    // A single record covers the whole group and is filed under the first address.
                    InsertControllingData(controller.ConverterID, controller.ID, arrAddress[0], comment);
                    MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeSetupMultiAddress() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same flow as ChangeControllerSetup without a pre-setup hook, but it sets IsEng on the
        /// dialog and uses fixed captions instead of resource strings. Exceptions are shown to the
        /// user but not logged.
        /// </summary>
        public bool ChangeControllerSetupEng(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange)
        {
            bool returnValue = false;

            SetupValueWnd wnd = new SetupValueWnd();
            // Set before the other properties, while the dialog is being configured.
            wnd.IsEng = true;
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
                    string newValue_str = wnd.newValue;
                    double newValue = System.Convert.ToDouble(newValue_str);
                    newValue *= multiply;

                    if (SetValueForController(controller, address, newValue, itemName, unit, multiply, 0) == true)
                    {
                        string comment = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), "Apply", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Edits a time that is stored as two bytes in one register. Minutes go in the low byte and
        /// hours in the high byte.
        /// </summary>
        public bool ChangeControllerSetupTwoBytesTimeValue(Controller controller, string itemName, byte hour, byte min, ushort address)
        {
            bool returnValue = false;

            SetupWnd_Time wnd = new SetupWnd_Time();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    // BitConverter reads the array in the machine's byte order. On a little-endian
                    // host, 13:45 becomes 13*256+45 = 3373 (0x0D2D).
                    ushort newValue = BitConverter.ToUInt16(new byte[] { (byte)wnd.Min, (byte)wnd.Hour }, 0);
                    if (SetValueForController(controller, address, newValue, itemName, "", 1, 0) == true)
                    {
                        // The record shows hours and minutes as the dialog returned them, not the
                        // packed register value.
                        string comment = string.Format("{0} {1}: {2}{3} {4}{5}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hours"), wnd.Min, Res2Str("minute"));
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), "Apply", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same packing and write as ChangeControllerSetupTwoBytesTimeValue, but it uses the
        /// SetupWnd_Time24 dialog.
        /// </summary>
        public bool ChangeControllerSetupTwoBytesTime24Value(Controller controller, string itemName, byte hour, byte min, ushort address)
        {
            bool returnValue = false;

            SetupWnd_Time24 wnd = new SetupWnd_Time24();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    // Minutes in the low byte and hours in the high byte, as in the other two-byte
                    // time methods.
                    ushort newValue = BitConverter.ToUInt16(new byte[] { (byte)wnd.Min, (byte)wnd.Hour }, 0);
                    if (SetValueForController(controller, address, newValue, itemName, "", 1, 0) == true)
                    {
                        string comment = string.Format("{0} {1}: {2}{3} {4}{5}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hours"), wnd.Min, Res2Str("minute"));
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), "Apply", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same as ChangeControllerSetupTwoBytesTime24Value except for the resource key used for
        /// the hour label in the record.
        /// </summary>
        public bool ChangeControllerSetupTwoBytesTime24HourValue(Controller controller, string itemName, byte hour, byte min, ushort address)
        {
            bool returnValue = false;

            SetupWnd_Time24 wnd = new SetupWnd_Time24();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    ushort newValue = BitConverter.ToUInt16(new byte[] { (byte)wnd.Min, (byte)wnd.Hour }, 0);
                    if (SetValueForController(controller, address, newValue, itemName, "", 1, 0) == true)
                    {
                        // Uses the "hour" key here, where the other two-byte time methods use
                        // "hours".
                        string comment = string.Format("{0} {1}: {2}{3} {4}{5}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hour"), wnd.Min, Res2Str("minute"));
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), "Apply", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same packing and write as the other two-byte time methods, but it uses the
        /// SetupWnd_Time25 dialog.
        /// </summary>
        public bool ChangeControllerSetupTwoBytesTime25Value(Controller controller, string itemName, byte hour, byte min, ushort address)
        {
            bool returnValue = false;

            SetupWnd_Time25 wnd = new SetupWnd_Time25();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    // Minutes in the low byte and hours in the high byte, as above.
                    ushort newValue = BitConverter.ToUInt16(new byte[] { (byte)wnd.Min, (byte)wnd.Hour }, 0);
                    if (SetValueForController(controller, address, newValue, itemName, "", 1, 0) == true)
                    {
                        string comment = string.Format("{0} {1}: {2}{3} {4}{5}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hours"), wnd.Min, Res2Str("minute"));
                        InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                        MessageBox.Show(Res2Str("applied"), "Apply", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Writes hours and minutes to two separate registers, hours first. Each successful write
        /// is recorded on its own.
        /// </summary>
        public bool ChangeControllerSetupTwoAddressTimeValue(Controller controller, string itemName, byte hour, ushort houraddress, byte min, ushort minaddress)
        {
            bool returnValue = false;

            SetupWnd_Time wnd = new SetupWnd_Time();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    // The byte values are passed to SetValueForController as they are, with
                    // multiply 1.
                    byte newValueMin = wnd.Min;
                    byte newValueHour = wnd.Hour;

                    // If the hour write fails, the minute write is never tried.
                    if (SetValueForController(controller, houraddress, newValueHour, itemName, "", 1, 0) == true)
                    {
                        string comment = string.Format("{0} {1}: {2}{3}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hours"));
                        InsertControllingData(controller.ConverterID, controller.ID, houraddress, comment);

                        // If the minute write fails, the hour has already been written and
                        // recorded, yet the method still reports an error and returns false.
                        if (SetValueForController(controller, minaddress, newValueMin, itemName, "", 1, 0) == true)
                        {
                            comment = string.Format("{0} {1}: {2}{3}", itemName, Res2Str("changed"), wnd.Min, Res2Str("minute"));
                            InsertControllingData(controller.ConverterID, controller.ID, minaddress, comment);
                            returnValue = true;
                        }
                    }
                    // One message covers both writes. The error box is shown whichever of the two
                    // writes failed.
                    if (returnValue == true)
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                    else
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeSetupMultiAddress() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same two-register flow as ChangeControllerSetupTwoAddressTimeValue, but hour and minute
        /// are ints and the SetupWnd_Int_Time dialog is used.
        /// </summary>
        public bool ChangeControllerSetupTwoAddressIntTimeValue(Controller controller, string itemName, int hour, ushort houraddress, int min, ushort minaddress)
        {
            bool returnValue = false;

            SetupWnd_Int_Time wnd = new SetupWnd_Int_Time();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    int newValueMin = wnd.Min;
                    int newValueHour = wnd.Hour;

                    // Hours are written and recorded before minutes, so a failed minute write
                    // leaves the new hour in place and returns false.
                    if (SetValueForController(controller, houraddress, newValueHour, itemName, "", 1, 0) == true)
                    {
                        string comment = string.Format("{0} {1}: {2}{3}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hours"));
                        InsertControllingData(controller.ConverterID, controller.ID, houraddress, comment);

                        if (SetValueForController(controller, minaddress, newValueMin, itemName, "", 1, 0) == true)
                        {
                            comment = string.Format("{0} {1}: {2}{3}", itemName, Res2Str("changed"), wnd.Min, Res2Str("minute"));
                            InsertControllingData(controller.ConverterID, controller.ID, minaddress, comment);
                            returnValue = true;
                        }
                    }
                    if (returnValue == true)
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                    else
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeSetupMultiAddress() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets a start time in two registers after checking that it differs from the end time
        /// given by ehour and emin. When the two are equal nothing is written, a notice is shown,
        /// and false is returned.
        /// </summary>
        public bool ChangeControllerSetupTwoAddress24TimeValue(Controller controller, string itemName, byte hour, ushort houraddress, byte min, ushort minaddress, byte ehour, ushort ehouraddress, byte emin, ushort eminaddress)
        {
            bool returnValue = false;

            SetupWnd_Time24 wnd = new SetupWnd_Time24();
            wnd.Owner = Owner;
            wnd.Hour = hour;
            wnd.Min = min;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    byte newValueMin = wnd.Min;
                    byte newValueHour = wnd.Hour;
                    // Only exact equality of both hour and minute is rejected. Any other start
                    // time, including one later than the end time, goes through.
                    if (newValueHour == ehour && newValueMin == emin)
                    {
                        MessageBox.Show(Res2Str("cannot_be_set_equal"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        // The && short-circuits, so the minute is written only if the hour write
                        // succeeded. A failed minute write still leaves the new hour in place.
                        if (SetValueForController(controller, houraddress, newValueHour, itemName, "", 1, 0) == true
                            && SetValueForController(controller, minaddress, newValueMin, itemName, "", 1, 0) == true)
                        {
                            // Hours and minutes go into a single record filed under the hour
                            // address.
                            string comment = string.Format("{0} {1}: {2}{3}{4}{5}", itemName, Res2Str("changed"), wnd.Hour, Res2Str("hour"), wnd.Min, Res2Str("minute"));
                            InsertControllingData(controller.ConverterID, controller.ID, houraddress, comment);
                            returnValue = true;
                        }
                        if (returnValue == true)
                            MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        else
                            MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("MainWindow::ChangeSetupMultiAddress() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Signature for recording a control action against a converter, a controller and a tag
        /// address.
        /// </summary>
        public delegate void InsertControllingDataDelegate(UInt16 converter_id, byte controller_id, UInt16 tagAddress, string comment);
        /// <summary>
        /// Signature for sending a raw packet of the given length to a controller addressed by its
        /// converter and ID. It returns whether the send succeeded.
        /// </summary>
        public delegate bool SetCommandForControllerDelegate(UInt16 converter_id, byte controller_id, byte[] packet, int packet_length);
        /// <summary>
        /// Signature for sending a raw packet to a controller object, with the register address and
        /// a description of the change.
        /// </summary>
        public delegate bool SetCommandForControllerDelegate2(Common.Controller controller, byte[] packet, int packet_length, ushort address, string comment);
        /// <summary>
        /// Signature of the hook that ChangeControllerSetup calls with the pending write before
        /// anything is sent.
        /// </summary>
        public delegate void OnPreControllerSetupDelegate(object sender, ControllerSetupArgs e);

        /// <summary>
        /// Writes a value with no dialog and no scaling (multiply 1). On success it records the
        /// change and shows "applied". On failure it shows nothing and does not return a result.
        /// </summary>
        public void DirectlyChangeValue(Controller controller, ushort address, double value, string comment)
        {
            if (SetValueForController(controller, address, value, comment, "", 1, 5) == true)
            {
                InsertControllingData(controller.ConverterID, controller.ID, address, comment);
                MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Looks up the protocol handler for the controller and passes it the run or stop request.
        /// Nothing here catches the exception, so callers must handle an unknown ProtocolKey.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            IProcessProtocolData protocol = null;
            if (ProcessList.ContainsKey(controller.ProtocolKey))
                protocol = ProcessList[controller.ProtocolKey];
            else
            {
                // A plain Exception is thrown when ProcessList has no entry for the controller's
                // ProtocolKey.
                throw new Exception("Protocol not found");
            }
            protocol.RunControl(controller, bRun);
        }


        /// <summary>
        /// Same lookup as RunControl, then the protocol handler sets the controller's clock. An
        /// unknown ProtocolKey throws to the caller.
        /// </summary>
        public void SetClock(Controller controller)
        {
            IProcessProtocolData protocol = null;
            if (ProcessList.ContainsKey(controller.ProtocolKey))
                protocol = ProcessList[controller.ProtocolKey];
            else
            {
                throw new Exception("Protocol not found");
            }
            protocol.SetClock(controller);
        }

        /// <summary>
        /// Writes a 32-bit value across two registers by building the whole frame here instead of
        /// calling SetValueForController. The frame is 13 bytes: ID, function, address (2),
        /// register count (2), byte count, 4 data bytes and a 2-byte CRC.
        /// </summary>
        public bool ChangeControllerSetup_IntCDAB(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange)
        {
            bool returnValue = false;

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
                    string newValue_str = wnd.newValue;
                    double newValue = System.Convert.ToDouble(newValue_str);
                    newValue *= multiply;

                    // Write Multiple Registers Command
                    int packet_length = 13;
                    byte[] packet = new byte[packet_length];
                    packet[0] = controller.ID;          // Id
                    packet[1] = 0x10;                   // Write Multiple Registers
                    // On a little-endian host, taking byte 1 and then byte 0 puts the high byte
                    // first, giving a big-endian address.
                    byte[] bTmp = BitConverter.GetBytes(address);
                    packet[2] = bTmp[1];
                    packet[3] = bTmp[0];                // Address
                    // Two 16-bit registers hold the four data bytes.
                    bTmp = BitConverter.GetBytes((ushort)2);
                    packet[4] = bTmp[1];
                    packet[5] = bTmp[0];                // Write Count
                    packet[6] = 4;                      // 4 bytes data
                    int idx = 7;
                    // The cast to uint drops any fractional part of the scaled value. For example,
                    // 12.5 with multiply 10 gives 125.
                    byte[] value_bytes = BitConverter.GetBytes((uint)newValue);
                    // Word order is CDAB. On a little-endian host, 0x12345678 gives bytes 78 56 34
                    // 12 from GetBytes, and they are sent as 56 78 12 34, with the low word first
                    // and each word big-endian.
                    packet[idx] = value_bytes[1];         // data
                    packet[idx + 1] = value_bytes[0];
                    packet[idx + 2] = value_bytes[3];         // data
                    packet[idx + 3] = value_bytes[2];
                    // The CRC covers the first 11 bytes, everything except its own two slots.
                    ushort crc = Util.CRC.GetCRC16(packet, packet_length - 2);
                    byte[] bCRC = BitConverter.GetBytes(crc);
                    // The CRC is placed in the last two bytes, using the same byte-1-then-byte-0
                    // order as the address.
                    packet[idx + 4] = bCRC[1];
                    packet[idx + 5] = bCRC[0];

                    // The comment goes to SetCommandForController along with the address. Unlike
                    // the other setup methods, this method does not call InsertControllingData
                    // itself.
                    string comment = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                    if (SetCommandForController(controller, packet, packet.Length, address, comment) == true)
                    {
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("XProtocolManager::ChangeControllerSetup_UIntCDAB() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Same frame-building write as ChangeControllerSetup_IntCDAB, but the dialog can also
        /// offer one preset value. When the user chooses that preset, singleMatchedValue is sent as
        /// it is instead of the typed entry.
        /// </summary>
        public bool ChangeControllerSetup_IntCDAB_SingleMatchedValue(Controller controller, string itemName, string curValue, string unit, ushort address, double multiply, string readme, double lowerRange, double upperRange, double singleMatchedValue, string singleMatchedValueItem, bool bSingleMatchedValue)
        {
            bool returnValue = false;

            SetupWnd_SingleMatchedValue wnd = new SetupWnd_SingleMatchedValue();
            wnd.Owner = Owner;
            wnd.ItemTitle = itemName;
            wnd.CurValue = curValue;
            wnd.Unit = unit;
            wnd.Readme = readme;
            wnd.LowerRange = lowerRange;
            wnd.UpperRange = upperRange;
            wnd.Multiply = multiply;
            // bSingleMatchedValue sets the initial state of the preset option. The value that is
            // used is whatever the dialog reports after it closes.
            wnd.IsSingleMatchedValue = bSingleMatchedValue;
            wnd.SingleMatchedValueName = singleMatchedValueItem;

            try
            {
                if (wnd.ShowDialog() == true)
                {
                    string newValue_str = string.Empty;
                    double newValue = 0;
                    // The preset branch does not apply multiply, so singleMatchedValue must
                    // already be in raw register units.
                    if (wnd.IsSingleMatchedValue)
                    {
                        newValue_str = singleMatchedValueItem;
                        // For example, a preset of 100 with multiply 10 sends 100 and is later
                        // recorded as 10.
                        newValue = singleMatchedValue;
                    }
                    else
                    {
                        // A typed entry is parsed and scaled just as in
                        // ChangeControllerSetup_IntCDAB, and text that cannot be parsed ends in
                        // the catch block.
                        newValue_str = wnd.NewValue;
                        newValue = System.Convert.ToDouble(newValue_str);
                        newValue *= multiply;
                    }

                    // Write Multiple Registers Command
                    int packet_length = 13;
                    byte[] packet = new byte[packet_length];
                    packet[0] = controller.ID;          // Id
                    packet[1] = 0x10;                   // Write Multiple Registers
                    byte[] bTmp = BitConverter.GetBytes(address);
                    packet[2] = bTmp[1];
                    packet[3] = bTmp[0];                // Address
                    bTmp = BitConverter.GetBytes((ushort)2);
                    packet[4] = bTmp[1];
                    packet[5] = bTmp[0];                // Write Count
                    packet[6] = 4;                      // 4 bytes data
                    int idx = 7;
                    // From here on the frame is built exactly as in ChangeControllerSetup_IntCDAB,
                    // with the same CDAB data order and the same CRC placement.
                    byte[] value_bytes = BitConverter.GetBytes((uint)newValue);
                    packet[idx] = value_bytes[1];         // data
                    packet[idx + 1] = value_bytes[0];
                    packet[idx + 2] = value_bytes[3];         // data
                    packet[idx + 3] = value_bytes[2];
                    ushort crc = Util.CRC.GetCRC16(packet, packet_length - 2);
                    byte[] bCRC = BitConverter.GetBytes(crc);
                    packet[idx + 4] = bCRC[1];
                    packet[idx + 5] = bCRC[0];

                    // For the record, the value is divided by multiply, including when the
                    // unscaled preset value was sent.
                    string comment = GetControllingString(controller, itemName, unit, address, newValue / multiply);
                    if (SetCommandForController(controller, packet, packet.Length, address, comment) == true)
                    {
                        MessageBox.Show(Res2Str("applied"), Res2Str("msg"), MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show(DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("XProtocolManager::ChangeControllerSetup_UIntCDAB() : " + ex.Message + "\n" + ex.StackTrace);
                MessageBox.Show(ex.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                returnValue = false;
            }

            return returnValue;
        }
    }
}
