/*
 * Drives the PlayerList example against a server the fixture leaves signed out, so Connect must
 * sign in itself. A wrong password faults, and the right one yields one row per player.
 */
using System.Linq;
using PlayerList;
using Xunit;

namespace GameControler.Tests
{
    /// <summary>The example signs in and lists the players; a wrong password is a fault.</summary>
    public class PlayerListTests
    {
        [Fact]
        public void ListsThePlayersOrRefusesAWrongPassword()
        {
            using (var server = new Server(signIn: false))
            {
                Server.Fails(() => PlayerListForm.Connect(server.Url, "Admin", "wrong"));
                var rows = PlayerListForm.Players(PlayerListForm.Connect(server.Url, "Admin", "secret"));
                Assert.Equal(new[] { "alice", "bob", "carol" }, rows.Select(r => r.Text));
                Assert.Equal("carol", rows[2].SubItems[1].Text);
                // In carol's row the second cell repeats her name and the third holds 3.
                Assert.Equal("3", rows[2].SubItems[2].Text);
            }
        }
    }
}
