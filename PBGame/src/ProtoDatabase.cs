using System.Collections.Generic;
using ProtoBuf;

namespace PBGame {
    /// <summary>
    /// Represents the player's persistent Ferris Wheel data.
    /// </summary>
    [ProtoContract]
    public class PBFerrisWheel
    {
        /// <summary>
        /// Ferris Wheel random seed.
        /// </summary>
        /// <value>The random seed.</value>
        [ProtoMember(1)]
        public int RandomSeed { get; set; }
        /// <summary>
        /// Ferris Wheel current re-spin try.
        /// </summary>
        /// <value>The current re-spin try.</value>
        [ProtoMember(2)]
        public int CurrentReSpinTry { get; set; }
        /// <summary>
        /// The last time the Ferris Wheel has been played.
        /// </summary>
        /// <value>The last time played.</value>
        [ProtoMember(3)]
        public long LastTimePlayed { get; set; }
        /// <summary>
        /// The total number of times the Ferris Wheel has been played.
        /// </summary>
        /// <value>The number of times played.</value>
        [ProtoMember(4)]
        public int NumTimesPlayed { get; set; }
        /// <summary>
        /// The Ferris Wheel re-spin tries.
        /// </summary>
        /// <value>The re-spin tries.</value>
        [ProtoMember(5)]
        public int ReSpinTries { get; set; }
        /// <summary>
        /// The number of times the Ferris Wheel has been displayed.
        /// </summary>
        [ProtoMember(6)]
        public int NumTimesDisplayed { get; set; }
        /// <summary>
        /// The number of times the Ferris Wheel has been displayed in the current week.
        /// </summary>
        [ProtoMember(7)]
        public int NumTimesDisplayedWeekly { get; set; }
        /// <summary>
        /// The number of times the Ferris Wheel has been played per museum level.
        /// </summary>
        [ProtoMember(8)]
        public Dictionary<string, int> PlaysByMuseumLevel { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PBGame.PBFerrisWheel"/> class.
        /// </summary>
        public PBFerrisWheel()
        {
        }
    }

    /// <summary>
    /// Saved leaderboard positions. A field tagged with a new number can be added without breaking
    /// older saved data.
    /// </summary>
    [ProtoContract]
    public class PBLeaderboard
    {
        /// <summary>
        /// Serialized under field number 1. Renumbering this or any other ProtoMember leaves
        /// previously saved records unable to restore the value.
        /// </summary>
        [ProtoMember(1)]
        public int LastPositionInGlobal { get; set; }
        [ProtoMember(2)]
        public int LastPositionInFriends { get; set; }
        /// <summary>
        /// protobuf-net creates the instance through this constructor before applying saved fields,
        /// so fields absent from the data keep their C# defaults: 0 or false.
        /// </summary>
        public PBLeaderboard()
        {   
        }
    }
    /// <summary>
    /// Timed gem-collecting event state. Field numbers 1 to 8 must stay unique within this
    /// contract.
    /// </summary>
    [ProtoContract]
    public class PBPopcorn
    {
        /// <summary>
        /// True if popcorn is active in this installation
        /// </summary>
        [ProtoMember(1)]
        public bool IsActive { get; set; }
        /// <summary>
        /// The popcorn current step
        /// </summary>
        [ProtoMember(2)]
        public int CurrentStep { get; set; }
        /// <summary>
        /// Total accumulated gems for this popcorn
        /// </summary>
        [ProtoMember(3)]
        public int AccumulatedGems { get; set; }
        /// <summary>
        /// The rewards at each step
        /// </summary>
        [ProtoMember(4)]
        public List<int> StepsReward { get; set; }
        /// <summary>
        /// Stored as a double, unlike the long used for LastTimePlayed, so both sides of any
        /// comparison must use the same time unit and origin.
        /// </summary>
        [ProtoMember(5)]
        public double EndTime { get; set; }
        /// <summary>
        /// An absent field deserializes as false, so records saved before this member existed read
        /// as events that have not ended.
        /// </summary>
        [ProtoMember(6)]
        public bool Ended { get; set; }
        [ProtoMember(7)]
        public bool FirstEventStarted { get; set; }
        [ProtoMember(8)]
        public bool PayerPriorToFirstEvent { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="PBGame.PBPopcorn"/> class.
        /// </summary>
        public PBPopcorn()
        {
            
        }
    }
   
}
