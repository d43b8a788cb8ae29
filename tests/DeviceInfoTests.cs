/*
 * Checks that DeviceInfo writes a set of converters, their controllers and the controllers'
 * additional lists to an XML file next to the Common assembly and reads them back. Each test saves
 * through one DeviceInfo and restores through a new one, which reports what it reads only by
 * raising its Restore events. The handlers record what they receive, and the asserts compare that
 * with what was saved. Both tests use the same file path and delete the file in finally, so it is
 * removed even when an assert fails.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Xunit;

namespace Tests
{
    public class DeviceInfoTests
    {
        [Fact]
        public void SavesAndRestoresConvertersWithTheirControllers()
        {
            // DeviceInfo keeps its file beside Common.dll, named as DeviceInfo writes it.
            string file = string.Format(@"{0}\{1}", Path.GetDirectoryName(typeof(DeviceInfo).Assembly.Location), "DeviceInfo.xml");
            try
            {
                // The client converter holds two controllers, and the server converter holds one
                // controller that carries additional lists, so each restore event gets called.
                TCPClientConverter client = new TCPClientConverter { ID = 1, Name = "line A", Remark = "r", IP = "127.0.0.1", Port = 4001, UseVirtualController = true };
                client.AddController(new Controller { ID = 1, Name = "cooler", ProtocolKey = "UCDDC2011SV260001", StartTagAddress = 200, EndTagAddress = 249 });
                client.AddController(new Controller { ID = 2, Name = "aircon", ProtocolKey = "ACDDC400V278001", StartTagAddress = 200, EndTagAddress = 279, IsSMSSend = true });
                TCPServerConverter server = new TCPServerConverter { ID = 2, Name = "line B", Port = 4002 };
                Controller chiller = new Controller { ID = 9, Name = "chiller", ProtocolKey = "CHDDC2012SV300001", StartTagAddress = 200, EndTagAddress = 239 };
                chiller.AddAdditionalList("alarm", new Dictionary<string, string> { { "a", "1" }, { "b", "2" } });
                chiller.AddAdditionalList("unused", new Dictionary<string, string>());
                server.AddController(chiller);

                new DeviceInfo().SaveALLDeviceInfo(new Dictionary<ushort, ConverterBase> { { 1, client }, { 2, server } });

                DeviceInfo info = new DeviceInfo();
                Assert.True(info.HasDeviceInfo());
                List<ConverterBase> converters = new List<ConverterBase>();
                List<string> controllers = new List<string>();
                List<string> additional = new List<string>();
                info.RestoreConverterBaseEvent += c => { converters.Add(c); return c; };
                info.RestoreControllerEvent += (cid, id, name, key, remark, start, end, sms) =>
                {
                    // Each record reads "converter/controller name key start-end sms", for example
                    // "1/1 cooler UCDDC2011SV260001 200-249 False".
                    controllers.Add(string.Format("{0}/{1} {2} {3} {4}-{5} {6}", cid, id, name, key, start, end, sms));
                    return null;
                };
                info.RestoreControllerAddtionalInfoEvent += (cid, id, name, key, remark, start, end, sms, dataKey, list) =>
                {
                    additional.Add(string.Format("{0}/{1} {2} {3}={4}", cid, id, name, dataKey, string.Join(",", list)));
                    return null;
                };
                info.RestoreDeviceInfo();

                // Converters must come back in the order they were saved: the client under key 1,
                // then the server under key 2.
                Assert.Equal(2, converters.Count);
                TCPClientConverter c1 = Assert.IsType<TCPClientConverter>(converters[0]);
                Assert.Equal("127.0.0.1", c1.IP);
                Assert.Equal(4001, c1.Port);
                Assert.Equal("line A", c1.Name);
                Assert.True(c1.UseVirtualController);
                TCPServerConverter c2 = Assert.IsType<TCPServerConverter>(converters[1]);
                Assert.Equal(4002, c2.Port);
                // UseVirtualController was never set on the server, so it must come back false.
                Assert.False(c2.UseVirtualController);

                Assert.Equal(new[]
                {
                    "1/1 cooler UCDDC2011SV260001 200-249 False",
                    "1/2 aircon ACDDC400V278001 200-279 True",
                }, controllers);
                // The chiller's lists come back under converter 2 and controller 9, with their
                // values joined by commas.
                Assert.Equal(new[] { "2/9 chiller alarm=1,2", "2/9 chiller unused=" }, additional);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ASerialConverterKeepsItsParity()
        {
            string file = string.Format(@"{0}\{1}", Path.GetDirectoryName(typeof(DeviceInfo).Assembly.Location), "DeviceInfo.xml");
            try
            {
                // Of these constructor arguments, the test checks only that 4 comes back as
                // COMPort and 2 as SelectedParity.
                Converter serial = new Converter(3, 4, 9600, 2, false, false, "line C", "r");
                new DeviceInfo().SaveALLDeviceInfo(new Dictionary<ushort, ConverterBase> { { 3, serial } });

                DeviceInfo info = new DeviceInfo();
                Converter restored = null;
                // The cast throws if the restored converter is not a serial Converter, which fails
                // the test.
                info.RestoreConverterBaseEvent += c => { restored = (Converter)c; return c; };
                info.RestoreDeviceInfo();

                Assert.Equal(4, restored.COMPort);
                Assert.Equal(2, restored.SelectedParity);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
