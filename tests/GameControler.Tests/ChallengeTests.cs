/*
 * Checks the challenge playlist through a signed-in proxy. Each test gets a fresh Server, uploads
 * dummy track files with WriteFile, then drives add, insert, choose-next, remove and
 * match-settings calls and compares the resulting order of names. Fails expects an XML-RPC fault,
 * which is how unknown files or a missing current challenge are refused.
 */
using System.IO;
using System.Linq;
using GameControler.XmlRpcInterface;
using Xunit;
using static GameControler.Tests.Server;

namespace GameControler.Tests
{
    /// <summary>The challenge list, uploading a file, match settings.</summary>
    public class ChallengeTests
    {
        /// <summary>
        /// Reads one page of at most 10 entries from index 0, enough for every list here. Names
        /// come back as the file names without the .Gbx ending.
        /// </summary>
        static string[] Names(GameboxRemote remote)
        {
            return remote.GetChallengeList(10, 0).Select(c => c.Name).ToArray();
        }

        static GameboxRemote WithTracks(Server server, params string[] names)
        {
            // Three bytes are enough because these tests look only at names and order, never at
            // track content.
            foreach (string name in names)
                Assert.True(server.Remote.WriteFile(name + ".Challenge.Gbx", new byte[] { 1, 2, 3 }));
            return server.Remote;
        }

        [Fact]
        public void ChallengeList()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = WithTracks(server, "A", "B", "C");
                // With an empty playlist there is no current challenge, so this faults.
                Fails(() => remote.GetCurrentChallengeInfo());
                Fails(() => remote.AddChallenge("missing.Challenge.Gbx"));
                Assert.True(remote.AddChallenge("A.Challenge.Gbx"));
                // The list call skips the missing file rather than faulting and returns how many
                // it added: 1 of 2.
                Assert.Equal(1, remote.AddChallengeList(new[] { "B.Challenge.Gbx", "missing.Challenge.Gbx" }));
                // Insert places C right after the current entry A, ahead of the appended B, giving
                // A, C, B.
                Assert.True(remote.InsertChallenge("C.Challenge.Gbx"));
                Assert.Equal(new[] { "A.Challenge", "C.Challenge", "B.Challenge" }, Names(remote));
                // B is moved to follow the current A, so the order becomes A, B, C.
                Assert.True(remote.ChooseNextChallenge("B.Challenge.Gbx"));
                Assert.Equal(new[] { "A.Challenge", "B.Challenge", "C.Challenge" }, Names(remote));

                Assert.True(remote.NextChallenge());
                // NextChallenge moved the current index from 0 (A) to 1 (B).
                Assert.Equal(1, remote.GetCurrentChallengeIndex());
                SChallengeInfo current = remote.GetCurrentChallengeInfo();
                Assert.Equal("B.Challenge.Gbx", current.FileName);
                Assert.Null(current.Mood);
                Assert.Equal("C.Challenge", remote.GetChallengeInfo("C.Challenge.Gbx").Name);

                Assert.True(remote.RemoveChallenge("A.Challenge.Gbx"));
                // Removing A, which sat before the current B, shifts the current index from 1 down
                // to 0.
                Assert.Equal(0, remote.GetCurrentChallengeIndex());
                // C is already listed, so only A is inserted after the current B, giving B, A, C.
                // Choosing C next then skips the missing file and gives B, C, A.
                Assert.Equal(1, remote.InsertChallengeList(new[] { "A.Challenge.Gbx", "C.Challenge.Gbx" }));
                Assert.Equal(1, remote.ChooseNextChallengeList(new[] { "C.Challenge.Gbx", "missing.Challenge.Gbx" }));
                Assert.Equal(new[] { "B.Challenge", "C.Challenge", "A.Challenge" }, Names(remote));
                Assert.Equal(2, remote.RemoveChallengeList(new[] { "C.Challenge.Gbx", "A.Challenge.Gbx", "missing.Challenge.Gbx" }));
                Assert.Equal(new[] { "B.Challenge" }, Names(remote));
            }
        }

        [Fact]
        public void UploadAFile()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = server.Remote;
                // The cast wraps at 256, so the file holds 0 to 255 repeated, and any reordered or
                // altered byte would show in the comparison.
                byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
                Assert.True(remote.WriteFile("Up.Challenge.Gbx", data));
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(remote.GetTracksDirectory(), "Up.Challenge.Gbx")));
                Assert.True(remote.AddChallenge("Up.Challenge.Gbx"));
                Assert.Equal(new[] { "Up.Challenge" }, Names(remote));
            }
        }

        [Fact]
        public void MatchSettings()
        {
            using (var server = new Server())
            {
                GameboxRemote remote = WithTracks(server, "A", "B");
                Assert.Equal(2, remote.AddChallengeList(new[] { "A.Challenge.Gbx", "B.Challenge.Gbx" }));
                Assert.Equal(0, remote.SaveMatchSettings("match.txt"));
                Assert.True(remote.RemoveChallenge("B.Challenge.Gbx"));
                // Append adds only the entry not already listed, B, so the count is 1.
                Assert.Equal(1, remote.AppendPlaylistFromMatchSettings("match.txt"));
                Assert.Equal(new[] { "A.Challenge", "B.Challenge" }, Names(remote));
                Assert.True(remote.RemoveChallenge("A.Challenge.Gbx"));
                // Insert puts the absent A after the current B, giving B, A.
                Assert.Equal(1, remote.InsertPlaylistFromMatchSettings("match.txt"));
                Assert.Equal(new[] { "B.Challenge", "A.Challenge" }, Names(remote));
                // Loading replaces the playlist with the saved order, A then B.
                Assert.Equal(0, remote.LoadMatchSettings("match.txt"));
                Assert.Equal(new[] { "A.Challenge", "B.Challenge" }, Names(remote));
                Assert.All(remote.GetChallengeList(10, 0), c => Assert.Null(c.Mood));
                Fails(() => remote.LoadMatchSettings("missing.txt"));
            }
        }
    }
}
