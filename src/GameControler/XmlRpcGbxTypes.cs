using System;
using CookComputing.XmlRpc;

namespace GameControler
{
    /// <summary>
    /// Struct fields map by name to the members of the XML-RPC struct the server returns. Renaming
    /// a field breaks deserialization, and every field here without XmlRpcMissingMapping must be
    /// present in the reply. All the ints are 32-bit XML-RPC i4 values.
    /// </summary>
    public struct SNetworkStats
    {
        /// <summary>
        /// The value is in seconds. With a 32-bit int it stays in range for roughly 68 years of
        /// uptime.
        /// </summary>
        public int Uptime;                 // Time the server is up in sec
        public int NbrConnection;          // Number of connection from start (connexion/deconnection included)
        public int MeanConnectionTime;     // Mean time of connection
        /// <summary>
        /// The value is averaged per quarter day. For example, 4 samples of 10, 12, 8 and 10
        /// players give a mean of 10.
        /// </summary>
        public int MeanNbrPlayer;          // Mean nbr of player by 1/4 day since server start
        /// <summary>
        /// The value is in kilobytes per second. SendNetRate uses the same unit.
        /// </summary>
        public int RecvNetRate;            // Recv net rate in KiloByte per sec
        public int SendNetRate;            // Send net rate in KiloByte per sec
        /// <summary>
        /// The value is in megabytes, so a single int covers about 2 petabytes before it overflows.
        /// </summary>
        public int TotalReceivingSize;     // Total receivings in MegaBytes
        public int TotalSendingSize;       // Total sendings in MegaBytes
        /// <summary>
        /// The server returns one entry per player. The array can be empty when nobody is
        /// connected.
        /// </summary>
        public SPlayerNetworkInfo[] PlayerNetInfos; // Network infos for each player
    }

    /// <summary>
    /// This struct is nested inside SPlayerInfo.Avatar and SSkinInfo.PackDesc. Its two field names
    /// must match the member names the server sends.
    /// </summary>
    public struct SPackDescInfo
    {
        public string FileName;
        public int    Checksum;
    }

    /// <summary>
    /// Every field except Nation must be present in the reply, or deserialization fails. Nation
    /// carries Ignore, so when the server omits it the field is left at its default value, null.
    /// </summary>
    public struct SPlayerInfo
    {
        public string       	Login;                   // Login of the player
	    public string        	NickName;                // NickName of the player
        public string       	IPAddress;               // Ip address of the player
        public string           ConnectionType;          // Type of connection of player
        /// <summary>
        /// With Ignore, a reply that has no Nation member still deserializes, and the field is left
        /// null.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string           Nation;                  // Nation of the player
        public int 		        PlayerId;                // Player Id of the player
        public bool 		    IsSpectator;             // Is the player in spectator mode ?
        public bool 			IsInOfficialMode;        // True if the player connect in official mode (no specific script settings allowed)
        /// <summary>
        /// When this is false the player is not listed.
        /// </summary>
        public bool			    HasJoinMatch;            // True if the player has already join a match (player not listed if false)
        public SPackDescInfo    Avatar;                  // Infos about avatar
        /// <summary>
        /// The array holds one entry per skin. It can be empty.
        /// </summary>
        public SSkinInfo[]      Skins;                   
	    public SLadderStats		LadderStats;             // Ladder stats
    }

    /// <summary>
    /// Returned by GetBanList, a page of up to _Count entries starting at _BeginIndex.
    /// </summary>
    public struct SPlayerInfoBanned
    {
        public string	Login;
        /// <summary>
        /// The value combines the login and the IP address.
        /// </summary>
        public string   ClientName;   // Login+ipaddress
        public string   IPAddress;
    }

    /// <summary>
    /// This type is also the element type returned by GetGuestList. Only the login is mapped.
    /// </summary>
    public struct SPlayerInfoBlack
    {
        public string	Login;
    }

    public struct SPlayerNetworkInfo
    {
	    public string   	Login;
	    public string   	IPAddress;
	    public int  		LastTransferTime;
	    public int  		DeltaBetweenTwoLastNetState;
	    /// <summary>
	    /// This is a double, so it maps to an XML-RPC double rather than an i4.
	    /// </summary>
	    public double   	PacketLossRate;
    }

    /// <summary>
    /// Returned by GetPlayerList as a page of up to _Count entries starting at _BeginIndex.
    /// </summary>
    public struct SPlayerQuickInfo
    {
        public string       Login;           // Login
        public string       NickName;        // Nickname
        public int          PlayerId;        // PlayerId
        /// <summary>
        /// A value above -1 means the player is on a team. The server can still fill this in when
        /// teams are disabled.
        /// </summary>
        public int			TeamId;          // TeamId (> -1 == Team en mode team) (Even if teams are disabled in RestartChallenge! Because otherwise the GUI is awkward.)
        public bool         IsSpectator;     // true if the player is in spectator mode
        public bool         IsInOfficialMode;// True if the player connect in official mode (no specific script settings allowed)
	    public int			LadderRanking;	 // Ladder ranking of the player
    }

    /// <summary>
    /// PlayerId and BestChekpoints carry Ignore and may be absent from the reply. When they are
    /// missing, PlayerId stays 0 and BestChekpoints stays null. The field name BestChekpoints is
    /// matched on the wire as it is spelled.
    /// </summary>
    public struct SPlayerRanking
    {
        public string   Login; 
	    public string   NickName;
	    /// <summary>
	    /// A missing PlayerId leaves the field at 0.
	    /// </summary>
	    [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int      PlayerId;
        public int      Rank;
        public int      BestTime;
        public int      Score;
        public int      NbrLapsFinished;
	    /// <summary>
	    /// A missing checkpoint list leaves this field null rather than an empty array, so readers
	    /// should test for null.
	    /// </summary>
	    [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int[]    BestChekpoints; 
	    public double   LadderScore;
    }

    /// <summary>
    /// The field name Environnement is matched against the member name the server sends, exactly as
    /// written.
    /// </summary>
    public struct SSkinInfo
    {
        public string Environnement;
        public SPackDescInfo PackDesc;
    }

    /// <summary>
    /// Most getters return this pair instead of a bare int. CurrentValue is the setting in effect
    /// now, and NextValue is the one that applies next. For example, after SetMaxPlayers(16) while
    /// 8 is active, a read can return CurrentValue 8 and NextValue 16. Boolean settings such as
    /// GetUseNewRulesRound also come back through this int pair.
    /// </summary>
    public struct SValuePair
    {
        public int CurrentValue;
        public int NextValue;
    }
}
