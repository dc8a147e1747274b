/*
 * Connects to a game server over the gbx scheme, signs in, and shows up to 100 players in a
 * details list that sorts by whichever column header is clicked. Main first checks that there are
 * exactly three arguments. Connect must then run before the form is built, because the constructor
 * calls the server straight away for the title and the rows. Any exception from connecting or from
 * building the form is shown in a message box, and Main returns 1.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CookComputing.XmlRpc;
using GameControler;
using GameControler.XmlRpcInterface;

namespace PlayerList
{
    /// <summary>
    /// Shows the players of a game server, sorted by the column whose header is clicked:
    /// PlayerList.exe URL LOGIN PASSWORD
    /// </summary>
    public class PlayerListForm : Form
    {
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        readonly ListViewColumnSorter sorter = new ListViewColumnSorter();

        public PlayerListForm(GameboxRemote remote)
        {
            SVersion version = remote.GetVersion();
            Text = remote.GetServerName() + " (" + version.Name + " " + version.Version + ")";
            Width = 520;
            foreach (string column in new[] { "Login", "NickName", "PlayerId", "LadderRanking" })
                list.Columns.Add(column, 120);
            // The rows are filled once, here, and nothing in this form reloads them afterwards.
            list.Items.AddRange(Players(remote));
            list.ColumnClick += (sender, e) => Sort(e.Column);
            Controls.Add(list);
        }

        /// <summary>Registers the gbx transport, connects to the server and signs in.</summary>
        public static GameboxRemote Connect(string url, string login, string password)
        {
            // Registering the prefix maps gbx URLs to GbxRequestCreator, so the proxy's web
            // requests go over GbxConnection. Without it, a gbx URL is an unknown scheme.
            WebRequest.RegisterPrefix("gbx", new GbxRequestCreator());
            GameboxRemote remote = XmlRpcProxyGen.Create<GameboxRemote>();
            ((IXmlRpcProxy)remote).Url = url;
            // GbxConnection keeps one open connection for each host and port, and the proxy's
            // later calls reuse it. That connection carries this sign-in.
            remote.Authenticate(login, password);
            return remote;
        }

        public static ListViewItem[] Players(GameboxRemote remote)
        {
            // Only the first page is asked for, at most 100 players from index 0. Any players
            // beyond that are not shown.
            return remote.GetPlayerList(100, 0).Select(p => new ListViewItem(new[]
            {
                p.Login, p.NickName, p.PlayerId.ToString(), p.LadderRanking.ToString()
            })).ToArray();
        }

        /// <summary>Sorts by the column, ascending; a second click on it reverses the order.</summary>
        void Sort(int column)
        {
            // `again` is true only when the clicked column is already the sorted one in ascending
            // order. Repeated clicks on one column therefore alternate between ascending and
            // descending, and a different column starts ascending.
            bool again = column == sorter.SortColumn && sorter.Order == SortOrder.Ascending;
            sorter.Order = again ? SortOrder.Descending : SortOrder.Ascending;
            sorter.SortColumn = column;
            list.ListViewItemSorter = sorter;
            list.Sort();
        }

        [STAThread]
        static int Main(string[] args)
        {
            // The exit codes are 2 for wrong usage, 1 for an error, and 0 when the window closes
            // normally.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: PlayerList.exe URL LOGIN PASSWORD");
                return 2;
            }
            try
            {
                Application.Run(new PlayerListForm(Connect(args[0], args[1], args[2])));
                return 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PlayerList", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }
    }
}
