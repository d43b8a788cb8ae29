/*
 * Decodes status for a drain-pump controller with ten sensor channels and keeps the ten sensor
 * names that label them. CheckControllerIsRunning, CheckControllerIsWarning, CheckWarningData and
 * UpdateUIForControllerItem test single bits in the polled packet at converter address positions
 * 236, 237, 254 and 255. The names sit as a string dictionary under the "DRPUMP" key of
 * controller.additional_List. InitAdditionalData seeds them, and SetAdditionalData and
 * GetAdditionalData carry them as JSON. That dictionary must exist before CheckWarningData or
 * GetControllerItem runs, since both index it without checks. Trend logging, Excel export, polling
 * and printing members return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
internal class PT_DRAINPUMPV24 : BaseProcessProtocolData, IProcessProtocolData
{
/// <summary>
/// Holds the single shared handler; volatile makes a reference published inside the lock visible
/// fully constructed to threads that read it outside the lock.
/// </summary>
private static volatile PT_DRAINPUMPV24 _instance = null;
private static object syncRoot = new object();

public static PT_DRAINPUMPV24 Instance()
{
    // Double-checked locking: the outer test skips the lock once the instance exists, and the
    // inner test stops two threads that both passed the outer test from each creating one.
    if (_instance == null)
    {
        lock (syncRoot)
        {
            if (_instance == null)
                _instance = new PT_DRAINPUMPV24();
        }
    }
    return _instance;
}

/// <summary>
/// Returns -1 when items is null. Otherwise it refills items with one entry per set warning bit and
/// returns how many there are.
/// </summary>
public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
{
    if (items == null)
        return -1;

    // Clearing first keeps the Add calls below from failing on keys left from an earlier call,
    // since keys 0–9 are fixed per channel.
    items.Clear();
    Dictionary<string, string> addr = (Dictionary<string, string>)controller.additional_List["DRPUMP"];

    // In word 237 the second byte carries channels 1–8 in bits 0–7, and bits 0–1 of the first byte
    // carry channels 9–10. Example: data[addrPos + 1] = 0x05 and data[addrPos] = 0x02 add keys 0
    // (S1), 2 (S3) and 9 (S10), and the method returns 3.
    int addrPos = Util.CalAddress.mGetConverterAddressPos(237);
    if ((data[addrPos + 1] & (1 << 0)) > 0) items.Add(0, addr["S1"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 1)) > 0) items.Add(1, addr["S2"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 2)) > 0) items.Add(2, addr["S3"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 3)) > 0) items.Add(3, addr["S4"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 4)) > 0) items.Add(4, addr["S5"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 5)) > 0) items.Add(5, addr["S6"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 6)) > 0) items.Add(6, addr["S7"] + Res2Str("check"));
    if ((data[addrPos + 1] & (1 << 7)) > 0) items.Add(7, addr["S8"] + Res2Str("check"));
    if ((data[addrPos] & (1 << 0)) > 0) items.Add(8, addr["S9"] + Res2Str("check"));
    if ((data[addrPos] & (1 << 1)) > 0) items.Add(9, addr["S10"] + Res2Str("check"));
    return items.Count();
}

public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
{
    // Running is bit 0 of the second byte of word 236, the same word RunControl writes through
    // ChangeBit.
    int addr = Util.CalAddress.mGetConverterAddressPos(236);
    if ((data[addr + 1] & (1 << 0)) > 0)
        return true;
    return false;
}

public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
{
    int addrPos = Util.CalAddress.mGetConverterAddressPos(237);
    // Any set bit in either byte of word 237 counts as a warning, including bits that
    // CheckWarningData maps to no channel, so this can be true while CheckWarningData returns 0.
    if ((data[addrPos] & 0xFF) > 0 || (data[addrPos + 1] & 0xFF) > 0)
        return true;
    return false;
}

/// <summary>
/// Trend logging and the members below through PrintLogData do nothing for this controller and only
/// return fixed values: null, 0, empty string, false, -1, or true for ExcelPrintData.
/// </summary>
public void TrendDataLogging(Common.Controller controller)
{
    return;
}

public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
{    
    return null;
}

public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
{
    return true;
}

public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
{
    return null;
}

private void ExcelBaseLayoutForAirConV278Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
{
}

private void ExcelPrintDataForAirConV278Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
{
}

public int GetTrendDataItems(Common.Controller controller, List<string> items)
{
    return 0;
}

public ushort GetTrendDataItemAddress(int index)
{
    return 0;
}

public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
{
    return "";
}

public int GetPollingDataCount()
{
    return -1;
}

public byte[] GetPollingData(byte id, int index)
{
    return null;
}

public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
{
    return false;
}

/// <summary>
/// Fixed width of 200 that callers use for this controller's print page.
/// </summary>
public int GetPrintPageWidth()
{
    return 200;
}

public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
{
}

/// <summary>
/// The view is initialised before it is returned, so callers get a view that is ready to show.
/// </summary>
public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
{
    DetailView.BaseDetailView view = new DetailView.DV_DRPUMP_V240(controller);
    view.InitializeUI();
    return view;
}

public XControls.ControllerItem GetControllerItem(Common.Controller controller)
{
    // The ten sensor names become the item's channel labels, in order S1 to S10.
    Dictionary<string, string> addr = (Dictionary<string, string>)controller.additional_List["DRPUMP"];
    return new XControls.DRPumpControllerItem(controller.ConverterID, controller.ID, controller.Name, addr["S1"], addr["S2"], addr["S3"], addr["S4"], addr["S5"],
                                               addr["S6"], addr["S7"], addr["S8"], addr["S9"], addr["S10"], false, false, false);
}

public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
{
    // Items of any other type are ignored; only a DRPumpControllerItem is reset to its no-reply
    // state.
    XControls.DRPumpControllerItem drItem = item as XControls.DRPumpControllerItem;
    if (drItem != null)
        drItem.InitDataForNoReply();
}

public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
{
    byte[] arr = new byte[2];

    XControls.DRPumpControllerItem drItem = item as XControls.DRPumpControllerItem;

    // Warning flags use the same bit layout as CheckWarningData: channels 1–8 in the second byte
    // of word 237, and channels 9–10 in bits 0–1 of the first byte.
    int addrPos = Util.CalAddress.mGetConverterAddressPos(237);
    drItem.IsCtrl1Warning = (packet[addrPos + 1] & (1 << 0)) > 0;
    drItem.IsCtrl2Warning = (packet[addrPos + 1] & (1 << 1)) > 0;
    drItem.IsCtrl3Warning = (packet[addrPos + 1] & (1 << 2)) > 0;
    drItem.IsCtrl4Warning = (packet[addrPos + 1] & (1 << 3)) > 0;
    drItem.IsCtrl5Warning = (packet[addrPos + 1] & (1 << 4)) > 0;
    drItem.IsCtrl6Warning = (packet[addrPos + 1] & (1 << 5)) > 0;
    drItem.IsCtrl7Warning = (packet[addrPos + 1] & (1 << 6)) > 0;
    drItem.IsCtrl8Warning = (packet[addrPos + 1] & (1 << 7)) > 0;
    drItem.IsCtrl9Warning = (packet[addrPos] & (1 << 0)) > 0;
    drItem.IsCtrl10Warning = (packet[addrPos] & (1 << 1)) > 0;

    // On states for channels 1–8 are bits 0–7 of the second byte of word 254.
    addrPos = Util.CalAddress.mGetConverterAddressPos(254);
    drItem.IsCtrl1ON = (packet[addrPos + 1] & (1 << 0)) > 0;
    drItem.IsCtrl2ON = (packet[addrPos + 1] & (1 << 1)) > 0;
    drItem.IsCtrl3ON = (packet[addrPos + 1] & (1 << 2)) > 0;
    drItem.IsCtrl4ON = (packet[addrPos + 1] & (1 << 3)) > 0;
    drItem.IsCtrl5ON = (packet[addrPos + 1] & (1 << 4)) > 0;
    drItem.IsCtrl6ON = (packet[addrPos + 1] & (1 << 5)) > 0;
    drItem.IsCtrl7ON = (packet[addrPos + 1] & (1 << 6)) > 0;
    drItem.IsCtrl8ON = (packet[addrPos + 1] & (1 << 7)) > 0;

    // Channels 9–10 continue in bits 0–1 of the second byte of the next word, 255, not in the
    // first byte of 254.
    addrPos = Util.CalAddress.mGetConverterAddressPos(255);
    drItem.IsCtrl9ON = (packet[addrPos + 1] & (1 << 0)) > 0;
    drItem.IsCtrl10ON = (packet[addrPos + 1] & (1 << 1)) > 0;

    drItem.IsRunning = controller.IsRunning;
    // The overall warning flag comes from bit 1 of the fixed packet offset 118, not from word 237.
    if ((packet[118] & (1 << 1)) > 0) drItem.IsWarning = true;
    else drItem.IsWarning = false;
    // A packet has arrived, so the item is marked connected.
    drItem.IsConnected = true;
}

public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
{
    // Floor-plan drawing is passed to a shared FPP handler instance together with the same packet.
    FPPProcess.FPP_DPDDC400RV240001.Instance.UpdateFPP(panel, controller, packet);
}

public override void InitAdditionalData(Common.Controller controller)
{
    // Placeholder names that GetControllerItem and CheckWarningData use until SetAdditionalData
    // stores user-supplied names.
    Dictionary<string, string> item = new Dictionary<string, string>();

    item.Add("S1", "Sensor1 Name");
    item.Add("S2", "Sensor2 Name");
    item.Add("S3", "Sensor3 Name");
    item.Add("S4", "Sensor4 Name");
    item.Add("S5", "Sensor5 Name");
    item.Add("S6", "Sensor6 Name");
    item.Add("S7", "Sensor7 Name");
    item.Add("S8", "Sensor8 Name");
    item.Add("S9", "Sensor9 Name");
    item.Add("S10", "Sensor10 Name");

    UpdateDictionaryValue(controller.additional_List, "DRPUMP", item);
}

public override void SetAdditionalData(Common.Controller controller, string key, Object data)
{
    // Other keys are ignored. Each of S1–S10 must be present in the JSON, because GetValue returns
    // null for a missing property and the ToString call then throws.
    if (key == "DRPUMP")
    {
        Newtonsoft.Json.Linq.JObject item = Newtonsoft.Json.Linq.JObject.Parse((string)data);
        // An existing dictionary is updated in place, so any code that already holds that
        // dictionary sees the new names.
        if (controller.additional_List.ContainsKey(key))
        {
            Dictionary<string, string> addr = (Dictionary<string, string>)controller.additional_List[key];
            addr["S1"] = item.GetValue("S1").ToString();
            addr["S2"] = item.GetValue("S2").ToString();
            addr["S3"] = item.GetValue("S3").ToString();
            addr["S4"] = item.GetValue("S4").ToString();
            addr["S5"] = item.GetValue("S5").ToString();
            addr["S6"] = item.GetValue("S6").ToString();
            addr["S7"] = item.GetValue("S7").ToString();
            addr["S8"] = item.GetValue("S8").ToString();
            addr["S9"] = item.GetValue("S9").ToString();
            addr["S10"] = item.GetValue("S10").ToString();
        }
        else
        {
            // With no entry yet, a new dictionary is built and stored under the key.
            Dictionary<string, string> addr = new Dictionary<string, string>();
            addr.Add("S1", item.GetValue("S1").ToString());
            addr.Add("S2", item.GetValue("S2").ToString());
            addr.Add("S3", item.GetValue("S3").ToString());
            addr.Add("S4", item.GetValue("S4").ToString());
            addr.Add("S5", item.GetValue("S5").ToString());
            addr.Add("S6", item.GetValue("S6").ToString());
            addr.Add("S7", item.GetValue("S7").ToString());
            addr.Add("S8", item.GetValue("S8").ToString());
            addr.Add("S9", item.GetValue("S9").ToString());
            addr.Add("S10", item.GetValue("S10").ToString());
            UpdateDictionaryValue(controller.additional_List, key, addr);
        }
    }
}

public override string GetAdditionalData(Common.Controller controller, string key)
{
    // An empty string is returned when the key is absent or is not "DRPUMP".
    if (controller.additional_List.ContainsKey(key))
    {
        if (key == "DRPUMP")
        {
            Dictionary<string, string> addr = (Dictionary<string, string>)controller.additional_List[key];
            Newtonsoft.Json.Linq.JObject item = new Newtonsoft.Json.Linq.JObject();
            item.Add("S1", addr["S1"]);
            item.Add("S2", addr["S2"]);
            item.Add("S3", addr["S3"]);
            item.Add("S4", addr["S4"]);
            item.Add("S5", addr["S5"]);
            item.Add("S6", addr["S6"]);
            item.Add("S7", addr["S7"]);
            item.Add("S8", addr["S8"]);
            item.Add("S9", addr["S9"]);
            item.Add("S10", addr["S10"]);
            // Compact JSON such as {"S1":"Sensor1 Name",...,"S10":"Sensor10 Name"}, the same shape
            // that SetAdditionalData parses.
            return item.ToString(Newtonsoft.Json.Formatting.None);
    	} 
    }
    return string.Empty;
}

public void RunControl(Common.Controller controller, bool bRun)
{
    // Passes the run state to XProtocolManager.ChangeBit for word 236 with bit argument 1, along
    // with the localized "run_handling" text and the "Run" and "Stop" strings.
    XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
}

public void SetClock(Common.Controller controller)
{
	// Clock setting does nothing for this controller.
	return;
}
}
}
