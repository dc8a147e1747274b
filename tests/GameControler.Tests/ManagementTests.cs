/*
 * Exercises the management calls through a signed-in proxy, each test on a fresh Server whose
 * players are alice, bob and carol with ids 1, 2 and 3. Lists are read in pages given as a count,
 * then a start index. Fails marks calls that must come back as XML-RPC faults, mostly for unknown
 * logins, ids or files. A list saved to a file and loaded back gets the entries it had when saved.
 */
using System.Linq;
using GameControler.XmlRpcInterface;
using Xunit;
using static GameControler.Tests.Server;

namespace GameControler.Tests
{
    /// <summary>Chat commands, votes, in-game notices, players, kick and ban,
    /// black and guest lists.</summary>
    public class ManagementTests
    {
        [Fact]
        public void ChatCommands()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Assert.True(remote.AddChatCommand("help"));
                Assert.True(remote.AddChatCommand("vote"));
                Assert.True(remote.AddChatCommand("rules"));
                // A page of one entry from index 1 gives the second command added.
                Assert.Equal(new[] { "vote" }, remote.GetChatCommandList(1, 1));
                Fails(() => remote.RemoveChatCommand("unknown"));
                Assert.True(remote.RemoveChatCommand("help"));
                // The remaining commands keep the order they were added in.
                Assert.Equal(new[] { "vote", "rules" }, remote.GetChatCommandList(10, 0));
                Assert.True(remote.CleanChatCommand());
                Assert.Empty(remote.GetChatCommandList(10, 0));
            }
        }

        [Fact]
        public void Votes()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Fails(() => remote.CancelVote());
                Assert.True(remote.CallVote("kick bob"));
                Assert.True(remote.CancelVote());
                // The vote is already cancelled, so a second cancel faults like the first.
                Fails(() => remote.CancelVote());
                Assert.True(remote.SetCallVoteTimeOut(30000));
                SValuePair timeOut = remote.GetCallVoteTimeOut();
                // A new timeout shows only as the next value; the current one stays at 60000.
                Assert.Equal(60000, timeOut.CurrentValue);
                Assert.Equal(30000, timeOut.NextValue);
                Assert.True(remote.SetCallVoteRatio(0.75));
                Assert.Equal(0.75, remote.GetCallVoteRatio());
            }
        }

        [Fact]
        public void InGameNotices()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                // A message to everyone with a button records one answer per player: alice, bob
                // and carol.
                Assert.True(remote.SendDisplayServerMessage("Ready?", "Yes", "No", 0));
                // With no buttons this message records no answer, which is why bob appears only
                // once in the results.
                Assert.True(remote.SendDisplayServerMessageToId(2, "No buttons", "", "", 5000));
                Assert.True(remote.SendDisplayServerMessageToLogin("carol", "Ready?", "Yes", "", 0));
                SMessageAnswer[] answers = remote.GetServerMessageResults();
                Assert.Equal(new[] { "alice", "bob", "carol", "carol" }, answers.Select(a => a.Login));
                Assert.Equal(new[] { 1, 2, 3, 3 }, answers.Select(a => a.PlayerId));
                Assert.All(answers, a => Assert.Equal(1, a.Answer));
                // Reading the results empties them.
                Assert.Empty(remote.GetServerMessageResults());

                Assert.True(remote.SendHideServerMessage());
                Assert.True(remote.SendHideServerMessageToId(1));
                Assert.True(remote.SendHideServerMessageToLogin("bob"));
                Fails(() => remote.SendDisplayServerMessageToId(9, "x", "OK", "", 0));
                Fails(() => remote.SendDisplayServerMessageToLogin("nobody", "x", "OK", "", 0));
                Fails(() => remote.SendHideServerMessageToLogin("nobody"));
            }
        }

        [Fact]
        public void Players()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                // A count of 2 from start index 1 skips alice.
                SPlayerQuickInfo[] page = remote.GetPlayerList(2, 1);
                Assert.Equal(new[] { "bob", "carol" }, page.Select(p => p.NickName));
                Assert.Equal(new[] { 2, 3 }, page.Select(p => p.PlayerId));
                SPlayerInfo bob = remote.GetPlayerInfo("bob");
                Assert.Equal(2, bob.PlayerId);
                Assert.Equal("127.0.0.1", bob.IPAddress);
                // Bob shows the loopback address, and Nation is left unset.
                Assert.Null(bob.Nation);
                SPlayerRanking[] ranking = remote.GetCurrentRanking(2, 1);
                Assert.Equal(new[] { "bob", "carol" }, ranking.Select(r => r.Login));
                // Ranks follow the order players were listed in, so the same page gives ranks 2
                // and 3.
                Assert.Equal(new[] { 2, 3 }, ranking.Select(r => r.Rank));
                Fails(() => remote.GetPlayerInfo("nobody"));
            }
        }

        [Fact]
        public void KickAndBan()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Assert.True(remote.Ban("alice"));
                // BanId 2 bans bob; banning also drops the player from the player list.
                Assert.True(remote.BanId(2));
                Assert.Equal(new[] { "carol" }, remote.GetPlayerList(10, 0).Select(p => p.Login));
                SPlayerInfoBanned[] banned = remote.GetBanList(10, 0);
                Assert.Equal(new[] { "alice", "bob" }, banned.Select(b => b.Login));
                // ClientName is the login followed directly by the IP address.
                Assert.Equal("alice127.0.0.1", banned[0].ClientName);
                // carol was never banned, so unbanning her faults.
                Fails(() => remote.UnBan("carol"));
                Assert.True(remote.UnBan("alice"));
                Assert.Equal(new[] { "bob" }, remote.GetBanList(10, 0).Select(b => b.Login));
                Assert.True(remote.CleanBanList());
                Assert.Empty(remote.GetBanList(10, 0));

                Assert.True(remote.Kick("carol"));
                // A kicked player is gone, so kicking again faults; id 1 (alice) was already
                // removed by her ban.
                Fails(() => remote.Kick("carol"));
                Fails(() => remote.KickId(1));
                Assert.Empty(remote.GetPlayerList(10, 0));
            }
        }

        [Fact]
        public void BlackListAndGuestList()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Assert.True(remote.BlackList("mallory"));
                Assert.True(remote.BlackList("trudy"));
                // The file is saved while both logins are listed, so loading it later brings back
                // mallory and trudy.
                Assert.True(remote.SaveBlackList("black.txt"));
                Assert.True(remote.UnBlackList("mallory"));
                Assert.Equal(new[] { "trudy" }, remote.GetBlackList(10, 0).Select(b => b.Login));
                Assert.True(remote.CleanBlackList());
                Assert.True(remote.LoadBlackList("black.txt"));
                // A page of one from index 1 shows that the loaded list keeps trudy second.
                Assert.Equal(new[] { "trudy" }, remote.GetBlackList(1, 1).Select(b => b.Login));

                Assert.True(remote.AddGuest("dave"));
                Assert.True(remote.AddGuest("erin"));
                // Saved with dave and erin, before the removal and clearing below.
                Assert.True(remote.SaveGuestList("guests.txt"));
                Assert.True(remote.RemoveGuest("dave"));
                Assert.True(remote.CleanGuestList());
                Assert.Empty(remote.GetGuestList(10, 0));
                Assert.True(remote.LoadGuestList("guests.txt"));
                Assert.Equal(new[] { "dave", "erin" }, remote.GetGuestList(10, 0).Select(g => g.Login));
                Fails(() => remote.LoadGuestList("missing.txt"));
                Fails(() => remote.LoadBlackList("missing.txt"));
            }
        }
    }
}
