using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class FeatureTests
    {
        private readonly HttpClient _client = ServiceClient.Create();

        [Theory]
        [InlineData("profilepreset")]
        [InlineData("devicesettings")]
        [InlineData("inputchannel")]
        [InlineData("playbackmonitoringmix")]
        [InlineData("streamingchannelmix")]
        [InlineData("listenmonitoringmix")]
        public async Task GetAllAnswersForEveryDevice(string controller)
        {
            var features = await _client.Ok("GET", controller + "/getall");

            // One feature is expected for each device, in handle order.
            Assert.Equal(new long[] { 1, 2 }, features.Select(feature => (long)feature["Device"]["Handle"]));
        }

        [Theory]
        [InlineData("devicesettings", "MicVolume", "40")]
        [InlineData("playbackmonitoringmix", "Level", "7")]
        [InlineData("streamingchannelmix", "Level", "9")]
        [InlineData("listenmonitoringmix", "Level", "5")]
        public async Task PutByFeatureIsSeenInTheNextGetByDeviceHandle(string controller, string property, string value)
        {
            // Only the device and one property are sent, and the resolver stores the feature it is
            // given as the active one.
            var body = "{\"Device\":{\"Handle\":2},\"" + property + "\":" + value + "}";

            Assert.True((bool)await _client.Ok("PUT", controller + "/putbyfeature", body));
            Assert.Equal(value, (string)(await _client.Ok("GET", controller + "/getbydevicehandle?handle=2"))[property]);
            Assert.Equal(0, (int)(await _client.Ok("GET", controller + "/getbydevicehandle?handle=1"))[property]);
        }

        [Fact]
        public async Task InputChannelGetByDeviceHandleListsTheDeviceChannels()
        {
            var channel = await _client.Ok("GET", "inputchannel/getbydevicehandle?handle=1");

            Assert.Equal(new[] { "Microphone", "System" }, channel["InputChannelItems"].Select(item => (string)item["Name"]));
        }

        [Fact]
        public async Task InputChannelPutByFeatureIsRefusedByItsFactory()
        {
            await _client.Fails("PUT", "inputchannel/putbyfeature", "{\"Device\":{\"Handle\":1}}");
        }

        [Fact]
        public async Task AddedPresetCanBeMadeActiveAndDeletedOnceNoLongerActive()
        {
            var added = await _client.Ok("POST", "profilepreset/addbydevice", "{\"Handle\":1}");
            // Only the device and the Id are sent. The resolver looks up the stored preset by that
            // Id, so the preset made active keeps its generated name.
            var preset = "{\"Device\":{\"Handle\":1},\"Id\":" + added["Id"] + "}";

            await _client.Ok("PUT", "profilepreset/putbyfeature", preset);
            var active = await _client.Ok("GET", "profilepreset/getbydevicehandle?handle=1");
            // Preset 1 must be made active again before the delete, because the resolver refuses
            // to delete the active preset.
            await _client.Ok("PUT", "profilepreset/putbyfeature", "{\"Device\":{\"Handle\":1},\"Id\":1}");

            Assert.Equal(1, (long)added["Device"]["Handle"]);
            Assert.Equal((string)added["Name"], (string)active["Name"]);
            Assert.True((bool)await _client.Ok("POST", "profilepreset/deletebyfeature", preset));
            // The second delete fails because the preset is no longer in the device's list.
            await _client.Fails("POST", "profilepreset/deletebyfeature", preset);
        }

        [Fact]
        public async Task UnknownHandleGetsTheDeviceMessage()
        {
            Assert.Equal("\"Device instance is null.\"", await _client.Fails("GET", "devicesettings/getbydevicehandle?handle=9"));
        }

        [Fact]
        public async Task MissingBodyGetsTheDeviceMessage()
        {
            Assert.Equal("\"Device instance is null.\"", await _client.Fails("PUT", "listenmonitoringmix/putbyfeature"));
        }

        [Fact]
        public async Task PresetOfAnotherDeviceGetsTheCommandError()
        {
            var error = await _client.Fails("PUT", "profilepreset/putbyfeature", "{\"Device\":{\"Handle\":1},\"Id\":2}");

            // Id 2 is device 2's Default preset. Device 1 does not hold it, so the resolver
            // refuses.
            Assert.Equal("\"PutActiveProfilePresetCommand failed for device 1.\"", error);
        }

        [Fact]
        public async Task DeviceThatNoConfiguratorHoldsGetsTheManagerError()
        {
            var error = await _client.Fails("POST", "profilepreset/addbydevice", "{\"Handle\":9}");

            Assert.Equal("\"No configurator can execute AddNewProfilePresetCommand.\"", error);
        }
    }
}
