/*
 * Tests drive a Server through its GameboxRemote and check the split between current and next
 * values. Each setter is expected to return true and change only the next value. The current value
 * stays put until ChallengeRestart or NextChallenge moves the next values into place.
 * ServerOptions covers names, passwords, limits, peer-to-peer flags and the bulk SServerOptions
 * call, and GameSettings covers SGameInfo and the single game-setting calls. Each test opens its
 * own Server in a using block, so it is disposed even when an assertion throws.
 */
using GameControler.XmlRpcInterface;
using Xunit;

namespace GameControler.Tests
{
    /// <summary>Server options and game settings, each set for the next challenge.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Checks both halves of an SValuePair at once: the expected current value comes first,
        /// then the expected next value.
        /// </summary>
        static void AssertPair(int current, int next, SValuePair pair)
        {
            Assert.Equal(current, pair.CurrentValue);
            Assert.Equal(next, pair.NextValue);
        }

        [Fact]
        public void ServerOptions()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Assert.True(remote.SetServerName("Test server"));
                Assert.True(remote.SetServerComment("welcome"));
                Assert.True(remote.SetServerPassword("play"));
                Assert.True(remote.SetServerPasswordForSpectator("watch"));
                Assert.Equal("Test server", remote.GetServerName());
                Assert.Equal("welcome", remote.GetServerComment());
                Assert.Equal("play", remote.GetServerPassword());
                Assert.Equal("watch", remote.GetServerPasswordForSpectator());

                Assert.True(remote.SetMaxPlayers(16));
                Assert.True(remote.SetMaxSpectators(4));
                Assert.True(remote.SetLadderMode(0));
                Assert.True(remote.SetVehicleNetQuality(1));
                // Current stays at 1 while the requested 16 waits as the next value, since no
                // challenge has started since the call.
                AssertPair(1, 16, remote.GetMaxPlayers());
                AssertPair(1, 4, remote.GetMaxSpectators());
                AssertPair(1, 0, remote.GetLadderMode());
                AssertPair(0, 1, remote.GetVehicleNetQuality());

                // These flags are read back as plain booleans right away, with no current/next
                // split.
                Assert.True(remote.EnableP2PUpload(true));
                Assert.True(remote.EnableP2PDownload(true));
                Assert.True(remote.AllowChallengeDownload(false));
                Assert.True(remote.IsP2PUpload());
                Assert.True(remote.IsP2PDownload());
                Assert.False(remote.IsChallengeDownloadAllowed());

                var options = new SServerOptions();
                options.SetDefault();
                options.Name = "Options";
                options.NextMaxPlayers = 32;
                options.CallVoteRatio = 0.25;
                Assert.True(remote.SetServerOptions(options));
                SServerOptions answer = remote.GetServerOptions();
                Assert.Equal("Options", answer.Name);
                Assert.Equal(0.25, answer.CallVoteRatio);
                // Expected true even though challenge download was turned off above, because the
                // whole options object now supplies this setting.
                Assert.True(answer.AllowChallengeDownload);
                AssertPair(1, 32, remote.GetMaxPlayers());
                Assert.True(remote.ChallengeRestart());
                // Restarting the challenge promotes the next value 32 to current, so both halves
                // read 32.
                AssertPair(32, 32, remote.GetMaxPlayers());
                // The next value of 4 spectators set earlier does not survive the bulk options
                // call and restart; the test expects 1 on both sides.
                AssertPair(1, 1, remote.GetMaxSpectators());
            }
        }

        [Fact]
        public void GameSettings()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                var infos = new SGameInfo();
                infos.SetDefault();
                infos.GameMode = 3;
                infos.LapsNbLaps = 5;
                Assert.True(remote.SetGameInfos(infos));
                Assert.Equal(5, remote.GetNextGameInfo().LapsNbLaps);
                // The current game still shows 0 laps, because the 5 applies only from the next
                // challenge.
                Assert.Equal(0, remote.GetCurrentGameInfo().LapsNbLaps);
                Assert.Equal(3, remote.GetGameInfos().NextGameInfos.GameMode);

                Assert.True(remote.SetChatTime(10));
                Assert.True(remote.SetGameMode(1));
                Assert.True(remote.SetTimeAttackLimit(300));
                Assert.True(remote.SetTimeAttackSynchStartPeriod(2));
                Assert.True(remote.SetLapsTimeLimit(600));
                Assert.True(remote.SetNbLaps(7));
                Assert.True(remote.SetRoundPointsLimit(50));
                Assert.True(remote.SetUseNewRulesRound(true));
                Assert.True(remote.SetTeamPointsLimit(40));
                Assert.True(remote.SetMaxPointsTeam(6));
                Assert.True(remote.SetUseNewRulesTeam(true));
                AssertPair(0, 10, remote.GetChatTime());
                // GetGameMode reports only the current mode as a plain int, still 0 before the
                // challenge changes.
                Assert.Equal(0, remote.GetGameMode());
                AssertPair(0, 300, remote.GetTimeAttackLimit());
                AssertPair(0, 2, remote.GetTimeAttackSynchStartPeriod());
                AssertPair(0, 600, remote.GetLapsTimeLimit());
                AssertPair(0, 7, remote.GetNbLaps());
                AssertPair(0, 50, remote.GetRoundPointsLimit());
                // The boolean set to true is reported as 1 in the value pair.
                AssertPair(0, 1, remote.GetUseNewRulesRound());
                AssertPair(0, 40, remote.GetTeamPointsLimit());
                AssertPair(0, 6, remote.GetMaxPointsTeam());
                AssertPair(0, 1, remote.GetUseNewRulesTeam());

                Assert.True(remote.NextChallenge());
                // The mode is 1, not the 3 sent in SGameInfo, because the later SetGameMode call
                // replaced the pending next value.
                Assert.Equal(1, remote.GetGameMode());
                SGameInfo current = remote.GetCurrentGameInfo();
                Assert.Equal(7, current.LapsNbLaps);
                Assert.True(current.TeamUseNewRules);
                // Chat time was promoted along with the rest, so current and next both hold 10.
                AssertPair(10, 10, remote.GetChatTime());
            }
        }
    }
}
