// Stands in for the game's dedicated server: not the game, only its XML-RPC side. It keeps its
// state in memory, listens on 127.0.0.1 and speaks the "GBXRemote 2" framing of the library's
// gbx transport; each connection gets a Session that answers the calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameControler;
using GameControler.XmlRpcInterface;

namespace GameServer
{
    public class StandInServer : IDisposable
    {
        internal const string Ip = "127.0.0.1";

        readonly TcpListener listener;
        public readonly ManualResetEvent Stopped = new ManualResetEvent(false);

        // The state every connection shares; Sessions lock the server while they use it.
        internal string Login, Password, LastError = "", Vote;
        internal readonly string BaseDirectory, GameData, Tracks, Skins, Config;
        internal readonly DateTime Started = DateTime.Now;
        internal int Connections, Current;
        internal bool Quit;
        internal SServerOptions Options;
        internal SFullGameInfo Game;
        internal SStatus Status;
        internal SVersion Version;
        internal readonly List<Session> Sessions = new List<Session>();
        internal readonly List<SPlayerQuickInfo> Players;
        internal readonly List<SPlayerInfoBanned> Bans = new List<SPlayerInfoBanned>();
        internal readonly List<SMessageAnswer> Answers = new List<SMessageAnswer>();
        internal readonly List<string> Chat = new List<string>(), ChatCommands = new List<string>(),
            BlackList = new List<string>(), Guests = new List<string>(), Challenges = new List<string>();

        /// <summary>Listens on 127.0.0.1:port (0: a free port); each player is taken as connected.</summary>
        public StandInServer(int port, string login, string password, string[] players, string baseDirectory)
        {
            Login = login;
            Password = password;
            // Players here come from the argument list and all count as connected from the start.
            // Each has a nickname equal to its login, an id and ladder rank counted from 1, and
            // team -1; a real server lists only clients that have joined.
            Players = players.Select((p, i) => new SPlayerQuickInfo { Login = p, NickName = p, PlayerId = i + 1, TeamId = -1, LadderRanking = i + 1 }).ToList();
            BaseDirectory = Path.GetFullPath(baseDirectory);
            GameData = Path.Combine(BaseDirectory, "GameData");
            Tracks = Path.Combine(GameData, "Tracks");
            Skins = Path.Combine(GameData, "Skins");
            Config = Path.Combine(GameData, "Config");
            foreach (string directory in new[] { Tracks, Skins, Config })
                Directory.CreateDirectory(directory);
            Options.SetDefault();
            Game.SetDefault();
            Status.SetDefault();
            Version.SetDefault();
            Status.Code = 1;
            Status.Name = "Waiting";
            // Name and version are fixed here rather than reported by a real server build.
            Version.Name = "GameServer stand-in";
            Version.Version = "1.0";
            listener = new TcpListener(IPAddress.Parse(Ip), port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            var session = new Session(this, client);
            lock (this)
            {
                Sessions.Add(session);
                Connections++;
            }
            try
            {
                byte[] greeting = Encoding.UTF8.GetBytes(GbxConnection.Greeting);
                client.GetStream().Write(BitConverter.GetBytes(greeting.Length), 0, 4);
                client.GetStream().Write(greeting, 0, greeting.Length);
                while (true)
                {
                    byte[] call = GbxConnection.Read(client.GetStream(), out uint handle);
                    string answer;
                    lock (this)
                        answer = session.Answer(Encoding.UTF8.GetString(call));
                    session.Send(handle, answer);
                    if (Quit)
                        Dispose();
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                lock (this)
                    Sessions.Remove(session);
                client.Close();
            }
        }

        /// <summary>Closes the port and every connection.</summary>
        public void Dispose()
        {
            listener.Stop();
            lock (this)
                foreach (Session session in Sessions)
                    session.Client.Close();
            Stopped.Set();
        }

        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: GameServer.exe PORT LOGIN PASSWORD [PLAYER ...]");
                return 2;
            }
            using (var server = new StandInServer(int.Parse(args[0]), args[1], args[2], args.Skip(3).ToArray(), Directory.GetCurrentDirectory()))
            {
                Console.WriteLine("GameServer stand-in listening on " + Ip + ":" + server.Port);
                server.Stopped.WaitOne();
            }
            return 0;
        }
    }
}
