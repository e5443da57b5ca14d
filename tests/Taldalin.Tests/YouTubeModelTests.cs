/*
 * Deserializes a small video page JSON with Json.NET into RootObject. It checks a top-level
 * string, a nested country code, and that each of two empty button objects becomes a list entry.
 */
using BrameRen.Classes.Entity.YouTube.VideoPage;
using Newtonsoft.Json;
using Xunit;

namespace Taldalin.Tests
{
    public class YouTubeModelTests
    {
        [Fact]
        public void A_video_page_deserializes_into_the_models()
        {
            string json = "{\"trackingParams\":\"tp1\",\"topbar\":{\"desktopTopbarRenderer\":{\"countryCode\":\"DE\",\"topbarButtons\":[{},{}]}}}";

            RootObject page = JsonConvert.DeserializeObject<RootObject>(json);

            Assert.Equal("tp1", page.trackingParams);
            Assert.Equal("DE", page.topbar.desktopTopbarRenderer.countryCode);
            Assert.Equal(2, page.topbar.desktopTopbarRenderer.topbarButtons.Count);
        }
    }
}
