using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.ServiceClient;

namespace Tests
{
    public class FeatureJobsTests
    {
        private readonly HttpClient _client = Create();

        [Theory]
        [InlineData("profilepreset")]
        [InlineData("devicesettings")]
        [InlineData("inputchannel")]
        [InlineData("playbackmonitoringmix")]
        [InlineData("streamingchannelmix")]
        [InlineData("listenmonitoringmix")]
        public async Task GetAllAnswersForEveryDevice(string controller)
        {
            var features = JArray.Parse(await _client.GetStringAsync(controller + "/getall"));

            Assert.Equal(new long[] { 1, 2 }, features.Select(feature => (long)feature["Device"]["Handle"]));
        }

        [Theory]
        [InlineData("devicesettings", "MicVolume", "40")]
        [InlineData("playbackmonitoringmix", "Level", "7")]
        [InlineData("streamingchannelmix", "Level", "9")]
        [InlineData("listenmonitoringmix", "Level", "5")]
        public async Task PutByFeatureIsSeenInTheNextGetByDeviceHandle(string controller, string property, string value)
        {
            var body = "{\"Device\":{\"Handle\":2},\"" + property + "\":" + value + "}";

            var put = await _client.PutAsync(controller + "/putbyfeature", Json(body));
            var feature = JObject.Parse(await _client.GetStringAsync(controller + "/getbydevicehandle?handle=2"));

            Assert.Equal("true", await put.Content.ReadAsStringAsync());
            Assert.Equal(value, (string)feature[property]);
            Assert.Equal(0, (int)JObject.Parse(await _client.GetStringAsync(controller + "/getbydevicehandle?handle=1"))[property]);
        }

        [Fact]
        public async Task InputChannelGetByDeviceHandleListsTheDeviceChannels()
        {
            var channel = JObject.Parse(await _client.GetStringAsync("inputchannel/getbydevicehandle?handle=1"));

            Assert.Equal(new[] { "Microphone", "System" }, channel["InputChannelItems"].Select(item => (string)item["Name"]));
        }

        [Fact]
        public async Task InputChannelPutByFeatureIsRefusedByItsFactory()
        {
            var put = await _client.PutAsync("inputchannel/putbyfeature", Json("{\"Device\":{\"Handle\":1}}"));

            Assert.Equal(HttpStatusCode.InternalServerError, put.StatusCode);
        }

        [Fact]
        public async Task AddedPresetCanBeMadeActiveAndDeletedOnceNoLongerActive()
        {
            var added = JObject.Parse(await (await _client.PostAsync("profilepreset/addbydevice", Json("{\"Handle\":1}"))).Content.ReadAsStringAsync());
            var preset = "{\"Device\":{\"Handle\":1},\"Id\":" + added["Id"] + "}";

            await _client.PutAsync("profilepreset/putbyfeature", Json(preset));
            var active = JObject.Parse(await _client.GetStringAsync("profilepreset/getbydevicehandle?handle=1"));
            await _client.PutAsync("profilepreset/putbyfeature", Json("{\"Device\":{\"Handle\":1},\"Id\":1}"));
            var delete = await _client.PostAsync("profilepreset/deletebyfeature", Json(preset));
            var deleteAgain = await _client.PostAsync("profilepreset/deletebyfeature", Json(preset));

            Assert.Equal(1, (long)added["Device"]["Handle"]);
            Assert.Equal((string)added["Name"], (string)active["Name"]);
            Assert.Equal("true", await delete.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.InternalServerError, deleteAgain.StatusCode);
        }

        [Fact]
        public async Task UnknownHandleGetsTheDeviceMessage()
        {
            var get = await _client.GetAsync("devicesettings/getbydevicehandle?handle=9");

            Assert.Equal(HttpStatusCode.InternalServerError, get.StatusCode);
            Assert.Equal("\"Device instance is null.\"", await get.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task MissingBodyGetsTheDeviceMessage()
        {
            var put = await _client.PutAsync("listenmonitoringmix/putbyfeature", new StringContent(""));

            Assert.Equal(HttpStatusCode.InternalServerError, put.StatusCode);
            Assert.Equal("\"Device instance is null.\"", await put.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task PresetOfAnotherDeviceGetsTheCommandError()
        {
            var put = await _client.PutAsync("profilepreset/putbyfeature", Json("{\"Device\":{\"Handle\":1},\"Id\":2}"));

            Assert.Equal(HttpStatusCode.InternalServerError, put.StatusCode);
            Assert.Equal("\"PutActiveProfilePresetCommand failed for device 1.\"", await put.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task DeviceThatNoConfiguratorHoldsGetsTheManagerError()
        {
            var add = await _client.PostAsync("profilepreset/addbydevice", Json("{\"Handle\":9}"));

            Assert.Equal(HttpStatusCode.InternalServerError, add.StatusCode);
            Assert.Equal("\"No configurator can execute AddNewProfilePresetCommand.\"", await add.Content.ReadAsStringAsync());
        }
    }
}
