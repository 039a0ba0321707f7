/*
 * Holds a read-only Protocol Buffers lite message for a shooter game server response, built on the
 * Google.ProtocolBuffers GeneratedMessageLite base. It also nests the ShooterUser message that the
 * response carries. Each field is stored as a backing value plus a has-flag, and only fields whose
 * flag is set are counted, written, hashed, compared or printed. Parsing goes through a fresh
 * Builder: the ParseFrom overloads merge the input into it and then call BuildParsed. Writing
 * first reads SerializedSize, which computes and caches the byte count, then emits the set fields
 * in ascending field-number order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  #region Messages
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    /// <summary>
    /// Shared instance with no fields set, returned by DefaultInstance and by the message getters
    /// when a nested field is unset; MakeReadOnly hands back the same object.
    /// </summary>
    private static readonly ShooterResponse defaultInstance = new ShooterResponse().MakeReadOnly();
    /// <summary>
    /// Field names in alphabetical order, not field-number order; WriteTo picks names by index into
    /// this array, so inserting a name shifts every index used there.
    /// </summary>
    private static readonly string[] _shooterResponseFieldNames = new string[] { "code", "consume", "enemies", "player", "rewardInfos", "rewardRank", "rewards", "session", "shopItems" };
    /// <summary>
    /// Wire tags parallel to the names array, each computed as (field number &lt;&lt; 3) | wire
    /// type: "code" is field 2, varint type 0, giving 16; "session" is field 1, length-delimited
    /// type 2, giving 10; "shopItems" is (9 &lt;&lt; 3) | 2 = 74.
    /// </summary>
    private static readonly uint[] _shooterResponseFieldTags = new uint[] { 16, 42, 34, 26, 66, 56, 50, 10, 74 };

    public const int SessionFieldNumber = 1;
    /// <summary>
    /// Presence flag: Session returns session_ whether or not this is set, so callers must check
    /// HasSession to tell an absent value from an empty string.
    /// </summary>
    private bool hasSession;
    private string session_ = "";

    public const int CodeFieldNumber = 2;
    private bool hasCode;
    private uint code_;

    public const int PlayerFieldNumber = 3;
    private bool hasPlayer;
    /// <summary>
    /// Stays null when the field is absent; the Player getter then substitutes
    /// ShooterUser.DefaultInstance, so the getter never returns null.
    /// </summary>
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser player_;

    public const int EnemiesFieldNumber = 4;
    private bool hasEnemies;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies enemies_;

    public const int ConsumeFieldNumber = 5;
    private bool hasConsume;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume consume_;

    public const int RewardsFieldNumber = 6;
    private bool hasRewards;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;

    public const int RewardRankFieldNumber = 7;
    private bool hasRewardRank;
    private long rewardRank_;

    public const int RewardInfosFieldNumber = 8;
    private bool hasRewardInfos;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos rewardInfos_;

    public const int ShopItemsFieldNumber = 9;
    private bool hasShopItems;
    private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems shopItems_;

    /// <summary>
    /// Cached serialized byte count; -1 means not yet computed. Once set it is returned as is, so a
    /// field changed after the first size read would leave a stale total.
    /// </summary>
    private int memoizedSerializedSize = -1;

    /// <summary>
    /// Private so that instances come only from the static default and the Builder.
    /// </summary>
    private ShooterResponse() { }

    /// <summary>
    /// The comparison result is discarded; touching the Descriptor only forces the static
    /// initialisation of the Proto.ShooterResponse holder before this type is first used.
    /// </summary>
    static ShooterResponse() {
      object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
    }

    /// <summary>
    /// Gives the empty message whose getters all return defaults: an empty string, 0, or the nested
    /// types' own default instances.
    /// </summary>
    public static ShooterResponse DefaultInstance {
      get { return defaultInstance; }
    }

    public override ShooterResponse DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override ShooterResponse ThisMessage {
      get { return this; }
    }

    public bool HasSession {
      get { return hasSession; }
    }
    public string Session {
      get { return session_; }
    }

    public bool HasCode {
      get { return hasCode; }
    }
    /// <summary>
    /// Marked non-CLS-compliant because uint is not a CLS type; languages limited to CLS types may
    /// not be able to use this property.
    /// </summary>
    [global::System.CLSCompliant(false)]
    public uint Code {
      get { return code_; }
    }

    public bool HasPlayer {
      get { return hasPlayer; }
    }
    /// <summary>
    /// Falls back to the nested type's default instance, so reading Player on a response without
    /// one yields an empty ShooterUser rather than null; use HasPlayer to tell the two apart.
    /// </summary>
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser Player {
      get { return player_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance; }
    }

    public bool HasEnemies {
      get { return hasEnemies; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies Enemies {
      get { return enemies_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance; }
    }

    public bool HasConsume {
      get { return hasConsume; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume Consume {
      get { return consume_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance; }
    }

    public bool HasRewards {
      get { return hasRewards; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
      get { return rewards_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
    }

    public bool HasRewardRank {
      get { return hasRewardRank; }
    }
    public long RewardRank {
      get { return rewardRank_; }
    }

    public bool HasRewardInfos {
      get { return hasRewardInfos; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos RewardInfos {
      get { return rewardInfos_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance; }
    }

    public bool HasShopItems {
      get { return hasShopItems; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems ShopItems {
      get { return shopItems_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.DefaultInstance; }
    }

    /// <summary>
    /// Only code is required at this level, so a response that carries only a session is not
    /// initialized. Each nested message is checked recursively only when its flag is set, and an
    /// absent message never fails the check.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (!hasCode) return false;
        // Uses the Player getter, so the check runs on the stored message; the default instance is
        // reached only when the flag is set but the field is null.
        if (HasPlayer) {
          if (!Player.IsInitialized) return false;
        }
        if (HasEnemies) {
          if (!Enemies.IsInitialized) return false;
        }
        if (HasConsume) {
          if (!Consume.IsInitialized) return false;
        }
        if (HasRewards) {
          if (!Rewards.IsInitialized) return false;
        }
        if (HasRewardInfos) {
          if (!RewardInfos.IsInitialized) return false;
        }
        if (HasShopItems) {
          if (!ShopItems.IsInitialized) return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Emits fields in field-number order 1 to 9, each with its number and its name from the
    /// alphabetical array; an unset field produces no bytes at all.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize here fills the memoized size for this message before any bytes are
      // written.
      int size = SerializedSize;
      string[] field_names = _shooterResponseFieldNames;
      if (hasSession) {
        // Index 7 is "session" in the alphabetical names array; each write below likewise pairs a
        // field number with that name's index, such as field 2 with index 0 ("code").
        output.WriteString(1, field_names[7], Session);
      }
      if (hasCode) {
        output.WriteUInt32(2, field_names[0], Code);
      }
      if (hasPlayer) {
        output.WriteMessage(3, field_names[3], Player);
      }
      if (hasEnemies) {
        output.WriteMessage(4, field_names[2], Enemies);
      }
      if (hasConsume) {
        output.WriteMessage(5, field_names[1], Consume);
      }
      if (hasRewards) {
        output.WriteMessage(6, field_names[6], Rewards);
      }
      if (hasRewardRank) {
        // Written as a signed 64-bit varint, so a negative rank takes the full 10 value bytes plus
        // 1 tag byte.
        output.WriteInt64(7, field_names[5], RewardRank);
      }
      if (hasRewardInfos) {
        output.WriteMessage(8, field_names[4], RewardInfos);
      }
      if (hasShopItems) {
        output.WriteMessage(9, field_names[8], ShopItems);
      }
    }

    /// <summary>
    /// Returns the cached total when present and otherwise delegates to CalcSerializedSize, which
    /// stores the result for later calls.
    /// </summary>
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;

        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Adds the tag-plus-payload size of each set field. For example, with session "ab" and code 5:
    /// the string costs 1 tag byte, 1 length byte and 2 bytes, 4 in all, and the uint32 costs 1 tag
    /// byte and 1 varint byte, 2 in all, for a total of 6.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      // The cache check is repeated here so the method can be called directly without recomputing
      // a known size.
      size = 0;
      if (hasSession) {
        size += pb::CodedOutputStream.ComputeStringSize(1, Session);
      }
      if (hasCode) {
        // uint32 varints take 1 to 5 bytes: a value below 128 needs one byte, and uint.MaxValue
        // needs five.
        size += pb::CodedOutputStream.ComputeUInt32Size(2, Code);
      }
      if (hasPlayer) {
        // Message sizes include the nested message's own byte count and the length prefix in front
        // of it, so large nested messages add a multi-byte prefix.
        size += pb::CodedOutputStream.ComputeMessageSize(3, Player);
      }
      if (hasEnemies) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, Enemies);
      }
      if (hasConsume) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, Consume);
      }
      if (hasRewards) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, Rewards);
      }
      if (hasRewardRank) {
        size += pb::CodedOutputStream.ComputeInt64Size(7, RewardRank);
      }
      if (hasRewardInfos) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, RewardInfos);
      }
      if (hasShopItems) {
        size += pb::CodedOutputStream.ComputeMessageSize(9, ShopItems);
      }
      // Stored only after every field has been summed, so a field that throws while being sized
      // leaves the cache at -1.
      memoizedSerializedSize = size;
      return size;
    }

    /// <summary>
    /// Starts from the runtime type's hash and XORs in the hash of each set field only, so unset
    /// fields never affect the result, matching Equals, which ignores them too.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasSession) hash ^= session_.GetHashCode();
      if (hasCode) hash ^= code_.GetHashCode();
      if (hasPlayer) hash ^= player_.GetHashCode();
      if (hasEnemies) hash ^= enemies_.GetHashCode();
      if (hasConsume) hash ^= consume_.GetHashCode();
      if (hasRewards) hash ^= rewards_.GetHashCode();
      if (hasRewardRank) hash ^= rewardRank_.GetHashCode();
      if (hasRewardInfos) hash ^= rewardInfos_.GetHashCode();
      if (hasShopItems) hash ^= shopItems_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// A non-ShooterResponse or null argument is unequal. For each field, a presence mismatch
    /// fails, and values are compared only when both sides have the field set.
    /// </summary>
    public override bool Equals(object obj) {
      ShooterResponse other = obj as ShooterResponse;
      if (other == null) return false;
      // Two responses that both lack a session are equal on this field even if their backing
      // strings differ, because the value comparison is skipped when the flag is clear.
      if (hasSession != other.hasSession || (hasSession && !session_.Equals(other.session_))) return false;
      if (hasCode != other.hasCode || (hasCode && !code_.Equals(other.code_))) return false;
      if (hasPlayer != other.hasPlayer || (hasPlayer && !player_.Equals(other.player_))) return false;
      if (hasEnemies != other.hasEnemies || (hasEnemies && !enemies_.Equals(other.enemies_))) return false;
      if (hasConsume != other.hasConsume || (hasConsume && !consume_.Equals(other.consume_))) return false;
      if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
      if (hasRewardRank != other.hasRewardRank || (hasRewardRank && !rewardRank_.Equals(other.rewardRank_))) return false;
      if (hasRewardInfos != other.hasRewardInfos || (hasRewardInfos && !rewardInfos_.Equals(other.rewardInfos_))) return false;
      if (hasShopItems != other.hasShopItems || (hasShopItems && !shopItems_.Equals(other.shopItems_))) return false;
      return true;
    }

    /// <summary>
    /// Passes each field with its flag so PrintField can skip fields that are unset; names here are
    /// the camel-case forms used in the names array.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("session", hasSession, session_, writer);
      PrintField("code", hasCode, code_, writer);
      PrintField("player", hasPlayer, player_, writer);
      PrintField("enemies", hasEnemies, enemies_, writer);
      PrintField("consume", hasConsume, consume_, writer);
      PrintField("rewards", hasRewards, rewards_, writer);
      PrintField("rewardRank", hasRewardRank, rewardRank_, writer);
      PrintField("rewardInfos", hasRewardInfos, rewardInfos_, writer);
      PrintField("shopItems", hasShopItems, shopItems_, writer);
    }



    /// <summary>
    /// Every ParseFrom overload follows the same steps: a new Builder merges the whole input, then
    /// BuildParsed produces the message.
    /// </summary>
    public static ShooterResponse ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    /// <summary>
    /// The registry is handed to MergeFrom so that extension fields known to it can be recognised
    /// during parsing.
    /// </summary>
    public static ShooterResponse ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Delimited parsing first reads a varint length prefix and consumes only that many bytes, so
    /// several messages written one after another can be read back one by one from the same stream.
    /// </summary>
    public static ShooterResponse ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterResponse ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the instance unchanged; the static field initialiser uses it when creating the
    /// shared default.
    /// </summary>
    private ShooterResponse MakeReadOnly() {
      return this;
    }

    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Seeds a new builder from this message through the prototype overload below, leaving this
    /// instance itself untouched.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    /// <summary>
    /// Starts a Builder from an existing message; ToBuilder routes through here.
    /// </summary>
    public static Builder CreateBuilder(ShooterResponse prototype) {
      return new Builder(prototype);
    }

    #region Nested types
    public static partial class Types {
      public sealed partial class ShooterUser : pb::GeneratedMessageLite<ShooterUser, ShooterUser.Builder> {
        /// <summary>
        /// Nested message for one player record, following the same pattern as the response:
        /// has-flags, a memoized size, field-number-ordered writes and a shared empty default
        /// instance.
        /// </summary>
        private static readonly ShooterUser defaultInstance = new ShooterUser().MakeReadOnly();
        /// <summary>
        /// Snake_case names in alphabetical order, so index order differs from field numbers; for
        /// example "public_id" (field 1) sits at index 5.
        /// </summary>
        private static readonly string[] _shooterUserFieldNames = new string[] { "challengers", "level", "medal", "medal_reward", "name", "public_id", "rank", "rewards", "score", "weapon1", "weapon1_levels", "weapon2", "weapon2_levels" };
        /// <summary>
        /// Tags follow (field &lt;&lt; 3) | wire type: "challengers" is (10 &lt;&lt; 3) | 2 = 82,
        /// "level" is (3 &lt;&lt; 3) | 0 = 24, and "rewards" is (13 &lt;&lt; 3) | 2 = 106.
        /// </summary>
        private static readonly uint[] _shooterUserFieldTags = new uint[] { 82, 24, 88, 96, 18, 10, 32, 106, 40, 50, 58, 66, 74 };

        public const int PublicIdFieldNumber = 1;
        private bool hasPublicId;
        /// <summary>
        /// Starts as an empty string, so PublicId on an instance without the field returns ""
        /// rather than null.
        /// </summary>
        private string publicId_ = "";

        public const int NameFieldNumber = 2;
        private bool hasName;
        private string name_ = "";

        public const int LevelFieldNumber = 3;
        private bool hasLevel;
        /// <summary>
        /// Signed 32-bit value written as an int32 varint; negative levels are sign-extended and
        /// cost 10 value bytes.
        /// </summary>
        private int level_;

        public const int RankFieldNumber = 4;
        private bool hasRank;
        /// <summary>
        /// 64-bit rank written as an int64 varint; it shares its range and encoding with score.
        /// </summary>
        private long rank_;

        public const int ScoreFieldNumber = 5;
        private bool hasScore;
        private long score_;

        public const int Weapon1FieldNumber = 6;
        private bool hasWeapon1;
        private string weapon1_ = "";

        public const int Weapon1LevelsFieldNumber = 7;
        private bool hasWeapon1Levels;
        private string weapon1Levels_ = "";

        public const int Weapon2FieldNumber = 8;
        private bool hasWeapon2;
        private string weapon2_ = "";

        public const int Weapon2LevelsFieldNumber = 9;
        private bool hasWeapon2Levels;
        private string weapon2Levels_ = "";

        public const int ChallengersFieldNumber = 10;
        private bool hasChallengers;
        private string challengers_ = "";

        public const int MedalFieldNumber = 11;
        private bool hasMedal;
        private int medal_;

        public const int MedalRewardFieldNumber = 12;
        private bool hasMedalReward;
        private int medalReward_;

        public const int RewardsFieldNumber = 13;
        private bool hasRewards;
        private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;

        /// <summary>
        /// Same -1 sentinel caching as in the outer message, computed once by CalcSerializedSize.
        /// </summary>
        private int memoizedSerializedSize = -1;

        private ShooterUser() { }

        /// <summary>
        /// As in the outer type, only forces the Proto.ShooterResponse holder to run its static
        /// initialisation first; the comparison result is ignored.
        /// </summary>
        static ShooterUser() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }

        /// <summary>
        /// Empty player record returned by the outer Player getter whenever that field is null.
        /// </summary>
        public static ShooterUser DefaultInstance {
          get { return defaultInstance; }
        }

        public override ShooterUser DefaultInstanceForType {
          get { return DefaultInstance; }
        }

        protected override ShooterUser ThisMessage {
          get { return this; }
        }

        public bool HasPublicId {
          get { return hasPublicId; }
        }
        public string PublicId {
          get { return publicId_; }
        }

        public bool HasName {
          get { return hasName; }
        }
        public string Name {
          get { return name_; }
        }

        public bool HasLevel {
          get { return hasLevel; }
        }
        public int Level {
          get { return level_; }
        }

        public bool HasRank {
          get { return hasRank; }
        }
        public long Rank {
          get { return rank_; }
        }

        public bool HasScore {
          get { return hasScore; }
        }
        public long Score {
          get { return score_; }
        }

        public bool HasWeapon1 {
          get { return hasWeapon1; }
        }
        public string Weapon1 {
          get { return weapon1_; }
        }

        public bool HasWeapon1Levels {
          get { return hasWeapon1Levels; }
        }
        public string Weapon1Levels {
          get { return weapon1Levels_; }
        }

        public bool HasWeapon2 {
          get { return hasWeapon2; }
        }
        public string Weapon2 {
          get { return weapon2_; }
        }

        public bool HasWeapon2Levels {
          get { return hasWeapon2Levels; }
        }
        public string Weapon2Levels {
          get { return weapon2Levels_; }
        }

        public bool HasChallengers {
          get { return hasChallengers; }
        }
        public string Challengers {
          get { return challengers_; }
        }

        public bool HasMedal {
          get { return hasMedal; }
        }
        public int Medal {
          get { return medal_; }
        }

        public bool HasMedalReward {
          get { return hasMedalReward; }
        }
        public int MedalReward {
          get { return medalReward_; }
        }

        public bool HasRewards {
          get { return hasRewards; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
          get { return rewards_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
        }

        /// <summary>
        /// Ten fields are required here: public_id, name, level, rank, score, both weapons and both
        /// weapon-level strings, and challengers. medal and medal_reward are optional, and rewards
        /// is optional but must itself be initialized when present.
        /// </summary>
        public override bool IsInitialized {
          get {
            // Missing any one required field makes the whole record uninitialized, which in turn
            // fails the outer response's check whenever HasPlayer is set.
            if (!hasPublicId) return false;
            if (!hasName) return false;
            if (!hasLevel) return false;
            if (!hasRank) return false;
            if (!hasScore) return false;
            if (!hasWeapon1) return false;
            if (!hasWeapon1Levels) return false;
            if (!hasWeapon2) return false;
            if (!hasWeapon2Levels) return false;
            if (!hasChallengers) return false;
            // The Rewards type is shared with the outer response's own rewards field, so both
            // nested checks apply its rules.
            if (HasRewards) {
              if (!Rewards.IsInitialized) return false;
            }
            return true;
          }
        }

        /// <summary>
        /// Emits fields 1 through 13 in order, pairing each number with its index in the
        /// alphabetical names array; for example, field 10 "challengers" uses index 0.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _shooterUserFieldNames;
          // Strings are written as a length-prefixed encoded byte sequence, so an empty string
          // that has been set still costs a tag byte and a zero length byte.
          if (hasPublicId) {
            output.WriteString(1, field_names[5], PublicId);
          }
          if (hasName) {
            output.WriteString(2, field_names[4], Name);
          }
          if (hasLevel) {
            // Index 1 is "level" in the alphabetical names array; the name index and the field
            // number differ for most fields.
            output.WriteInt32(3, field_names[1], Level);
          }
          if (hasRank) {
            output.WriteInt64(4, field_names[6], Rank);
          }
          if (hasScore) {
            output.WriteInt64(5, field_names[8], Score);
          }
          if (hasWeapon1) {
            output.WriteString(6, field_names[9], Weapon1);
          }
          if (hasWeapon1Levels) {
            output.WriteString(7, field_names[10], Weapon1Levels);
          }
          if (hasWeapon2) {
            output.WriteString(8, field_names[11], Weapon2);
          }
          if (hasWeapon2Levels) {
            output.WriteString(9, field_names[12], Weapon2Levels);
          }
          if (hasChallengers) {
            output.WriteString(10, field_names[0], Challengers);
          }
          if (hasMedal) {
            output.WriteInt32(11, field_names[2], Medal);
          }
          if (hasMedalReward) {
            output.WriteInt32(12, field_names[3], MedalReward);
          }
          if (hasRewards) {
            output.WriteMessage(13, field_names[7], Rewards);
          }
        }

        /// <summary>
        /// Returns the memoized total when it is not -1 and otherwise computes and stores it.
        /// </summary>
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;

            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Sums each set field's tag and payload. For example, name "Al" with level 3 costs (1 + 1
        /// + 2) + (1 + 1) = 6 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;

          size = 0;
          if (hasPublicId) {
            size += pb::CodedOutputStream.ComputeStringSize(1, PublicId);
          }
          if (hasName) {
            size += pb::CodedOutputStream.ComputeStringSize(2, Name);
          }
          if (hasLevel) {
            // A negative level costs 11 bytes (1 tag byte plus 10 varint bytes) because int32
            // values are sign-extended to 64 bits before encoding.
            size += pb::CodedOutputStream.ComputeInt32Size(3, Level);
          }
          if (hasRank) {
            size += pb::CodedOutputStream.ComputeInt64Size(4, Rank);
          }
          if (hasScore) {
            size += pb::CodedOutputStream.ComputeInt64Size(5, Score);
          }
          if (hasWeapon1) {
            size += pb::CodedOutputStream.ComputeStringSize(6, Weapon1);
          }
          if (hasWeapon1Levels) {
            size += pb::CodedOutputStream.ComputeStringSize(7, Weapon1Levels);
          }
          if (hasWeapon2) {
            size += pb::CodedOutputStream.ComputeStringSize(8, Weapon2);
          }
          if (hasWeapon2Levels) {
            size += pb::CodedOutputStream.ComputeStringSize(9, Weapon2Levels);
          }
          if (hasChallengers) {
            size += pb::CodedOutputStream.ComputeStringSize(10, Challengers);
          }
          if (hasMedal) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Medal);
          }
          if (hasMedalReward) {
            size += pb::CodedOutputStream.ComputeInt32Size(12, MedalReward);
          }
          if (hasRewards) {
            size += pb::CodedOutputStream.ComputeMessageSize(13, Rewards);
          }
          // Caches the total; later WriteTo calls reuse it through SerializedSize.
          memoizedSerializedSize = size;
          return size;
        }

        /// <summary>
        /// XORs the type hash with the hash of each set field only, consistent with Equals ignoring
        /// unset fields.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasPublicId) hash ^= publicId_.GetHashCode();
          if (hasName) hash ^= name_.GetHashCode();
          if (hasLevel) hash ^= level_.GetHashCode();
          if (hasRank) hash ^= rank_.GetHashCode();
          if (hasScore) hash ^= score_.GetHashCode();
          if (hasWeapon1) hash ^= weapon1_.GetHashCode();
          if (hasWeapon1Levels) hash ^= weapon1Levels_.GetHashCode();
          if (hasWeapon2) hash ^= weapon2_.GetHashCode();
          if (hasWeapon2Levels) hash ^= weapon2Levels_.GetHashCode();
          if (hasChallengers) hash ^= challengers_.GetHashCode();
          if (hasMedal) hash ^= medal_.GetHashCode();
          if (hasMedalReward) hash ^= medalReward_.GetHashCode();
          if (hasRewards) hash ^= rewards_.GetHashCode();
          return hash;
        }

        /// <summary>
        /// Non-ShooterUser or null arguments are unequal; otherwise all thirteen fields must agree
        /// on presence, and on value where present.
        /// </summary>
        public override bool Equals(object obj) {
          ShooterUser other = obj as ShooterUser;
          if (other == null) return false;
          // An unset public_id on both sides counts as equal even if the backing strings differ,
          // since only the flags are compared then.
          if (hasPublicId != other.hasPublicId || (hasPublicId && !publicId_.Equals(other.publicId_))) return false;
          if (hasName != other.hasName || (hasName && !name_.Equals(other.name_))) return false;
          if (hasLevel != other.hasLevel || (hasLevel && !level_.Equals(other.level_))) return false;
          if (hasRank != other.hasRank || (hasRank && !rank_.Equals(other.rank_))) return false;
          if (hasScore != other.hasScore || (hasScore && !score_.Equals(other.score_))) return false;
          if (hasWeapon1 != other.hasWeapon1 || (hasWeapon1 && !weapon1_.Equals(other.weapon1_))) return false;
          if (hasWeapon1Levels != other.hasWeapon1Levels || (hasWeapon1Levels && !weapon1Levels_.Equals(other.weapon1Levels_))) return false;
          if (hasWeapon2 != other.hasWeapon2 || (hasWeapon2 && !weapon2_.Equals(other.weapon2_))) return false;
          if (hasWeapon2Levels != other.hasWeapon2Levels || (hasWeapon2Levels && !weapon2Levels_.Equals(other.weapon2Levels_))) return false;
          if (hasChallengers != other.hasChallengers || (hasChallengers && !challengers_.Equals(other.challengers_))) return false;
          if (hasMedal != other.hasMedal || (hasMedal && !medal_.Equals(other.medal_))) return false;
          if (hasMedalReward != other.hasMedalReward || (hasMedalReward && !medalReward_.Equals(other.medalReward_))) return false;
          if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
          return true;
        }

        /// <summary>
        /// Prints each set field under its snake_case protobuf name, in field-number order.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("public_id", hasPublicId, publicId_, writer);
          PrintField("name", hasName, name_, writer);
          PrintField("level", hasLevel, level_, writer);
          PrintField("rank", hasRank, rank_, writer);
          PrintField("score", hasScore, score_, writer);
          PrintField("weapon1", hasWeapon1, weapon1_, writer);
          PrintField("weapon1_levels", hasWeapon1Levels, weapon1Levels_, writer);
          PrintField("weapon2", hasWeapon2, weapon2_, writer);
          PrintField("weapon2_levels", hasWeapon2Levels, weapon2Levels_, writer);
          PrintField("challengers", hasChallengers, challengers_, writer);
          PrintField("medal", hasMedal, medal_, writer);
          PrintField("medal_reward", hasMedalReward, medalReward_, writer);
          PrintField("rewards", hasRewards, rewards_, writer);
        }
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
