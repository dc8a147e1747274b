// Stands in for the game's dedicated server: one connection's side of it. It implements
// GameboxRemote from the server's shared state; what cannot be done is an XML-RPC fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using CookComputing.XmlRpc;
using GameControler;
using GameControler.XmlRpcInterface;

namespace GameServer
{
    class Session : GameboxRemote
    {
        static readonly string[] Open = { "Authenticate", "GetVersion", "GetStatus" };

        readonly StandInServer S;
        internal readonly TcpClient Client;
        bool signedIn, callbacks;

        public Session(StandInServer server, TcpClient client)
        {
            S = server;
            Client = client;
        }

        /// <summary>Answers one methodCall; the caller holds the server's lock.</summary>
        public string Answer(string call)
        {
            try
            {
                // Only methods of GameboxRemote are found. The game's server also answers
                // system.listMethods and system.multicall, which give fault -32601 here.
                MethodInfo method = XmlRpcSerializer.ReadCall(call, typeof(GameboxRemote), out object[] args);
                // There is one login, one password and one signed-in flag. The game's server
                // instead signs in at several authorization levels with different rights.
                if (!signedIn && !Open.Contains(method.Name))
                    throw Fault("not signed in: call Authenticate first");
                return XmlRpcSerializer.WriteResponse(method.Invoke(this, args));
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException)
                    e = e.InnerException;
                return XmlRpcSerializer.WriteFault((e as XmlRpcFaultException)?.FaultCode ?? -1, e.Message);
            }
        }

        public void Send(uint handle, string xml)
        {
            lock (Client)
                GbxConnection.Write(Client.GetStream(), handle, Encoding.UTF8.GetBytes(xml));
        }

        static XmlRpcFaultException Fault(string message)
        {
            return new XmlRpcFaultException(-1000, message);
        }

        static bool Done(Action change)
        {
            change();
            return true;
        }

        static T[] Page<T>(IEnumerable<T> items, int count, int begin)
        {
            return items.Skip(begin).Take(count).ToArray();
        }

        static bool Add(List<string> list, string item)
        {
            if (list.Contains(item))
                throw Fault(item + " is listed already");
            list.Add(item);
            return true;
        }

        static bool Remove(List<string> list, string item)
        {
            return list.Remove(item) ? true : throw Fault(item + " is not listed");
        }

        static string[] Lines(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path).Where(l => l != "").ToArray() : throw Fault("no file " + path);
        }

        /// <summary>Applies one change to each file; a fault skips that file. Gives how many went well.</summary>
        static int Each(IEnumerable<string> files, Func<string, int, bool> change)
        {
            int done = 0;
            foreach (string file in files)
            {
                try
                {
                    change(file, done);
                    done++;
                }
                catch (XmlRpcFaultException) { }
            }
            return done;
        }

        SPlayerQuickInfo Find(Predicate<SPlayerQuickInfo> match, string who)
        {
            int index = S.Players.FindIndex(match);
            return index >= 0 ? S.Players[index] : throw Fault("no player " + who);
        }

        SPlayerQuickInfo Player(string login) => Find(p => p.Login == login, "with login " + login);
        SPlayerQuickInfo Player(int id) => Find(p => p.PlayerId == id, "with id " + id);

        // Sign-in
        public bool Authenticate(string _Login, string _Password) =>
            signedIn = _Login == S.Login && _Password == S.Password ? true : throw Fault("wrong login or password");
        public bool ChangeAuthPassword(string _Login, string _NewPassword) =>
            _Login == S.Login ? Done(() => S.Password = _NewPassword) : throw Fault("no login " + _Login);
        public SVersion GetVersion() => S.Version;
        public SStatus GetStatus() => S.Status;

        // Running
        bool SetStatus(int code, string name) => Done(() => { S.Status.Code = code; S.Status.Name = name; });
        public bool StartServerLan() => SetStatus(2, "Running");
        public bool StartServerInternet(SStartServerParamInternet _Param)
        {
            if (_Param.Login == "")
                throw Fault(S.LastError = "the internet login is empty");
            S.LastError = "";
            return StartServerLan();
        }
        public bool StopServer() => SetStatus(1, "Waiting");
        /// <summary>
        /// This only checks the status and changes nothing, whereas the game's server actually ends
        /// the running round.
        /// </summary>
        public bool ForceEndRound() => S.Status.Code == 2 ? true : throw Fault("the server is not running");
        public bool QuitGame() => S.Quit = true;
        public bool ChallengeRestart()
        {
            S.Options.CurrentMaxPlayers = S.Options.NextMaxPlayers;
            S.Options.CurrentMaxSpectators = S.Options.NextMaxSpectators;
            S.Options.CurrentLadderMode = S.Options.NextLadderMode;
            S.Options.CurrentVehicleNetQuality = S.Options.NextVehicleNetQuality;
            S.Options.CurrentCallVoteTimeOut = S.Options.NextCallVoteTimeOut;
            S.Game.CurrentGameInfos = S.Game.NextGameInfos;
            return true;
        }
        public bool NextChallenge()
        {
            if (S.Challenges.Count > 0)
                S.Current = (S.Current + 1) % S.Challenges.Count;
            return ChallengeRestart();
        }
        public string GetLastConnectionErrorMessage() => S.LastError;
        /// <summary>
        /// Every player gets the same address, StandInServer.Ip, whereas the game's server reports
        /// each player's own address.
        /// </summary>
        public SNetworkStats GetNetworkStats() => new SNetworkStats
        {
            Uptime = (int)(DateTime.Now - S.Started).TotalSeconds,
            NbrConnection = S.Connections,
            PlayerNetInfos = S.Players.Select(p => new SPlayerNetworkInfo { Login = p.Login, IPAddress = StandInServer.Ip }).ToArray()
        };
        public string GetBaseDirectory() => S.BaseDirectory;
        public string GameDataDirectory() => S.GameData;
        public string GetTracksDirectory() => S.Tracks;
        public string GetSkinsDirectory() => S.Skins;
        public bool EnableCallbacks(bool _Enabled) => Done(() => callbacks = _Enabled);

        // Chat
        bool Say(string from, string text)
        {
            string line = "[" + from + "] " + text;
            S.Chat.Add(line);
            string callback = XmlRpcSerializer.WriteCall("ChatLine", new object[] { line });
            foreach (Session session in S.Sessions.Where(s => s.callbacks))
            {
                try { session.Send((uint)S.Chat.Count, callback); }
                catch (IOException) { }
            }
            return true;
        }
        public bool ChatSend(string _Message) => Say(S.Login, _Message);
        public bool ChatSendServerMessage(string _Message) => Say("Server", _Message);
        public bool ChatSendServerMessageToId(string _Message, int _Id) => Say("Server -> " + Player(_Id).Login, _Message);
        public bool ChatSendServerMessageToLogin(string _Message, string _Login) => Say("Server -> " + Player(_Login).Login, _Message);
        public bool ChatSendToLogin(string _Message, string _Login) => Say(S.Login + " -> " + Player(_Login).Login, _Message);
        public bool ChatSendToId(string _Message, int _Id) => Say(S.Login + " -> " + Player(_Id).Login, _Message);
        public string[] GetChatLines() => S.Chat.Skip(Math.Max(0, S.Chat.Count - 25)).ToArray();
        public bool AddChatCommand(string _Cmd) => Add(S.ChatCommands, _Cmd);
        public bool RemoveChatCommand(string _Cmd) => Remove(S.ChatCommands, _Cmd);
        public bool CleanChatCommand() => Done(S.ChatCommands.Clear);
        public string[] GetChatCommandList(int _Number, int _FirstIndex) => Page(S.ChatCommands, _Number, _FirstIndex);

        // Votes
        public bool CallVote(string _Message) => S.Vote == null ? Done(() => S.Vote = _Message) : throw Fault("a vote is running already");
        public bool CancelVote() => S.Vote != null ? Done(() => S.Vote = null) : throw Fault("no vote is running");
        public bool SetCallVoteTimeOut(int _TimeOutMs) => Done(() => S.Options.NextCallVoteTimeOut = _TimeOutMs);
        public SValuePair GetCallVoteTimeOut() => Pair(S.Options.CurrentCallVoteTimeOut, S.Options.NextCallVoteTimeOut);
        public bool SetCallVoteRatio(double _Ratio) => Done(() => S.Options.CallVoteRatio = _Ratio);
        public double GetCallVoteRatio() => S.Options.CallVoteRatio;

        // In-game notices: a player answers button 1 at once when it has a title.
        bool Show(IEnumerable<SPlayerQuickInfo> players, string button1)
        {
            if (button1 != "")
                S.Answers.AddRange(players.Select(p => new SMessageAnswer { Login = p.Login, PlayerId = p.PlayerId, Answer = 1 }));
            return true;
        }
        public bool SendDisplayServerMessage(string _Text, string _Button1, string _Button2, int _TimeOut) => Show(S.Players, _Button1);
        public bool SendDisplayServerMessageToId(int _PlayerId, string _Text, string _Button1, string _Button2, int _TimeOut) => Show(new[] { Player(_PlayerId) }, _Button1);
        public bool SendDisplayServerMessageToLogin(string _Login, string _Text, string _Button1, string _Button2, int _TimeOut) => Show(new[] { Player(_Login) }, _Button1);
        public bool SendHideServerMessage() => true;
        public bool SendHideServerMessageToId(int _PlayerId) => Show(new[] { Player(_PlayerId) }, "");
        public bool SendHideServerMessageToLogin(string _Login) => Show(new[] { Player(_Login) }, "");
        public SMessageAnswer[] GetServerMessageResults()
        {
            SMessageAnswer[] answers = S.Answers.ToArray();
            S.Answers.Clear();
            return answers;
        }

        // Players
        public SPlayerQuickInfo[] GetPlayerList(int _Count, int _BeginIndex) => Page(S.Players, _Count, _BeginIndex);
        public SPlayerInfo GetPlayerInfo(string _Login)
        {
            SPlayerQuickInfo p = Player(_Login);
            return new SPlayerInfo
            {
                Login = p.Login, NickName = p.NickName, IPAddress = StandInServer.Ip, ConnectionType = "", PlayerId = p.PlayerId,
                IsSpectator = p.IsSpectator, IsInOfficialMode = p.IsInOfficialMode, HasJoinMatch = true,
                Avatar = new SPackDescInfo { FileName = "" }, Skins = new SSkinInfo[0],
                LadderStats = new SLadderStats { Ranking = p.LadderRanking, NbrTotalPlayers = S.Players.Count, TeamName = "" }
            };
        }
        public SPlayerRanking[] GetCurrentRanking(int _Count, int _StartIndex) => Page(S.Players.Select((p, i) => new SPlayerRanking
        {
            Login = p.Login, NickName = p.NickName, PlayerId = p.PlayerId, Rank = i + 1, BestChekpoints = new int[0]
        }), _Count, _StartIndex);

        // Kick and ban
        bool BanPlayer(SPlayerQuickInfo p)
        {
            S.Players.Remove(p);
            S.Bans.Add(new SPlayerInfoBanned { Login = p.Login, ClientName = p.Login + StandInServer.Ip, IPAddress = StandInServer.Ip });
            return true;
        }
        public bool Kick(string _Login) => S.Players.Remove(Player(_Login));
        public bool KickId(int _Id) => S.Players.Remove(Player(_Id));
        public bool Ban(string _Login) => BanPlayer(Player(_Login));
        public bool BanId(int _Id) => BanPlayer(Player(_Id));
        public bool UnBan(string _Login) => S.Bans.RemoveAll(b => b.Login == _Login) > 0 ? true : throw Fault(_Login + " is not banned");
        public bool CleanBanList() => Done(S.Bans.Clear);
        public SPlayerInfoBanned[] GetBanList(int _Count, int _BeginIndex) => Page(S.Bans, _Count, _BeginIndex);

        // Black and guest lists, saved in GameData/Config one login a line
        static SPlayerInfoBlack[] Logins(List<string> list, int count, int begin) =>
            Page(list.Select(l => new SPlayerInfoBlack { Login = l }), count, begin);
        bool Save(List<string> list, string file) => Done(() => File.WriteAllLines(Path.Combine(S.Config, file), list));
        bool Load(List<string> list, string file)
        {
            string[] logins = Lines(Path.Combine(S.Config, file));
            list.Clear();
            list.AddRange(logins);
            return true;
        }
        public bool BlackList(string _Login) => Add(S.BlackList, _Login);
        public bool UnBlackList(string _Login) => Remove(S.BlackList, _Login);
        public bool CleanBlackList() => Done(S.BlackList.Clear);
        public SPlayerInfoBlack[] GetBlackList(int _Count, int _BeginIndex) => Logins(S.BlackList, _Count, _BeginIndex);
        public bool AddGuest(string _Login) => Add(S.Guests, _Login);
        public bool RemoveGuest(string _Login) => Remove(S.Guests, _Login);
        public bool CleanGuestList() => Done(S.Guests.Clear);
        public SPlayerInfoBlack[] GetGuestList(int _Count, int _BeginIndex) => Logins(S.Guests, _Count, _BeginIndex);
        public bool LoadBlackList(string _FileName) => Load(S.BlackList, _FileName);
        public bool SaveBlackList(string _FileName) => Save(S.BlackList, _FileName);
        public bool LoadGuestList(string _FileName) => Load(S.Guests, _FileName);
        public bool SaveGuestList(string _FileName) => Save(S.Guests, _FileName);

        // Server options: a Set changes the Next value, ChallengeRestart makes it current.
        static SValuePair Pair(int current, int next) => new SValuePair { CurrentValue = current, NextValue = next };
        public bool SetServerName(string _ServerName) => Done(() => S.Options.Name = _ServerName);
        public string GetServerName() => S.Options.Name;
        public bool SetServerComment(string _ServerComment) => Done(() => S.Options.Comment = _ServerComment);
        public string GetServerComment() => S.Options.Comment;
        public bool SetServerPassword(string _ServerPassword) => Done(() => S.Options.Password = _ServerPassword);
        public string GetServerPassword() => S.Options.Password;
        public bool SetServerPasswordForSpectator(string _ServerPassword) => Done(() => S.Options.PasswordForSpectator = _ServerPassword);
        public string GetServerPasswordForSpectator() => S.Options.PasswordForSpectator;
        public bool SetMaxPlayers(int _MaxPlayer) => Done(() => S.Options.NextMaxPlayers = _MaxPlayer);
        public SValuePair GetMaxPlayers() => Pair(S.Options.CurrentMaxPlayers, S.Options.NextMaxPlayers);
        public bool SetMaxSpectators(int _MaxSpectators) => Done(() => S.Options.NextMaxSpectators = _MaxSpectators);
        public SValuePair GetMaxSpectators() => Pair(S.Options.CurrentMaxSpectators, S.Options.NextMaxSpectators);
        public bool SetLadderMode(int _Mode) => Done(() => S.Options.NextLadderMode = _Mode);
        public SValuePair GetLadderMode() => Pair(S.Options.CurrentLadderMode, S.Options.NextLadderMode);
        public bool SetVehicleNetQuality(int _Quality) => Done(() => S.Options.NextVehicleNetQuality = _Quality);
        public SValuePair GetVehicleNetQuality() => Pair(S.Options.CurrentVehicleNetQuality, S.Options.NextVehicleNetQuality);
        public bool EnableP2PUpload(bool _Enable) => Done(() => S.Options.IsP2PUpload = _Enable);
        public bool IsP2PUpload() => S.Options.IsP2PUpload;
        public bool EnableP2PDownload(bool _Enable) => Done(() => S.Options.IsP2PDownload = _Enable);
        public bool IsP2PDownload() => S.Options.IsP2PDownload;
        public bool AllowChallengeDownload(bool _Allow) => Done(() => S.Options.AllowChallengeDownload = _Allow);
        public bool IsChallengeDownloadAllowed() => S.Options.AllowChallengeDownload;
        public bool SetServerOptions(SServerOptions _Options)
        {
            SServerOptions current = S.Options;
            S.Options = _Options;
            S.Options.CurrentMaxPlayers = current.CurrentMaxPlayers;
            S.Options.CurrentMaxSpectators = current.CurrentMaxSpectators;
            S.Options.CurrentLadderMode = current.CurrentLadderMode;
            S.Options.CurrentVehicleNetQuality = current.CurrentVehicleNetQuality;
            S.Options.CurrentCallVoteTimeOut = current.CurrentCallVoteTimeOut;
            return true;
        }
        public SServerOptions GetServerOptions() => S.Options;

        // Game settings: a Set changes the next game, ChallengeRestart makes it current.
        SValuePair Game(Func<SGameInfo, int> value) => Pair(value(S.Game.CurrentGameInfos), value(S.Game.NextGameInfos));
        public bool SetGameInfos(SGameInfo _Infos) => Done(() => S.Game.NextGameInfos = _Infos);
        public SGameInfo GetCurrentGameInfo() => S.Game.CurrentGameInfos;
        public SGameInfo GetNextGameInfo() => S.Game.NextGameInfos;
        public SFullGameInfo GetGameInfos() => S.Game;
        public bool SetChatTime(int _Time) => Done(() => S.Game.NextGameInfos.ChatTime = _Time);
        public SValuePair GetChatTime() => Game(g => g.ChatTime);
        public bool SetGameMode(int _GameMode) => Done(() => S.Game.NextGameInfos.GameMode = _GameMode);
        public int GetGameMode() => S.Game.CurrentGameInfos.GameMode;
        public bool SetTimeAttackLimit(int _Limit) => Done(() => S.Game.NextGameInfos.TimeAttackLimit = _Limit);
        public SValuePair GetTimeAttackLimit() => Game(g => g.TimeAttackLimit);
        public bool SetTimeAttackSynchStartPeriod(int _Period) => Done(() => S.Game.NextGameInfos.TimeAttackSynchStartPeriod = _Period);
        public SValuePair GetTimeAttackSynchStartPeriod() => Game(g => g.TimeAttackSynchStartPeriod);
        public bool SetLapsTimeLimit(int _Limit) => Done(() => S.Game.NextGameInfos.LapsTimeLimit = _Limit);
        public SValuePair GetLapsTimeLimit() => Game(g => g.LapsTimeLimit);
        public bool SetNbLaps(int _NbLaps) => Done(() => S.Game.NextGameInfos.LapsNbLaps = _NbLaps);
        public SValuePair GetNbLaps() => Game(g => g.LapsNbLaps);
        public bool SetRoundPointsLimit(int _Limit) => Done(() => S.Game.NextGameInfos.RoundsPointsLimit = _Limit);
        public SValuePair GetRoundPointsLimit() => Game(g => g.RoundsPointsLimit);
        public bool SetUseNewRulesRound(bool _Use) => Done(() => S.Game.NextGameInfos.RoundsUseNewRules = _Use);
        public SValuePair GetUseNewRulesRound() => Game(g => g.RoundsUseNewRules ? 1 : 0);
        public bool SetTeamPointsLimit(int _Limit) => Done(() => S.Game.NextGameInfos.TeamPointsLimit = _Limit);
        public SValuePair GetTeamPointsLimit() => Game(g => g.TeamPointsLimit);
        public bool SetMaxPointsTeam(int _Points) => Done(() => S.Game.NextGameInfos.TeamMaxPoints = _Points);
        public SValuePair GetMaxPointsTeam() => Game(g => g.TeamMaxPoints);
        public bool SetUseNewRulesTeam(bool _Use) => Done(() => S.Game.NextGameInfos.TeamUseNewRules = _Use);
        public SValuePair GetUseNewRulesTeam() => Game(g => g.TeamUseNewRules ? 1 : 0);

        // Challenges: files in GameData/Tracks; a match settings file there lists them one a line.
        string Track(string file) => File.Exists(Path.Combine(S.Tracks, file)) ? file : throw Fault("no file " + file + " in " + S.Tracks);
        static SChallengeInfo Info(string file) => new SChallengeInfo
        {
            Name = Path.GetFileNameWithoutExtension(file), FileName = file, Author = "", Environnement = ""
        };
        bool Insert(string file, int offset)
        {
            if (S.Challenges.Contains(Track(file)))
                throw Fault(file + " is listed already");
            S.Challenges.Insert(Math.Min(S.Current + 1 + offset, S.Challenges.Count), file);
            return true;
        }
        bool Choose(string file, int offset) => RemoveChallenge(file) && Insert(file, offset);
        public int GetCurrentChallengeIndex() => S.Current;
        public SChallengeInfo GetCurrentChallengeInfo() =>
            S.Challenges.Count > 0 ? Info(S.Challenges[S.Current]) : throw Fault("the challenge list is empty");
        public SChallengeInfo GetChallengeInfo(string _Filename) => Info(Track(_Filename));
        public SChallengeQuickInfo[] GetChallengeList(int _MaxCount, int _FirstIndex) => Page(S.Challenges.Select(Info).Select(i =>
            new SChallengeQuickInfo { Name = i.Name, FileName = i.FileName, Environnement = i.Environnement }), _MaxCount, _FirstIndex);
        public bool AddChallenge(string _Filename) => Add(S.Challenges, Track(_Filename));
        public int AddChallengeList(string[] _Filenames) => Each(_Filenames, (f, n) => AddChallenge(f));
        public bool RemoveChallenge(string _Filename)
        {
            int index = S.Challenges.IndexOf(_Filename);
            Remove(S.Challenges, _Filename);
            if (index < S.Current || S.Current == S.Challenges.Count && S.Current > 0)
                S.Current--;
            return true;
        }
        public int RemoveChallengeList(string[] _Filenames) => Each(_Filenames, (f, n) => RemoveChallenge(f));
        public bool InsertChallenge(string _Filename) => Insert(_Filename, 0);
        public int InsertChallengeList(string[] _Filenames) => Each(_Filenames, Insert);
        public bool ChooseNextChallenge(string _Filename) => Choose(_Filename, 0);
        public int ChooseNextChallengeList(string[] _Filenames) => Each(_Filenames, Choose);
        public bool WriteFile(string _FileName, byte[] _Data) => Done(() => File.WriteAllBytes(Path.Combine(S.Tracks, _FileName), _Data));
        /// <summary>Applies the challenges of a match settings file; gives how many failed.</summary>
        int Failed(string file, Func<string[], int> apply)
        {
            string[] files = Lines(Path.Combine(S.Tracks, file));
            return files.Length - apply(files);
        }
        public int SaveMatchSettings(string _Filename)
        {
            File.WriteAllLines(Path.Combine(S.Tracks, _Filename), S.Challenges);
            return 0;
        }
        public int LoadMatchSettings(string _Filename) => Failed(_Filename, files =>
        {
            S.Challenges.Clear();
            S.Current = 0;
            return AddChallengeList(files);
        });
        public int AppendPlaylistFromMatchSettings(string _Filename) => Failed(_Filename, AddChallengeList);
        public int InsertPlaylistFromMatchSettings(string _Filename) => Failed(_Filename, InsertChallengeList);
    }
}
