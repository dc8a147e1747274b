using System;
using System.Windows.Forms;
using System.Timers;

using CookComputing.XmlRpc;

namespace GameControler.XmlRpcInterface
{
	/// <summary>
	/// The attribute only supplies the default address for a proxy built from this interface; a
	/// caller can still set the proxy's Url before use. The gbx scheme is not http, so the
	/// library's stock HTTP transport cannot open it unless a request creator is registered for
	/// that prefix. Because no method below passes a name to XmlRpcMethod, each call goes out under
	/// its C# method name. Renaming a method therefore changes the remote call it makes.
	/// </summary>
	[XmlRpcUrl("gbx://127.0.0.1:5000")]
	public interface GameboxRemote
	{
		/// <summary>
		/// Action to authenticate for the transition between the different roles of clients
		/// </summary>
		/// <returns>
		/// True if the passwords match
		/// </returns>
		/// <xmlrpc: methodName="Authenticate">
		///		<parameter="_Login"> Login of the client </parameter>
		///		<parameter="_Password"> password we want to use</parameter>
		///		<return> true if the transition is done </return>
		/// </xmlrpc>
		[XmlRpcMethod] bool Authenticate(string _Login, string _Password);

		/// <summary>
		/// Action to set a new password for a special client
		/// </summary>
		/// <returns>
		/// True if the password is changed
		/// </returns>
		/// <xmlrpc: methodName="ChangeAuthPassword">
		///		<parameter="_Login"> Login of the client </parameter>
		///		<parameter="_NewPassword"> new password for the client</parameter>
		///		<return> true if the change have been done </return>
		/// </xmlrpc>
		[XmlRpcMethod] bool ChangeAuthPassword(string _Login, string _NewPassword);

        /// <summary>
        /// Gets some version infos about the server (like name and build number).
        /// </summary>
        /// <returns>
        /// Struct
        /// </returns>
        /// <xmlrpc: methodName="GetVersion">
        ///		<return> version information for the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] SVersion GetVersion();

        /// <summary>
        /// Method to call a vote
        /// </summary>
        /// <xmlrpc: methodName="CallVote">
        ///		<parameter="_Message"> String of the message you wish to send by vote </parameter>
        ///		<return> true if the vote is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CallVote(string _Message);

        /// <summary>
        /// Method to cancel the vote in progress
        /// </summary>
        /// <xmlrpc: methodName="CancelVote">
        ///		<return> true if the vote is canceled </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CancelVote();

        /// <summary>
        /// Method to add subcommand for the chat
        /// </summary>
        /// <xmlrpc: methodName="AddChatCommand">
        ///        <parameter="_Cmd"> the subcommand that you wish to add </parameter>
        ///        <return> true if the operation is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool AddChatCommand(string _Cmd);

        /// <summary>
        /// Method to remove subcommand from the chat
        /// </summary>
        /// <xmlrpc: methodName="RemoveChatCommand">
        ///        <parameter="_Cmd"> the subcommand that you wish to remove </parameter>
        ///        <return> true if the operation is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool RemoveChatCommand(string _Cmd);

        /// <summary>
        /// Method to clean all subcommand
        /// </summary>
        /// <xmlrpc: methodName="CleanChatCommand">
        ///        <return> true if the operation is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CleanChatCommand();
        
        /// <summary>
        /// Method return the subcommand present in stock
        /// </summary>
        /// <xmlrpc: methodName="GetChatCommandList">
        ///        <return> the list of the subcommand </return>
        /// </xmlrpc>
        [XmlRpcMethod] string[] GetChatCommandList(int _Number, int _FirstIndex);

        /// <summary>
        /// Method to send a message in the chat in global message
        /// </summary>
        /// <xmlrpc: methodName="ChatSend">
        ///		<parameter="_Message"> the message that you whish to send </parameter>
        ///		<return> true if the message is send </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool ChatSend(string _Message);

        /// <summary>
        /// Method to send a message by "Server" to a certain id player
        /// </summary>
        /// <xmlrpc: methodName="ChatSendServerMessage">
        ///		<parameter="_Message"> the message that you whish to send </parameter>
        ///		<return> true if the message is send </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool ChatSendServerMessage(string _Message);
        /// <summary>
        /// XML-RPC has no overloading, so the per-player variants need their own method names. This
        /// one targets a player by numeric id and the next one by login. They are separate calls,
        /// not overloads of ChatSendServerMessage.
        /// </summary>
        [XmlRpcMethod] bool ChatSendServerMessageToId(string _Message, int _Id);
        /// <summary>
        /// Targets a single player by login. The login string is sent exactly as given, with no
        /// lookup done on this side.
        /// </summary>
        [XmlRpcMethod] bool ChatSendServerMessageToLogin(string _Message, string _Login);

        /// <summary>
        /// Method to send message in the chat
        /// </summary>
        /// <xmlrpc: methodName="ChatSendToLogin">
        ///		<parameter="_Message"> The message that you wish to send </parameter>
        ///		<parameter="_Login"> Login of the person that you wish to send the message to </parameter>
        ///		<return> true if the message is send </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool ChatSendToLogin(string _Message, string _Login);
        /// <summary>
        /// Id-based counterpart of ChatSendToLogin. It is a separate wire method for the same
        /// no-overloading reason as the ChatSendServerMessage variants.
        /// </summary>
        [XmlRpcMethod] bool ChatSendToId(string _Message, int _Id);

        /// <summary>
        /// Method to recover the last 25 lines of the chat
        /// </summary>
        /// <xmlrpc: methodName="GetChatLines">
        ///		<return> The table with the chatlines </return>
        /// </xmlrpc>
        [XmlRpcMethod] String[] GetChatLines();

        /// <summary>
        /// Add custom ingame notice for all players, default timeout 0 == infinite
        /// </summary>
        /// <xmlrpc: methodName="SendDisplayServerMessage">
        ///		<parameter="_Text">	the message to send</parameter>
        ///		<parameter="_Button1"> the title of the button 1, button only appear if title is at least 1 char in length</parameter>
        ///		<parameter="_Button2"> the title of the button 2</parameter>
        ///		<parameter="_TimeOut"> timeout of displaying in ms, 0 is infinite until e.g. new map loaded</parameter>
        ///		<return> True if message is send </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SendDisplayServerMessage(string _Text, string _Button1, string _Button2, int _TimeOut);
        /// <summary>
        /// The player id comes first here, while the chat methods put the message first. Arguments
        /// are matched by position, so swapping their order would send the text where the server
        /// expects the id. The timeout follows the same rule as SendDisplayServerMessage: a value
        /// of 0 keeps the notice on screen with no time limit.
        /// </summary>
        [XmlRpcMethod] bool SendDisplayServerMessageToId(int _PlayerId, string _Text, string _Button1, string _Button2, int _TimeOut);
        /// <summary>
        /// Same order as the id variant, with the login first and the timeout last. The button
        /// titles follow the rule in the SendDisplayServerMessage notes: a button only appears when
        /// its title has at least one character.
        /// </summary>
        [XmlRpcMethod] bool SendDisplayServerMessageToLogin(string _Login, string _Text, string _Button1, string _Button2, int _TimeOut);

        /// <summary>
        /// Add custom ingame notice to hide the ingame notice sended with "SendDisplayServerMessage"
        /// </summary>
        /// <xmlrpc: methodName="SendHideServerMessage">
        ///		<return> True if message is send </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SendHideServerMessage();
        /// <summary>
        /// Hides the notice for one player, selected by id. It pairs with
        /// SendDisplayServerMessageToId.
        /// </summary>
        [XmlRpcMethod] bool SendHideServerMessageToId(int _PlayerId);
        /// <summary>
        /// Hides the notice for one player, selected by login. It pairs with
        /// SendDisplayServerMessageToLogin.
        /// </summary>
        [XmlRpcMethod] bool SendHideServerMessageToLogin(string _Login);

        /// <summary>
        /// Returns the result of custom ingame notices, could switch to empty array each period
        /// </summary>
        /// <xmlrpc: methodName="GetServerMessageResults">
        ///		<return> array of results for player[PlayerId] => SMessageAnswer</return>
        /// </xmlrpc>
        [XmlRpcMethod] SMessageAnswer[] GetServerMessageResults();

        /// <summary>
        /// Method to remove a player from the player list. SendDisplayServerMessage() is sent locally before the kick.
        /// </summary>
        /// <xmlrpc: methodName="Kick">
        ///		<parameter="_Login"> Login of the person that you want to kick </parameter>
        ///		<return> True if person is kick </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool Kick(string _Login);
        /// <summary>
        /// Id-based variant of Kick, exposed under its own wire name.
        /// </summary>
        [XmlRpcMethod] bool KickId(int _Id);

        /// <summary>
        /// Method to remove a player from the person authorized to connect. Can send a message like with kick
        /// </summary>
        /// <xmlrpc: methodName="Ban">
        ///		<parameter="_Login"> Login of the person that you want to ban </parameter>
        ///		<return> True if person is ban </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool Ban(string _Login);
        /// <summary>
        /// Id-based variant of Ban. There is no id-based UnBan in this contract, so pardoning a
        /// player always needs the login.
        /// </summary>
        [XmlRpcMethod] bool BanId(int _Id);

        /// <summary>
        /// Method to pardon a player
        /// </summary>
        /// <xmlrpc: methodName="UnBan">
        ///		<parameter="_Login"> Login of the person that you want to pardon </parameter>
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool UnBan(string _Login);

        /// <summary>
        /// Method to pardon every one
        /// </summary>
        /// <xmlrpc: methodName="CleanBanList">
        ///		<return> True if modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CleanBanList();

        /// <summary>
        /// Method to return a list of person banned
        /// </summary>
        /// <xmlrpc: methodName="GetBanList">
        ///     <parameter="_Count"> Maximum number of names to return</parameter>
		///		<parameter="_BeginIndex">Name number to start with</parameter>
		///		<return> the table of the person banned </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerInfoBanned[] GetBanList(int _Count, int _BeginIndex);

        /// <summary>
        /// Method to drop a player in blacklist
        /// </summary>
        /// <xmlrpc: methodName="BlackList">
        ///		<parameter="_Login"> the login of the person that you wish to ban </parameter>
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool BlackList(string _Login);

        /// <summary>
        /// Method to pardon a player in the blacklist
        /// </summary>
        /// <xmlrpc: methodName="UnBlackList">
        ///		<parameter="_Login">the login of the person that you wish to pardon </parameter>
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool UnBlackList(string _Login);

        /// <summary>
        /// Method to pardon all players in the blacklist
        /// </summary>
        /// <xmlrpc: methodName="CleanBlackList">
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CleanBlackList();

        /// <summary>
        /// Method to recover the list of player in the blacklist
        /// </summary>
        /// <xmlrpc: methodName="GetBlackList">
        ///     <parameter="_Count"> Maximum number of names to return</parameter>
		///		<parameter="_BeginIndex">Name number to start with</parameter>
		///		<return> the table of the blacklist </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerInfoBlack[] GetBlackList(int _Count, int _BeginIndex);

        /// <summary>
        /// Method to add player to the guest list
        /// </summary>
        /// <xmlrpc: methodName="AddGuest">
        ///		<parameter="_Login">the login of the person that you want to add </parameter>
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool AddGuest(string _Login);

        /// <summary>
        /// Method to remove a player in guest list
        /// </summary>
        /// <xmlrpc: methodName="RemoveGuest">
        ///		<parameter="_Login">the login of the person that you want to remove </parameter>
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool RemoveGuest(string _Login);

        /// <summary>
        /// Method to remove all players in guestList
        /// </summary>
        /// <xmlrpc: methodName="CleanGuestList">
        ///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool CleanGuestList();

        /// <summary>
        /// Method to recover the list of player in the guestlist
        /// </summary>
        /// <xmlrpc: methodName="GetGuestList">
        ///     <parameter="_Count"> Maximum number of names to return</parameter>
		///		<parameter="_BeginIndex">Name number to start with</parameter>
		///		<return> the table of the guestlist </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerInfoBlack[] GetGuestList(int _Count, int _BeginIndex);

        /// <summary>
        /// Method to change the name of the server
        /// </summary>
        /// <xmlrpc: methodName="SetServerName">
        ///     <parameter="_ServerName"> The new name of the server</parameter>
		///		<return> True if the name is changed </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetServerName(string _ServerName);

        /// <summary>
        /// Method to get the name of the server
        /// </summary>
        /// <xmlrpc: methodName="GetServerName">
		///		<return> The name of the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] String GetServerName();

        /// <summary>
        /// Method to change the comment of the server
        /// </summary>
        /// <xmlrpc: methodName="SetServerComment">
        ///	    <parameter="_ServerComment">the comment you wish for the server</parameter>
		///		<return> True if the comment is changed </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetServerComment(string _ServerComment);

        /// <summary>
        /// Method to recover the comment of the server
        /// </summary>
        /// <xmlrpc: methodName="GetServerComment">
		///		<return> the comment of the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] String GetServerComment();

        /// <summary>
        /// Method to change the password of the server
        /// </summary>
        /// <xmlrpc: methodName="SetServerPassword">
        ///     <parameter="_ServerPassword">the password that you wish for the game</parameter>
		///		<return> True if the change is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetServerPassword(string _ServerPassword);

        /// <summary>
        /// Method to recover the password of the server
        /// </summary>
        /// <xmlrpc: methodName="GetServerPassword">
		///		<return> The password of the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] String GetServerPassword();

        /// <summary>
        /// Method to modify the spectator password of the server
        /// </summary>
        /// <xmlrpc: methodName="SetServerPasswordForSpectator">
        ///     <parameter="_ServerPassword">the spectator password you want</parameter>
		///		<return> True if the change is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetServerPasswordForSpectator(string _ServerPassword);

        /// <summary>
        /// Method top recover the spectator password of the server
        /// </summary>
        /// <xmlrpc: methodName="GetServerPasswordForSpectator">
		///		<return> The spectator password of the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] String GetServerPasswordForSpectator();

        /// <summary>
        /// Method to change the number max of player
        /// </summary>
        /// <xmlrpc: methodName="SetMaxPlayers">
        /// 	<parameter="_MaxPlayer">the maximum number of player that can be in game</parameter>
		///		<return> True if the player number change </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetMaxPlayers(int _MaxPlayer);

        /// <summary>
        /// Method to recover the number max of player in game
        /// </summary>
        /// <xmlrpc: methodName="GetMaxPlayers">
		///		<return> numer max of player in game</return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetMaxPlayers();

        /// <summary>
        /// Method to modify the number max of spectator
        /// </summary>
        /// <xmlrpc: methodName="SetMaxSpectators">
        ///     <parameter="_MaxSpectators"> the maximum number of spectator in game </parameter>
		///		<return> True if the change is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetMaxSpectators(int _MaxSpectators);

        /// <summary>
        /// Method to recover the max number of spectator in game
        /// </summary>
        /// <xmlrpc: methodName="GetMaxSpectators">
		///		<return> The maximum number of spectator in game </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetMaxSpectators();

        /// <summary>
        /// Methode to enable or disable the upload by the player
        /// </summary>
        /// <xmlrpc: methodName="EnableP2PUpload">
        ///		<parameter="_Enable">true if you wish to allow upload by client</parameter>
		///		<return> True if upload is enable </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool EnableP2PUpload(bool _Enable);

        /// <summary>
        /// Methode to recover if upload is enable or not
        /// </summary>
        /// <xmlrpc: methodName="IsP2PUpload">
		///		<return> If upload by client is enable </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool IsP2PUpload();

        /// <summary>
        /// Methode to enable or disable the download by the player
        /// </summary>        
        /// <xmlrpc: methodName="EnableP2PDownload">
        ///		<parameter="_Enable">true if you wish to allow download by client</parameter>
		///		<return> True if download is enable </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool EnableP2PDownload(bool _Enable);

        /// <summary>
        /// Methode to recover if download fro player is enable or not
        /// </summary>
        /// <xmlrpc: methodName="IsP2PDownload">
		///		<return> If download by client is enable </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool IsP2PDownload();

        /// <summary>
        /// Method to enable or disable the download from the server
        /// </summary>
        /// <xmlrpc: methodName="AllowChallengeDownload">
        ///		<parameter="_Allow"> true if you wish to allow download from the server</parameter>
		///		<return> True if the modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool AllowChallengeDownload(bool _Allow);

        /// <summary>
        /// Methode to recover if download from the server is enable or not
        /// </summary>
        /// <xmlrpc: methodName="IsChallengeDownloadAllowed">
		///		<return> True if download from server is enable </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool IsChallengeDownloadAllowed();

        /// <summary>
        /// Method to change the mode of the classification
        /// </summary>
        /// <xmlrpc: methodName="SetLadderMode">
        ///		<parameter="_Mode"> the mode of the classification that you with for the server, 0->Disable  1->Forced </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetLadderMode(int _Mode);

        /// <summary>
        /// Method to recover the mode of the classification
        /// </summary>
        /// <xmlrpc: methodName="GetLadderMode">
		///		<return> the mode of the classification of the server</return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetLadderMode();

        /// <summary>
        /// Method to change the quality of the vehicle network
        /// </summary>
        /// <xmlrpc: methodName="SetVehicleNetQuality">
        ///		<parameter="_Quality"> The quality of the preview network that you want for the server, 0->Normal 1->High </parameter>
		///		<return> True if the modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetVehicleNetQuality(int _Quality);

        /// <summary>
        /// Method to recover the quality of preview network
        /// </summary>
        /// <xmlrpc: methodName="GetVehicleNetQuality">
		///		<return> Recover the quality of the preview network </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetVehicleNetQuality();

        /// <summary>
        /// Method to change the time out in the launch of a vote
        /// </summary>
        /// <xmlrpc: methodName="SetCallVoteTimeOut">
        ///		<parameter="_TimeOutMs"> the time out that you want for the launch of a vote </parameter>
		///		<return> True if the modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetCallVoteTimeOut(int _TimeOutMs);

        /// <summary>
        /// Method to recover the time out of the launch of vote
        /// </summary>
        /// <xmlrpc: methodName="GetCallVoteTimeOut">
		///		<return> the time out of the vote </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetCallVoteTimeOut();

        /// <summary>
        /// Method to change the ratio of a vote
        /// </summary>
        /// <xmlrpc: methodName="SetCallVoteRatio">
        ///     <parameter="_Ratio"> the ratio you wish</parameter>
		///		<return> True if the modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetCallVoteRatio(double _Ratio);

        /// <summary>
        /// Method to recover the ratio of a vote
        /// </summary>
        /// <xmlrpc: methodName="GetCallVoteRatio">
		///		<return> The ratio of a vote </return>
        /// </xmlrpc>
        [XmlRpcMethod] double GetCallVoteRatio();
        
        /// <summary>
        /// Method to change the options of a server :
        /// </summary>
        /// <xmlrpc: methodName="SetServerOptions">
        ///		<parameter="_Options"> the options of the server </parameter>
        ///	    <return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetServerOptions(SServerOptions _Options);

        /// <summary>
        /// Method to recover the option of a server :
        /// </summary>
        /// <xmlrpc: methodName="GetServerOptions">
        ///   <return> Information on the option of the server </return>
        /// </xmlrpc>
        [XmlRpcMethod] SServerOptions GetServerOptions();

        /// <summary>
        /// Method to load the record list in blacklist from a file in GameData/Config
        /// </summary>
        /// <xmlrpc: methodName="LoadBlackList">
        ///	    <parameter="_FileName"> the pathway file whish you wish to load </parameter>
		///		<return> True if the load is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool LoadBlackList(string _FileName);

        /// <summary>
        /// Method to save the record list in blacklist in a file of GameData/Config
        /// </summary>
        /// <xmlrpc: methodName="SaveBlackList">
        ///	    <parameter="_FileName"> the pathway file whish you wish to save </parameter>
		///		<return> True if the save is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SaveBlackList(string _FileName);

        /// <summary>
        /// Method to load the record list of guestlist from a file in GameData/Config
        /// </summary>
        /// <xmlrpc: methodName="LoadGuestList">
        ///	    <parameter="_FileName"> the pathway file whish you wish to load </parameter>
		///		<return> True if the load is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool LoadGuestList(string _FileName);

        /// <summary>
        /// Method to save the record of guestlist in a file of GameData/Config
        /// </summary>
        /// <xmlrpc: methodName="SaveGuestList">
        ///	    <parameter="_FileName"> the pathway file whish you wish to save </parameter>
		///		<return> True if the save is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SaveGuestList(string _FileName);

        /// <summary>
        /// Method to recover a connection error message
        /// </summary>
        /// <xmlrpc: methodName="GetLastConnectionErrorMessage">
		///		<return> The error message </return>
        /// </xmlrpc>
        [XmlRpcMethod] String GetLastConnectionErrorMessage();

        /// <summary>
        /// Method to change infos of the game
        /// </summary>
        /// <xmlrpc: methodName="SetGameInfos">
        ///		<parameter="_Infos"> The infos that you wish to change </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetGameInfos(SGameInfo _Infos);

        /// <summary>
        /// Method to recover infos in the actual game
        /// </summary>
        /// <xmlrpc: methodName="GetCurrentGameInfo">
		///		<return> Infos of the current game </return>
        /// </xmlrpc>
        [XmlRpcMethod] SGameInfo GetCurrentGameInfo();

        /// <summary>
        /// Method to recover infos of the next game
        /// </summary>
        /// <xmlrpc: methodName="GetNextGameInfo">
		///		<return> Informations of the next game </return>
        /// </xmlrpc>
        [XmlRpcMethod] SGameInfo GetNextGameInfo();

        /// <summary>
        /// Method to recover information of the two game
        /// </summary>
        /// <xmlrpc: methodName="GetGameInfos">
		///		<return>Information of the two game</return>
        /// </xmlrpc>
        [XmlRpcMethod] SFullGameInfo GetGameInfos();

        /// <summary>
        /// Method to change the time of chat
        /// </summary>
        /// <xmlrpc: methodName="SetChatTime">
        ///     <parameter="_Time"> the new time of the chat</parameter>
		///		<return> True if modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetChatTime(int _Time);

        /// <summary>
        /// Method to recover the time of chat 
        /// </summary>
        /// <xmlrpc: methodName="GetChatTime">
		///		<return>Time of the chat </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetChatTime();

        /// <summary>
        /// Method to change the game mode of the server.
        /// You need to call NextChallenge for this change to take effect.
        /// </summary>
        /// <xmlrpc: methodName="SetGameMode">
        ///   <parameter="_GameMode"> (0 = Rounds, 1 = TimeAttack, 2 = Team, 3 = Laps)
        /// </parameter>
        ///   <return> True if modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetGameMode(int _GameMode);

        /// <summary>
        /// Method to recover the actual game mode
        /// </summary>
        /// <xmlrpc: methodName="GetGameMode">
		///		<return> Infos of the mode of the current game</return>
        /// </xmlrpc>
        [XmlRpcMethod] int GetGameMode();

        /// <summary>
        /// Method to change time of completion of a challenge
        /// </summary>
        /// <xmlrpc: methodName="SetTimeAttackLimit">
        ///     <parameter="_Limit"> the limit time of the challenge</parameter>
		///		<return> True if the application is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetTimeAttackLimit(int _Limit);

        /// <summary>
        /// Method to recover time of completion of a challenge
        /// </summary>
        /// <xmlrpc: methodName="GetTimeAttackLimit">
		///		<return>Limit time of the challenge </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetTimeAttackLimit();

        /// <summary>
        /// Method to change period
        /// </summary>
        /// <xmlrpc: methodName="SetTimeAttackSynchStartPeriod">
        ///     <parameter="_Period"> the period </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetTimeAttackSynchStartPeriod(int _Period);

        /// <summary>
        /// Method to recover period
        /// </summary>
        /// <xmlrpc: methodName="GetTimeAttackSynchStartPeriod">
		///		<return> the period </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetTimeAttackSynchStartPeriod();

        /// <summary>
        /// Method to change time limit
        /// </summary>
        /// <xmlrpc: methodName="SetLapsTimeLimit">
        ///     <parameter="_Limit"> Time limit </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetLapsTimeLimit(int _Limit);

        /// <summary>
        /// Method to recover time limit
        /// </summary>
        /// <xmlrpc: methodName="GetLapsTimeLimit">
		///		<return> Time limit </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetLapsTimeLimit();

        /// <summary>
        /// Method to change number of lap of the challenge
        /// </summary>
        /// <xmlrpc: methodName="SetNbLaps">
        ///     <parameter="_NbLaps"> number of lap </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetNbLaps(int _NbLaps);

        /// <summary>
        /// Method to recover the number of lap of a challenge
        /// </summary>
        /// <xmlrpc: methodName="GetNbLaps">
		///		<return> Number of lap </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetNbLaps();

        /// <summary>
        /// Method to change limit number if round point
        /// </summary>
        /// <xmlrpc: methodName="SetRoundPointsLimit">
        ///		<parameter="_Limit"> Limit in point number </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetRoundPointsLimit(int _Limit);

        /// <summary>
        /// Method to recover the number of point in a round
        /// </summary>
        /// <xmlrpc: methodName="GetRoundPointsLimit">
		///		<return> number of point in a round </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetRoundPointsLimit();

        /// <summary>
        /// Method to change to the new point gift rule of round
        /// </summary>
        /// <xmlrpc: methodName="SetUseNewRulesRound">
        ///		<parameter="_Use"> true if you wish to change to the new gift point rule </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetUseNewRulesRound(bool _Use);

        /// <summary>
        /// Method to recover the type of point attribution in the round
        /// </summary>
        /// <xmlrpc: methodName="GetUseNewRulesRound">
        ///		<return> type of the point attribution </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetUseNewRulesRound();

        /// <summary>
        /// Method to change the points limit in team
        /// </summary>
        /// <xmlrpc: methodName="SetTeamPointsLimit">
        ///		<parameter="_Limit"> Limit in point number </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetTeamPointsLimit(int _Limit);

        /// <summary>
        /// Method to recover the points limit in team
        /// </summary>
        /// <xmlrpc: methodName="GetTeamPointsLimit">
		///		<return> Limit in point number</return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair  GetTeamPointsLimit();

        /// <summary>
        /// Method to change the max point in team. Need Restart of challenge to be effective
        /// </summary>
        /// <xmlrpc: methodName="SetMaxPointsTeam">
        ///     <parameter="_Points"> the max points</parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetMaxPointsTeam(int _Points);

        /// <summary>
        /// Method to recover the max point in team
        /// </summary>
        /// <xmlrpc: methodName="GetMaxPointsTeam">
		///		<return> the max points </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetMaxPointsTeam();

        /// <summary>
        /// Method to change the type of point attribution in team
        /// </summary>
        /// <xmlrpc: methodName="SetUseNewRulesTeam">
        ///     <parameter="_Use">true if you wish the new point attribution</parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool SetUseNewRulesTeam(bool _Use);

        /// <summary>
        /// Method to recover the gift mode in team
        /// </summary>
        /// <xmlrpc: methodName="GetUseNewRulesTeam">
		///		<return> The mode of point attribution </return>
        /// </xmlrpc>
        [XmlRpcMethod] SValuePair GetUseNewRulesTeam();

        /// <summary>
        /// Method to recover the index of actual challenge
        /// </summary>
        /// <xmlrpc: methodName="GetCurrentChallengeIndex">
		///		<return> the index of the actual challenge </return>
        /// </xmlrpc>
        [XmlRpcMethod] int GetCurrentChallengeIndex();

        /// <summary>
        /// Method to return the info of the actual challenge
        /// </summary>
        /// <xmlrpc: methodName="GetCurrentChallengeInfo">
		///		<return> information of the actual challenge </return>
        /// </xmlrpc>
        [XmlRpcMethod] SChallengeInfo GetCurrentChallengeInfo();

        /// <summary>
        /// Method to recover the info of a challenge
        /// </summary>
        /// <xmlrpc: methodName="GetChallengeInfo">
        ///		<parameter="_Filename"> the pathway of the challenge </parameter>
		///		<return> information of the challenge </return>
        /// </xmlrpc>
        [XmlRpcMethod] SChallengeInfo GetChallengeInfo(string _Filename);

        /// <summary>
        /// Method to recover the list of challenge
        /// </summary>
        /// <xmlrpc: methodName="GetChallengeList">
        ///		<parameter="_MaxCount"> the number of challenge you wish to recover </parameter>
        ///		<parameter="_FirstIndex"> the index number of the first challenge </parameter>
        ///		<return> information of the challenge </return>
        /// </xmlrpc>
        [XmlRpcMethod] SChallengeQuickInfo[] GetChallengeList(int _MaxCount, int _FirstIndex);

        /// <summary>
        /// Method to add a challenge
        /// </summary>
        /// <xmlrpc: methodName="AddChallenge">
        ///		<parameter="_Filename"> the pathway of the challenge </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool AddChallenge(string _Filename);

        /// <summary>
        /// Method to add a challenge list
        /// </summary>
        /// <xmlrpc: methodName="AddChallengeList">
        ///		<parameter="_Filenames"> Table of the pathway of the challenge list </parameter>
		///		<return> Number of challenge added </return>
        /// </xmlrpc>
        [XmlRpcMethod] int AddChallengeList(string[] _Filenames);

        /// <summary>
        /// Method to remove a challenge in the list
        /// </summary>
        /// <xmlrpc: methodName="RemoveChallenge">
        ///		<parameter="_Filename"> the pathway of the challenge </parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool RemoveChallenge(string _Filename);

        /// <summary>
        /// Method to remove a challenge list
        /// </summary>
        /// <xmlrpc: methodName="RemoveChallengeList">
        ///		<parameter="_Filenames"> Table of the pathway of the challenge list </parameter>
		///		<return> Number of challenge removed </return>
        /// </xmlrpc>
        [XmlRpcMethod] int RemoveChallengeList(string[] _Filenames);

        /// <summary>
        /// Method to insert a challenge
        /// </summary>
        /// <xmlrpc: methodName="InsertChallenge">
        ///     <parameter="_Filename"> the pathway of the challenge</parameter>
		///		<return> True if the modification is done </return>
        /// </xmlrpc>
        [XmlRpcMethod] bool InsertChallenge(string _Filename);

        /// <summary>
        /// Method to inser a list of challenge
        /// </summary>
        /// <xmlrpc: methodName="InsertChallengeList">
        ///		<Parameter="_Filenames"> the table of pathway of the challenges </parameter>
		///		<return> Number of the challenge inserted</return>
        /// </xmlrpc>
        [XmlRpcMethod] int InsertChallengeList(string[] _Filenames);

        /// <summary>
        /// Method to choose the next challenge
        /// </summary>
        /// <xmlrpc: methodName="ChooseNextChallenge">
        ///		<Parameter="_Filename"> The pathway of the challenge </parameter>
		///		<return> true if the modification is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool ChooseNextChallenge(string _Filename);

        /// <summary>
        /// Method to choose the next list of challenge
        /// </summary>
        /// <xmlrpc: methodName="ChooseNextChallengeList">
        ///		<Parameter="_Filenames"> Table of the pathway of challenge on the list </parameter>
		///		<return> Number of the challenge that has been chosen</return>
        /// </xmlrpc>
        [XmlRpcMethod] int ChooseNextChallengeList(string[] _Filenames);

        /// <summary>
        /// Method to load a parameter file of challenge
        /// </summary>
        /// <xmlrpc: methodName="LoadMatchSettings">
        ///		<parameter="_Filename"> the pathway of the parameter file of the challenge </parameter>
		///		<return> 0 if no error happen, else the number of error</return>
        /// </xmlrpc>
        [XmlRpcMethod] int LoadMatchSettings(string _Filename);

        /// <summary>
        /// Method to append the playlist from a parameter file of challenge
        /// </summary>
        /// <xmlrpc: methodName="AppendPlaylistFromMatchSettings">
        ///		<parameter="_Filename"> the pathway of the parameter file of the challenge </parameter>
		///		<return> 0 if no error happen, else the number of error</return>
        /// </xmlrpc>
        [XmlRpcMethod] int AppendPlaylistFromMatchSettings(string _Filename);

        /// <summary>
        /// Method to save the parameter of challenge in a list
        /// </summary>
        /// <xmlrpc: methodName="SaveMatchSettings">
        ///		<parameter="_Filename"> the pathway of the parameter file of the challenge </parameter>
		///		<return> 0 if no error happen, else the number of error</return>
        /// </xmlrpc>
        [XmlRpcMethod] int SaveMatchSettings(string _Filename);

        /// <summary>
        /// Method to insert a playlist from a match parameter file
        /// </summary>
        /// <xmlrpc: methodName="InsertPlaylistFromMatchSettings">
        ///		<parameter="_Filename"> the pathway of the file </parameter>
		///		<return> 0 if no error happen, else the number of error </return>
        /// </xmlrpc>
        [XmlRpcMethod] int InsertPlaylistFromMatchSettings(string _Filename);

        /// <summary>
        /// Method to recover part of player list
        /// </summary>
        /// <xmlrpc: methodName="GetPlayerList">
        ///		<parameter="_Count"> the number of players to return </parameter>
        ///		<parameter="_BeginIndex"> the index where it start </parameter>
		///		<return> the player list </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerQuickInfo[] GetPlayerList(int _Count, int _BeginIndex);

        /// <summary>
        /// Method to recover all information of a player
        /// </summary>
        /// <xmlrpc: methodName="GetPlayerInfo">
        ///		<parameter="_Login"> the player login </parameter>
		///		<return> information of the player </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerInfo GetPlayerInfo(string _Login);

        /// <summary>
        /// Method to recover a part of the classification of the player
        /// </summary>
        /// <xmlrpc: methodName="GetCurrentRanking">
        ///		<parameter="_Count"> the number of entries to return </parameter>
        ///		<parameter="_StartIndex"> the index where it start </parameter>
		///		<return> information of the classification </return>
        /// </xmlrpc>
        [XmlRpcMethod] SPlayerRanking[] GetCurrentRanking(int _Count, int _StartIndex);

        /// <summary>
        /// Method to start the serveur in LAN
        /// </summary>
        /// <xmlrpc: methodName="StartServerLan">
		///		<return> True if the start is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool StartServerLan();

        /// <summary>
        /// Method to start the server online
        /// </summary>
        /// <xmlrpc: methodName="StartServerInternet">
        ///		<parameter="_Param"> Server parameter </parameter>
		///		<return> True if the start is done</return>
        /// </xmlrpc>
        [XmlRpcMethod] bool StartServerInternet(SStartServerParamInternet _Param);

		/// <summary>
		/// Method to get the state of the challenge
		/// </summary>
		/// <xmlrpc: methodName="GetStatus">
		///		<return> variable of state</return>
		/// </xmlrpc>
		[XmlRpcMethod] SStatus GetStatus();

		/// <summary>
		/// Method to reset a Challenge
		/// </summary>
		/// <xmlrpc: methodName="ChallengeRestart">
		///		<return> True if the Challenge is restarted</return>
		/// </xmlrpc>
		[XmlRpcMethod] bool ChallengeRestart();

		/// <summary>
		/// Method to pass to the next Challenge
		/// </summary>
		/// <xmlrpc: methodName="NextChallenge">
		///		<return> True if the next Challenge is started</return>
		/// </xmlrpc>
		[XmlRpcMethod] bool NextChallenge();

		/// <summary>
		/// Method to stop the server
		/// </summary>
		/// <xmlrpc: methodName="StopServer">
		///		<return> True if the operation is done</return>
		/// </xmlrpc>
		[XmlRpcMethod] bool StopServer();

		/// <summary>
		/// Method to end the game play
		/// </summary>
		/// <xmlrpc: methodName="ForceEndRound">
		///		<return> True if the operation is done</return>
		/// </xmlrpc>
		[XmlRpcMethod] bool ForceEndRound();

		/// <summary>
		/// Method to quit the game
		/// </summary>
		/// <xmlrpc: methodName="QuitGame">
		///		<return> True if the operation is done</return>
		/// </xmlrpc>
		[XmlRpcMethod] bool QuitGame();

		/// <summary>
		/// Method to read the stat of network
		/// </summary>
		/// <xmlrpc: methodName="GetNetworkStats">
		///		<return> Structure of the stat network </return>
		/// </xmlrpc>
		[XmlRpcMethod] SNetworkStats GetNetworkStats();

		/// <summary>
		/// Method to read the base directory
		/// </summary>
		/// <xmlrpc: methodName="GetBaseDirectory">
		///		<return> Pathway of the base directory </return>
		/// </xmlrpc>
		[XmlRpcMethod] String GetBaseDirectory();

		/// <summary>
		/// Method to read the game data directory
		/// </summary>
		/// <xmlrpc: methodName="GameDataDirectory">
		///		<return> Pathway of the game data directory </return>
		/// </xmlrpc>
		[XmlRpcMethod] String GameDataDirectory();

		/// <summary>
		/// Method to read the directory of the challenge
		/// </summary>
		/// <xmlrpc: methodName="GetTracksDirectory">
		///		<return> Pathway of the challenge directory </return>
		/// </xmlrpc>
		[XmlRpcMethod] String GetTracksDirectory();

		/// <summary>
		/// Method to read the directory of the skins
		/// </summary>
		/// <xmlrpc: methodName="GetSkinsDirectory">
		///		<return> Pathway of the skins directory </return>
		/// </xmlrpc>
		[XmlRpcMethod] String GetSkinsDirectory();

		/// <summary>
		/// Method to enable or disable the callback
		/// </summary>
		/// <xmlrpc: methodName="EnableCallbacks">
		///		<parameter="_Enabled"> If you wish to enable or disable the callback </parameter>
		///		<return> True if the operation is done </return>
		/// </xmlrpc>
		[XmlRpcMethod] bool EnableCallbacks(bool _Enabled);

		/// <summary>
		/// The byte array is sent as an XML-RPC base64 value, so the whole payload is encoded and
		/// held in memory in a single request. The file name is passed through unchanged.
		/// </summary>
		[XmlRpcMethod]
		bool WriteFile(string _FileName, byte[] _Data);

    }
}
