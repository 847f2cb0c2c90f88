using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Contract.BroadcasterLib;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    public class BroadcasterTests
    {
        private readonly HttpClient _client = ServiceClient.Create();

        /// <summary>
        /// Reads device 2's input channel and picks the item with the given name. It returns null
        /// when no item has that name and throws when more than one has it.
        /// </summary>
        private async Task<JToken> Channel(string name)
        {
            var channels = await _client.Ok("GET", "inputchannel/getbydevicehandle?handle=2");
            return channels["InputChannelItems"].SingleOrDefault(item => (string)item["Name"] == name);
        }

        [Theory]
        [InlineData("setmicvolume", "value=40", "MicVolume", "40")]
        [InlineData("setheadphonevolume", "value=30", "HeadphoneVolume", "30")]
        [InlineData("setmicstate", "state=true", "MicState", "True")]
        [InlineData("setheadphonestate", "state=true", "HeadphoneState", "True")]
        [InlineData("setsamplingrate", "samplingRate=Rate44100", "SamplingRate", "44100")]
        [InlineData("sethighpassfilter", "flag=true", "HighPassFilter", "True")]
        [InlineData("setlimiter", "flag=true", "Limiter", "True")]
        public async Task DeviceSettingsSetterIsSeenInTheNextGet(string action, string query, string property, string value)
        {
            // Device 1's value is read first so that the last assertion can show that setting
            // device 2 left device 1 unchanged.
            var before = (string)(await _client.Ok("GET", "devicesettings/getbydevicehandle?handle=1"))[property];

            // Each setter answers true on success. The expected value is the property's string
            // form as the next GET returns it, so the rate comes back as 44100 and the flags as
            // True.
            Assert.True((bool)await _client.Ok("POST", "devicesettings/" + action + "?handle=2&" + query));
            Assert.Equal(value, (string)(await _client.Ok("GET", "devicesettings/getbydevicehandle?handle=2"))[property]);
            Assert.Equal(before, (string)(await _client.Ok("GET", "devicesettings/getbydevicehandle?handle=1"))[property]);
        }

        [Theory]
        [InlineData("setstreamingvolume", "StreamingVolume", "70")]
        [InlineData("setplaybackvolume", "PlaybackVolume", "60")]
        [InlineData("setstreamingstate", "StreamingState", "true")]
        [InlineData("setplaybackstate", "PlaybackState", "true")]
        [InlineData("setlink", "IsLink", "true")]
        [InlineData("setrouteddevice", "RoutedDevice", "\"Headphones\"")]
        public async Task ChannelSetterIsSeenInTheNextGet(string action, string property, string value)
        {
            var body = "{\"Name\":\"System\",\"Id\":2,\"" + property + "\":" + value + "}";

            Assert.True((bool)await _client.Ok("POST", "inputchannel/" + action + "?handle=2", body));
            // Parsing the same raw JSON gives a token of the matching kind, which is compared with
            // the property read back from device 2.
            Assert.Equal(JToken.Parse(value), (await Channel("System"))[property]);
        }

        [Fact]
        public async Task AddInputChannelItemAddsToTheDeviceChannels()
        {
            // Id 3 is not held yet, because Microphone has 1 and System has 2.
            Assert.True((bool)await _client.Ok("PUT", "inputchannel/addinputchannelitem?handle=2", "{\"Name\":\"Guest\",\"Id\":3}"));
            Assert.Equal(3, (int)(await Channel("Guest"))["Id"]);
        }

        [Fact]
        public async Task DeleteInputChannelRemovesFromTheDeviceChannels()
        {
            Assert.True((bool)await _client.Ok("PUT", "inputchannel/deleteinputchannel?handle=2", "{\"Name\":\"System\",\"Id\":2}"));
            // Channel returns null once no item is named System.
            Assert.Null(await Channel("System"));
        }

        [Fact]
        public async Task GetHardwarePlaybackDevicesListsTheDeviceChannels()
        {
            // Guest is added first so that the list shows added channels after the two initial
            // ones, in order.
            await _client.Ok("PUT", "inputchannel/addinputchannelitem?handle=2", "{\"Name\":\"Guest\",\"Id\":3}");

            // Here the device is given in the body, as a Device object, not in the query.
            var channels = await _client.Ok("POST", "inputchannel/gethardwareplaybackdevices", "{\"Device\":{\"Handle\":2}}");

            Assert.Equal(new[] { "Microphone", "System", "Guest" }, channels["Channels"].Select(item => (string)item["Name"]));
        }

        [Fact]
        public async Task GetWindowsPlaybackDevicesListsTheSystemDevices()
        {
            // The answer is the list of system audio devices, not a list of the device's channels.
            var names = await _client.Ok("POST", "inputchannel/getwindowsplaybackdevices?handle=1");

            Assert.Equal(new[] { "Speakers", "Headphones" }, names.Select(name => (string)name));
        }

        [Fact]
        public async Task GetRoutedStatusAnswersFromTheRouting()
        {
            // Before any routing, the Microphone channel (Id 1) is reported as not routed. Routing
            // it to Speakers then changes the answer.
            var before = await _client.Ok("POST", "inputchannel/getroutedstatus?handle=2", "{\"Id\":1}");
            await _client.Ok("POST", "inputchannel/setrouteddevice?handle=2", "{\"Name\":\"Microphone\",\"Id\":1,\"RoutedDevice\":\"Speakers\"}");

            var after = await _client.Ok("POST", "inputchannel/getroutedstatus?handle=2", "{\"Id\":1}");

            // The status comes back as a number, so it is cast through int to the enum.
            Assert.Equal(DeviceRoutedStatus.DeviceNotRouted, (DeviceRoutedStatus)(int)before);
            Assert.Equal(DeviceRoutedStatus.DeviceRouted, (DeviceRoutedStatus)(int)after);
        }

        [Theory]
        [InlineData("playbackmonitoringmix", "setlevel?handle=2&value=12", "Level", "12")]
        [InlineData("playbackmonitoringmix", "setstate?handle=2&state=true", "State", "True")]
        [InlineData("playbackmonitoringmix", "setplaybackdevice?handle=2&playbackDevice=Speakers", "PlaybackDevice", "Speakers")]
        [InlineData("streamingchannelmix", "setlevel?handle=2&value=12", "Level", "12")]
        [InlineData("streamingchannelmix", "setstate?handle=2&state=true", "State", "True")]
        [InlineData("streamingchannelmix", "setstreamingdevice?handle=2&streamingDevice=Headphones", "StreamingDevice", "Headphones")]
        public async Task MixSetterIsSeenInTheNextGet(string controller, string action, string property, string value)
        {
            // The action already holds its query, so device 2 is the one changed. Reading device 1
            // then shows that its value differs.
            Assert.True((bool)await _client.Ok("POST", controller + "/" + action));
            Assert.Equal(value, (string)(await _client.Ok("GET", controller + "/getbydevicehandle?handle=2"))[property]);
            Assert.NotEqual(value, (string)(await _client.Ok("GET", controller + "/getbydevicehandle?handle=1"))[property]);
        }

        [Theory]
        [InlineData("GET", "playbackmonitoringmix/getlevelmeter", "PlaybackDevices")]
        [InlineData("POST", "playbackmonitoringmix/getplaybackdevices", "PlaybackDevices")]
        [InlineData("GET", "streamingchannelmix/getlevelmeter", "StreamingDevices")]
        [InlineData("GET", "streamingchannelmix/getstreamingdevices", "StreamingDevices")]
        [InlineData("POST", "playbackmonitoringmix/getlevelmeter", "PlaybackDevices")]
        [InlineData("POST", "streamingchannelmix/getlevelmeter", "StreamingDevices")]
        [InlineData("POST", "streamingchannelmix/getstreamingdevices", "StreamingDevices")]
        public async Task MixDevicesAnswerWithTheMixAndTheSystemDevices(string method, string uri, string devices)
        {
            var controller = uri.Split('/')[0];
            // Level 12 is set first so that the answer can be checked to carry the mix's own state
            // as well as the device list.
            await _client.Ok("POST", controller + "/setlevel?handle=2&value=12");

            // The same body, naming device 2, goes with GET and with POST.
            var mix = await _client.Ok(method, uri, "{\"Device\":{\"Handle\":2}}");

            Assert.Equal(12, (int)mix["Level"]);
            Assert.Equal(new[] { "Speakers", "Headphones" }, mix[devices].Select(name => (string)name));
        }

        [Theory]
        [InlineData("POST", "devicesettings/setmicvolume?handle=9&value=1", "")]
        [InlineData("POST", "devicesettings/setheadphonevolume?handle=9&value=1", "")]
        [InlineData("POST", "devicesettings/setmicstate?handle=9&state=true", "")]
        [InlineData("POST", "devicesettings/setheadphonestate?handle=9&state=true", "")]
        [InlineData("POST", "devicesettings/setsamplingrate?handle=9&samplingRate=Rate44100", "")]
        [InlineData("POST", "devicesettings/sethighpassfilter?handle=9&flag=true", "")]
        [InlineData("POST", "devicesettings/setlimiter?handle=9&flag=true", "")]
        [InlineData("POST", "playbackmonitoringmix/setlevel?handle=9&value=1", "")]
        [InlineData("POST", "playbackmonitoringmix/setstate?handle=9&state=true", "")]
        [InlineData("POST", "playbackmonitoringmix/setplaybackdevice?handle=9&playbackDevice=Speakers", "")]
        [InlineData("POST", "streamingchannelmix/setlevel?handle=9&value=1", "")]
        [InlineData("POST", "streamingchannelmix/setstate?handle=9&state=true", "")]
        [InlineData("POST", "streamingchannelmix/setstreamingdevice?handle=9&streamingDevice=Speakers", "")]
        [InlineData("GET", "playbackmonitoringmix/getlevelmeter", "{\"Level\":1}")]
        [InlineData("POST", "playbackmonitoringmix/getplaybackdevices", "{\"Level\":1}")]
        [InlineData("GET", "streamingchannelmix/getlevelmeter", "{\"Level\":1}")]
        [InlineData("GET", "streamingchannelmix/getstreamingdevices", "{\"Level\":1}")]
        [InlineData("GET", "playbackmonitoringmix/getlevelmeter", "")]
        [InlineData("POST", "playbackmonitoringmix/getplaybackdevices", "")]
        [InlineData("GET", "streamingchannelmix/getlevelmeter", "")]
        [InlineData("GET", "streamingchannelmix/getstreamingdevices", "")]
        [InlineData("POST", "inputchannel/setlink?handle=9", "{\"Name\":\"System\",\"Id\":2}")]
        public async Task UnknownDeviceGetsTheDeviceMessage(string method, string uri, string body)
        {
            Assert.Contains("evice instance is null.", await _client.Fails(method, uri, body));
        }

        [Theory]
        [InlineData("inputchannel/setstreamingvolume?handle=2", "{\"Name\":\"System\",\"Id\":1}", "Set Streaming Volume failed")]
        [InlineData("inputchannel/getroutedstatus?handle=2", "{\"Id\":7}", "Get routed device status failed")]
        [InlineData("inputchannel/setrouteddevice?handle=2", "{\"Name\":\"System\",\"Id\":2,\"RoutedDevice\":\"Nowhere\"}", "Set Is RoutedDevice failed")]
        public async Task ChannelOrSystemDeviceNotHeldGetsTheCommandError(string uri, string body, string error)
        {
            Assert.StartsWith("\"" + error, await _client.Fails("POST", uri, body));
            // System's RoutedDevice is still null afterwards, so the failed call left the channel
            // unchanged.
            Assert.Null((string)(await Channel("System"))["RoutedDevice"]);
        }
    }
}
