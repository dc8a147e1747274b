/*
 * Defines the value types that hold game-server data exchanged through the CookComputing XML-RPC
 * library, which maps reply members onto these public fields by name. Most structs offer
 * SetDefault, which fills placeholder values. SFullGameInfo holds a current and a next SGameInfo,
 * and its SetDefault resets both. Localizer.GetText passes text through unchanged.
 */
using System;
using CookComputing.XmlRpc;

namespace GameControler
{
    class Localizer
    {
        /// <summary>
        /// Returns the argument unchanged, so any text routed through it is shown exactly as given.
        /// </summary>
        static public string GetText(string _string)
        {
            return _string;
        }

        public string Catalog = null;
    }

    public struct SStatus
    {
        #region Variables
        public int Code;
        public string Name;
        #endregion

        /// <summary>
        /// A Code of -1 together with the Name "???" marks a status that holds no real value.
        /// </summary>
        public void SetDefault()
        {
            Code = -1;
            Name = "???";
        }
    }

    public struct SVersion
    {
        #region Variables
        public string Name;
        public string Version;
        /// <summary>
        /// With MappingAction.Ignore, an XML-RPC struct that lacks this member still maps. The
        /// field keeps its default (null for a string) instead of the mapping failing.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Build;
        #endregion

        public void SetDefault()
        {
            Version = "???";
            Name = "???";
            Build = "";
        }
    }

    public struct SStartServerParamInternet
    {
        #region Variables
        public string Login;
        public string Password;
        #endregion

        public void SetDefault()
        {
            Login = "";
            Password = "";
        }
    }

    public struct SServerOptions
    {
        #region Variables
        public string Name;
        public string Comment;

        public string Password;
        public string PasswordForSpectator;

        public int NextMaxPlayers;
        public int NextMaxSpectators;
        public int NextVehicleNetQuality;

        public int NextLadderMode;

        public int CurrentMaxPlayers;
        public int CurrentMaxSpectators;
        public int CurrentLadderMode;
        public int CurrentVehicleNetQuality;

        public bool IsP2PUpload;
        public bool IsP2PDownload;

        public int CurrentCallVoteTimeOut;
        public int NextCallVoteTimeOut;

        public double CallVoteRatio;

        public bool AllowChallengeDownload;
        #endregion

        public void SetDefault()
        {
            // Chained assignment runs right to left, so all four strings end up as "".
            Comment = Name = Password = PasswordForSpectator = "";
            // Each Current/Next pair receives the same value, so after SetDefault the current and
            // next settings match.
            CurrentMaxPlayers = NextMaxPlayers = 1;
            CurrentMaxSpectators = NextMaxSpectators = 1;
            CurrentLadderMode = NextLadderMode = 1;
            CurrentVehicleNetQuality = NextVehicleNetQuality = 0;
            IsP2PUpload = IsP2PDownload = false;
            CurrentCallVoteTimeOut = NextCallVoteTimeOut = 60000;
            CallVoteRatio = 0.5;
            AllowChallengeDownload = true;
        }
    }
    
    public struct SGameInfo
    {
        #region Variables
        public int GameMode;

        public int ChatTime;

        public int NbChallenge;

        public int RoundsPointsLimit;
        public bool RoundsUseNewRules;

        public int TimeAttackLimit;
        public int TimeAttackSynchStartPeriod;

        public int TeamPointsLimit;
        public int TeamMaxPoints;
        public bool TeamUseNewRules;

        public int LapsNbLaps;
        public int LapsTimeLimit;
        #endregion

        public void SetDefault()
        {
            // Every listed int becomes 0 in one chained assignment. The two boolean rule flags are
            // cleared separately below.
            ChatTime = GameMode = LapsNbLaps = LapsTimeLimit = NbChallenge = RoundsPointsLimit = TeamMaxPoints = TeamPointsLimit = TimeAttackLimit = 0;
            TimeAttackSynchStartPeriod = 0;
            NbChallenge = 0;
            RoundsUseNewRules = TeamUseNewRules = false;
        }
    }

    public struct SFullGameInfo
    {
        #region Variables
        public SGameInfo CurrentGameInfos;
        public SGameInfo NextGameInfos;
        #endregion

        /// <summary>
        /// Calls SetDefault on the fields themselves, not on copies. Since SGameInfo is a struct,
        /// resetting a copy taken into a local variable or read through a property would leave
        /// these fields unchanged.
        /// </summary>
        public void SetDefault()
        {
            CurrentGameInfos.SetDefault();
            NextGameInfos.SetDefault();
        }
    }

    public struct SChallengeInfo
    {
        #region Variables
        public string Name;
        public string FileName;
        public string Author;
        public string Environnement;
        /// <summary>
        /// Mood and AuthorTime, like Build in SVersion, may be absent from a reply without breaking
        /// the mapping. When absent, they keep their defaults (null and 0).
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Mood;
        public int BronzeTime;
        public int SilverTime;
        public int GoldTime;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int AuthorTime;
        public int CopperPrice;
        public bool LapRace;
        #endregion
    }

    public struct SChallengeQuickInfo
    {
        #region Variables
        public string Name;
        public string FileName;
        public string Environnement;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Mood;
        public int GoldTime;
        public int CopperPrice;
        #endregion
    }

    public struct SLadderStats
    {
        #region Variables
        public int Ranking;
        public double Score;
        public double LastMatchScore;
        public int NbrMatchWins;
        public int NbrMatchDraws;
        public int NbrMatchLosses;
        public int NbrTotalPlayers;

        // TeamModes
        public string TeamName;
        public int TeamRanking;
        public int NbrTotalTeams;
        #endregion
    }

    public struct SMessageAnswer
    {
        public string Login;
        public int PlayerId;
        public int Answer;
    }

}
