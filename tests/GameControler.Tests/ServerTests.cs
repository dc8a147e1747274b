using System;
using System.IO;
using System.Linq;
using CookComputing.XmlRpc;
using GameControler.XmlRpcInterface;
using Xunit;
using static GameControler.Tests.Server;

namespace GameControler.Tests
{
    /// <summary>Signing in, the server's facts, running it, chat and callbacks.</summary>
    public class ServerTests
    {
        [Fact]
        public void SignIn()
        {
            using (var server = new Server(signIn: false))
            {
                GameboxRemote remote = server.Remote;
                Assert.Equal("Waiting", remote.GetStatus().Name);
                // Before sign-in the status still answers, while the server name faults.
                Fails(() => remote.GetServerName());
                Fails(() => remote.Authenticate("Admin", "wrong"));
                Assert.True(remote.Authenticate("Admin", "secret"));
                Assert.Equal("", remote.GetServerName());
                // After the change the old password faults and only the new one signs in.
                Assert.True(remote.ChangeAuthPassword("Admin", "changed"));
                Fails(() => remote.Authenticate("Admin", "secret"));
                Assert.True(remote.Authenticate("Admin", "changed"));
            }
        }

        [Fact]
        public void ServerFacts()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                SVersion version = remote.GetVersion();
                Assert.Equal("GameServer stand-in", version.Name);
                Assert.Equal("", version.Build);
                Assert.Equal(1, remote.GetStatus().Code);
                SNetworkStats stats = remote.GetNetworkStats();
                Assert.Equal(1, stats.NbrConnection);
                Assert.Equal(new[] { "alice", "bob", "carol" }, stats.PlayerNetInfos.Select(p => p.Login));
                Assert.Equal("", remote.GetLastConnectionErrorMessage());
                // The reported directories are the fixture's temporary folder and its GameData,
                // Tracks and Skins subfolders, which exist once the server starts.
                Assert.Equal(server.Directory, remote.GetBaseDirectory());
                Assert.Equal(Path.Combine(server.Directory, "GameData"), remote.GameDataDirectory());
                Assert.Equal(Path.Combine(remote.GameDataDirectory(), "Tracks"), remote.GetTracksDirectory());
                Assert.True(Directory.Exists(remote.GetSkinsDirectory()));
            }
        }

        [Fact]
        public void RunTheServer()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                var param = new SStartServerParamInternet();
                param.SetDefault();
                // Default parameters have no login, so starting faults, and the fault text becomes
                // the last connection error.
                XmlRpcFaultException refused = Fails(() => remote.StartServerInternet(param));
                Assert.Equal(refused.FaultString, remote.GetLastConnectionErrorMessage());
                // ForceEndRound needs a running server.
                Fails(() => remote.ForceEndRound());

                param.Login = "server";
                Assert.True(remote.StartServerInternet(param));
                Assert.Equal("Running", remote.GetStatus().Name);
                Assert.True(remote.SetGameMode(1));
                // The new mode applies only after ChallengeRestart: 0 before, 1 after.
                Assert.Equal(0, remote.GetGameMode());
                Assert.True(remote.ChallengeRestart());
                Assert.Equal(1, remote.GetGameMode());
                Assert.True(remote.NextChallenge());
                Assert.True(remote.ForceEndRound());
                Assert.True(remote.StopServer());
                Assert.Equal("Waiting", remote.GetStatus().Name);
                // The LAN start takes no parameters and goes from Waiting back to Running.
                Assert.True(remote.StartServerLan());
                Assert.Equal("Running", remote.GetStatus().Name);

                Assert.True(remote.QuitGame());
                // QuitGame makes the host dispose itself and set Stopped; the test allows up to 5
                // seconds for that.
                Assert.True(server.Host.Stopped.WaitOne(5000));
                // With the port closed, calls fail in the transport rather than as XML-RPC faults.
                Assert.ThrowsAny<IOException>(() => remote.GetStatus());
                Assert.ThrowsAny<System.Net.Sockets.SocketException>(() => remote.GetStatus());
            }
        }

        [Fact]
        public void Chat()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                Assert.True(remote.ChatSend("hello"));
                Assert.True(remote.ChatSendServerMessage("welcome"));
                Assert.True(remote.ChatSendServerMessageToId("hi", 1));
                Assert.True(remote.ChatSendServerMessageToLogin("hey", "bob"));
                Assert.True(remote.ChatSendToLogin("psst", "carol"));
                Assert.True(remote.ChatSendToId("yo", 2));
                // Senders show as Admin, the signed-in login, or as Server. Targets given by id
                // are named by login: 1 is alice and 2 is bob.
                Assert.Equal(new[] { "[Admin] hello", "[Server] welcome", "[Server -> alice] hi", "[Server -> bob] hey",
                    "[Admin -> carol] psst", "[Admin -> bob] yo" }, remote.GetChatLines());
                Fails(() => remote.ChatSendToLogin("psst", "nobody"));
                Fails(() => remote.ChatSendServerMessageToId("hi", 9));

                for (int i = 0; i < 30; i++)
                    remote.ChatSend("line " + i);
                string[] lines = remote.GetChatLines();
                Assert.Equal(25, lines.Length);
                Assert.Equal("[Admin] line 29", lines.Last());
            }
        }

        [Fact]
        public void CallsGoOnWhileCallbacksArrive()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                // With callbacks on, replies must still match their calls, so the three sends and
                // the chat read succeed in order.
                Assert.True(remote.EnableCallbacks(true));
                for (int i = 0; i < 3; i++)
                    Assert.True(remote.ChatSend("line " + i));
                Assert.Equal(new[] { "[Admin] line 0", "[Admin] line 1", "[Admin] line 2" }, remote.GetChatLines());
            }
        }
    }
}
