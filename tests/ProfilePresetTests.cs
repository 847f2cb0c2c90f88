using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class ProfilePresetTests
    {
        private readonly HttpClient _client = ServiceClient.Create();

        private async Task<string[]> PresetNames(long handle)
        {
            var presets = await _client.Ok("GET", "profilepreset/getpresetsbydevicehandle?handle=" + handle);
            return presets.Select(preset => (string)preset["Name"]).ToArray();
        }

        [Fact]
        public async Task GetCountByDeviceHandleCountsTheDevicePresets()
        {
            await _client.Ok("POST", "profilepreset/addbydevice", "{\"Handle\":1}");
            await _client.Ok("POST", "profilepreset/addbydevice", "{\"Handle\":1}");

            // Device 1 holds its Default plus the two added presets, 3 in all. Device 2 still
            // holds only its Default.
            Assert.Equal(3, (int)await _client.Ok("GET", "profilepreset/getcountbydevicehandle?handle=1"));
            Assert.Equal(1, (int)await _client.Ok("GET", "profilepreset/getcountbydevicehandle?handle=2"));
        }

        [Fact]
        public async Task GetPresetsByDeviceHandleListsTheDevicePresets()
        {
            await _client.Ok("POST", "profilepreset/addbydevice", "{\"Handle\":2}");

            // The added preset is named after its Id, 3, which is the next value of the shared
            // counter.
            Assert.Equal(new[] { "Default", "Preset 3" }, await PresetNames(2));
            Assert.Equal(new[] { "Default" }, await PresetNames(1));
        }

        [Fact]
        public async Task RenameByFeatureIsSeenInTheNextList()
        {
            // Id 2 is device 2's Default preset.
            var renamed = await _client.Ok("POST", "profilepreset/renamebyfeature", "{\"Device\":{\"Handle\":2},\"Id\":2,\"Name\":\"Podcast\"}");

            Assert.True((bool)renamed);
            Assert.Equal(new[] { "Podcast" }, await PresetNames(2));
        }

        [Fact]
        public async Task DuplicateFeatureReturnsTheCopyOnItsDevice()
        {
            var copy = await _client.Ok("POST", "profilepreset/duplicatefeature", "{\"Device\":{\"Handle\":1},\"Id\":1}");

            // The copy takes the next Id, 3, and keeps the name Default, so device 1 lists that
            // name twice.
            Assert.Equal(3, (int)copy["Id"]);
            Assert.Equal(1, (long)copy["Device"]["Handle"]);
            Assert.Equal(new[] { "Default", "Default" }, await PresetNames(1));
        }

        [Fact]
        public async Task SetShortcutIsSeenOnTheDevicePresets()
        {
            Assert.True((bool)await _client.Ok("POST", "profilepreset/setshortcut?handle=2&shortcut=Ctrl%2BF1"));
            Assert.Equal("Ctrl+F1", (string)(await _client.Ok("GET", "profilepreset/getbydevicehandle?handle=2"))["Shortcut"]);
            // Device 1's presets have no shortcut.
            Assert.Null((string)(await _client.Ok("GET", "profilepreset/getbydevicehandle?handle=1"))["Shortcut"]);
        }

        [Theory]
        [InlineData("GET", "profilepreset/getcountbydevicehandle?handle=9")]
        [InlineData("GET", "profilepreset/getpresetsbydevicehandle?handle=9")]
        [InlineData("POST", "profilepreset/setshortcut?handle=9&shortcut=F1")]
        [InlineData("POST", "profilepreset/renamebyfeature")]
        [InlineData("POST", "profilepreset/duplicatefeature")]
        public async Task UnknownHandleOrMissingBodyGetsTheDeviceMessage(string method, string uri)
        {
            // Rename and duplicate without a body have no device either.
            Assert.Contains("Device instance is null.", await _client.Fails(method, uri));
        }

        [Theory]
        [InlineData("renamebyfeature", "Rename failed")]
        [InlineData("duplicatefeature", "Duplicate failed")]
        public async Task PresetTheDeviceDoesNotHoldGetsTheCommandError(string action, string error)
        {
            // Id 2 belongs to device 2, so looking it up on device 1 finds nothing.
            var response = await _client.Fails("POST", "profilepreset/" + action, "{\"Device\":{\"Handle\":1},\"Id\":2,\"Name\":\"X\"}");

            Assert.StartsWith("\"" + error, response);
            // Device 2 still lists only Default, so the failed call neither renamed its preset nor
            // copied it.
            Assert.Equal(new[] { "Default" }, await PresetNames(2));
        }
    }
}
