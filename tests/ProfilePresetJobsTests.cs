using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.ServiceClient;

namespace Tests
{
    public class ProfilePresetJobsTests
    {
        private readonly HttpClient _client = Create();

        private async Task<JToken> Send(HttpMethod method, string uri, string body = null)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(method, uri) { Content = body == null ? null : Json(body) });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        private async Task<string[]> PresetNames(long handle)
        {
            var presets = await Send(HttpMethod.Get, "profilepreset/getpresetsbydevicehandle?handle=" + handle);
            return presets.Select(preset => (string)preset["Name"]).ToArray();
        }

        [Fact]
        public async Task GetCountByDeviceHandleCountsTheDevicePresets()
        {
            await Send(HttpMethod.Post, "profilepreset/addbydevice", "{\"Handle\":1}");
            await Send(HttpMethod.Post, "profilepreset/addbydevice", "{\"Handle\":1}");

            Assert.Equal(3, (int)await Send(HttpMethod.Get, "profilepreset/getcountbydevicehandle?handle=1"));
            Assert.Equal(1, (int)await Send(HttpMethod.Get, "profilepreset/getcountbydevicehandle?handle=2"));
        }

        [Fact]
        public async Task GetPresetsByDeviceHandleListsTheDevicePresets()
        {
            await Send(HttpMethod.Post, "profilepreset/addbydevice", "{\"Handle\":2}");

            Assert.Equal(new[] { "Default", "Preset 3" }, await PresetNames(2));
            Assert.Equal(new[] { "Default" }, await PresetNames(1));
        }

        [Fact]
        public async Task RenameByFeatureIsSeenInTheNextList()
        {
            var renamed = await Send(HttpMethod.Post, "profilepreset/renamebyfeature", "{\"Device\":{\"Handle\":2},\"Id\":2,\"Name\":\"Podcast\"}");

            Assert.True((bool)renamed);
            Assert.Equal(new[] { "Podcast" }, await PresetNames(2));
        }

        [Fact]
        public async Task DuplicateFeatureReturnsTheCopyOnItsDevice()
        {
            var copy = await Send(HttpMethod.Post, "profilepreset/duplicatefeature", "{\"Device\":{\"Handle\":1},\"Id\":1}");

            Assert.Equal(3, (int)copy["Id"]);
            Assert.Equal(1, (long)copy["Device"]["Handle"]);
            Assert.Equal(new[] { "Default", "Default" }, await PresetNames(1));
        }

        [Fact]
        public async Task SetShortcutIsSeenOnTheDevicePresets()
        {
            var set = await Send(HttpMethod.Post, "profilepreset/setshortcut?handle=2&shortcut=Ctrl%2BF1", "");

            Assert.True((bool)set);
            Assert.Equal("Ctrl+F1", (string)(await Send(HttpMethod.Get, "profilepreset/getbydevicehandle?handle=2"))["Shortcut"]);
            Assert.Null((string)(await Send(HttpMethod.Get, "profilepreset/getbydevicehandle?handle=1"))["Shortcut"]);
        }

        [Theory]
        [InlineData("GET", "profilepreset/getcountbydevicehandle?handle=9")]
        [InlineData("GET", "profilepreset/getpresetsbydevicehandle?handle=9")]
        [InlineData("POST", "profilepreset/setshortcut?handle=9&shortcut=F1")]
        public async Task UnknownHandleGetsTheDeviceMessage(string method, string uri)
        {
            var response = await _client.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri) { Content = Json("") });

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Device instance is null.", await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("renamebyfeature")]
        [InlineData("duplicatefeature")]
        public async Task PresetWithoutBodyGetsTheDeviceMessage(string action)
        {
            var response = await _client.PostAsync("profilepreset/" + action, Json(""));

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("Device instance is null.", await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("renamebyfeature", "Rename failed")]
        [InlineData("duplicatefeature", "Duplicate failed")]
        public async Task PresetTheDeviceDoesNotHoldGetsTheCommandError(string action, string error)
        {
            var response = await _client.PostAsync("profilepreset/" + action, Json("{\"Device\":{\"Handle\":1},\"Id\":2,\"Name\":\"X\"}"));

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.StartsWith("\"" + error, await response.Content.ReadAsStringAsync());
            Assert.Equal(new[] { "Default" }, await PresetNames(2));
        }
    }
}
