/*
 * Checks the SDK layer against the recording tracking and rewarded-video singletons: login at
 * boot, which UUID is kept, and the ready-show-close cycle of a rewarded video with its callback
 * and tracking. The tests report loads and closes by hand, so each step of the ad flow can be
 * checked on its own.
 */
using System.Collections.Generic;
using System.Linq;
using SyriTra;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>Analytics events, login through the tracking SDK and the rewarded video (job 23).</summary>
    public class SdkTests
    {
        /// <summary>
        /// Picks the recorded analytics events with that name as pairs of name and extra
        /// parameters, in the order they were sent.
        /// </summary>
        static (string name, Dictionary<string, string> extra)[] Events(string name) =>
            Tracking.Instance.Events.Where(e => e.eventName == name).ToArray();

        [Fact]
        public void TrackingLogsInWithTheDeviceIdAndAWatchedVideoPaysItsCallbackAndIsTracked()
        {
            var play = new Play("game").Do("wait 3");
            // Boot logs in exactly once, with the device id, which also becomes the SDK's UUID.
            var deviceId = Tracking.Instance.getDeviceId();
            Assert.Equal("syritra-local", Tracking.Instance.AppKey);
            Assert.Equal(new[] { deviceId }, Tracking.Instance.Logins);
            Assert.Equal(deviceId, GameEntry.Sdk.UUID);
            Assert.StartsWith("UUID::", Assert.Single(Events("Login")).extra["UUID"]);
            Assert.Empty(Assert.Single(Events("EnterGame")).extra);

            VideoAdResult result = null;
            RewardedVideo.Instance.ReportLoaded("reward_video");
            var name = GameEntry.Sdk.GetVideoAdReadyName();
            GameEntry.Sdk.SetVideoCallback(r => result = r);
            // Showing a ready placement returns 2. The later result carries that same tag along
            // with the reason passed in.
            Assert.Equal(2, GameEntry.Sdk.ShowVideoAd(name, "hint"));
            play.Do("wait 1");
            Assert.Equal(new[] { "reward_video" }, RewardedVideo.Instance.ShowRequests);
            // Nothing is paid to the callback and no ad show is tracked until the video closes.
            Assert.Null(result);
            Assert.Empty(Tracking.Instance.AdShows);

            // Closing the video as finished calls the callback once, tracks the show under TopOn,
            // and sends one AD event of type "1".
            RewardedVideo.Instance.ReportClosed("reward_video", true);
            Assert.True(result.Finished);
            Assert.Equal(2, result.Tag);
            Assert.Equal("hint", result.Reason);
            Assert.Equal(("TopOn", "reward_video", true), Assert.Single(Tracking.Instance.AdShows));
            Assert.Equal("1", Assert.Single(Events("AD")).extra["type"]);
            play.NoScriptFailed();
        }

        [Fact]
        public void TheFirstRealIdStaysUntilLogoutWhichOpensTheStartScreenAndLetsTheNextIdIn()
        {
            var play = new Play("game").Do("wait 3", "click startBtn");
            var deviceId = GameEntry.Sdk.UUID;
            // While the first real id stands, a new custom id is ignored and no second login is
            // sent.
            GameEntry.Sdk.SetCustomUUID("second");
            Assert.Equal(deviceId, GameEntry.Sdk.UUID);
            Assert.Single(Events("Login"));

            // Logout replaces the UUID with a generated "UUID::" id and brings back the start
            // screen.
            GameEntry.Event.SendImmediately((int)EventEnum.on_sdk_logout);
            var generated = GameEntry.Sdk.UUID;
            Assert.StartsWith("UUID::", generated);
            Assert.Contains("startBtn", play.Screen());
            // After logout the next custom id is taken. The second Login event carries the
            // generated id, and the start screen closes.
            GameEntry.Sdk.SetCustomUUID("third");
            Assert.Equal("third", GameEntry.Sdk.UUID);
            Assert.Equal(generated, Events("Login")[1].extra["UUID"]);
            Assert.DoesNotContain("startBtn", play.Screen());
            play.NoScriptFailed();
        }

        [Fact]
        public void EachReadyNoticeAllowsOneShowAndEachCallbackFiresOnce()
        {
            var play = new Play("game").Do("wait 3");
            var sdk = GameEntry.Sdk;
            // With no placement loaded there is no ready name, and a show returns -1 both for null
            // and for an unloaded name.
            Assert.Null(sdk.GetVideoAdReadyName());
            Assert.Equal(-1, sdk.ShowVideoAd(null));
            Assert.Equal(-1, sdk.ShowVideoAd("reward_video"));

            var results = new List<bool>();
            RewardedVideo.Instance.ReportLoaded("reward_video");
            sdk.SetVideoCallback(r => results.Add(r.Finished));
            Assert.Equal(2, sdk.ShowVideoAd("reward_video"));
            // Each ready notice allows one show; a second show returns -1 until another load is
            // reported.
            Assert.Equal(-1, sdk.ShowVideoAd("reward_video"));
            RewardedVideo.Instance.ReportClosed("reward_video", false);
            RewardedVideo.Instance.ReportClosed("reward_video", true);
            // The callback fires only for the first close, with Finished false; the later close is
            // not passed on.
            Assert.Equal(new[] { false }, results);
            play.NoScriptFailed();
        }
    }
}
