/*
 * Holds two protocol buffer message types nested in ShooterResponse. ShooterUser is a flat record
 * of string, int and long fields plus one embedded Rewards message; ShooterEnemies is a list of
 * ShooterUser entries under field 1. A built message is not written to again: changes go through a
 * Builder that shares a read-only instance until its first mutation, then copies it in
 * PrepareBuilder and writes fields straight into that private copy. Parsing creates a fresh
 * builder, merges the input into it tag by tag and seals it with BuildParsed. ShooterEnemies
 * caches its serialized size, and WriteTo computes that size before emitting each element as a
 * length-delimited field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static partial class Types {
      
      #region Messages
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class ShooterUser : pb::GeneratedMessageLite<ShooterUser, ShooterUser.Builder> {
        
        #region Static methods
        
        /// <summary>
        /// Each ParseFrom overload starts from an empty builder, merges the whole input into it and
        /// finishes with BuildParsed. BuildParsed reports a message with missing required fields as
        /// a protocol buffer parse error rather than a build error. The overloads that take a
        /// registry let extension fields be recognised while parsing.
        /// </summary>
        public static ShooterUser ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterUser ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterUser ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterUser ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterUser ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterUser ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// The delimited variants first read a varint length prefix and consume only that many
        /// bytes, so several messages written back to back can be read one at a time from the same
        /// stream.
        /// </summary>
        public static ShooterUser ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static ShooterUser ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShooterUser ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterUser ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Returns the same instance and has nothing to freeze. What keeps a built ShooterUser from
        /// changing is the builder's resultIsReadOnly flag, which forces PrepareBuilder to copy
        /// before any later write.
        /// </summary>
        private ShooterUser MakeReadOnly() {
      
          return this;
        }
        
        /// <summary>
        /// CreateBuilder() starts from DefaultInstance, while ToBuilder and
        /// CreateBuilder(prototype) wrap an existing message without copying it, so the copy is put
        /// off until the builder is first changed.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShooterUser prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterUser, Builder> {
          /// <summary>
          /// True while result may be shared with something outside this builder (DefaultInstance,
          /// a prototype or a message already returned by BuildPartial), so it must not be written
          /// to.
          /// </summary>
          private bool resultIsReadOnly;
          /// <summary>
          /// The message under construction; BuildPartial hands it out as is, which is why it is
          /// flagged read-only afterwards.
          /// </summary>
          private ShooterUser result;

          /// <summary>
          /// Points at DefaultInstance instead of allocating, so a builder that is never changed
          /// builds to DefaultInstance itself.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }

          /// <summary>
          /// Shares cloneFrom instead of copying it; marking it read-only makes the first setter
          /// copy it, so the source message never sees this builder's changes.
          /// </summary>
          internal Builder(ShooterUser cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }

          protected override Builder ThisBuilder {
            get { return this; }
          }
      
          /// <summary>
          /// Copy-on-write step run at the start of every mutator. The flag is cleared before
          /// MergeFrom(original) runs because that MergeFrom calls PrepareBuilder again; with the
          /// flag already false, the nested call returns at once instead of recursing. When
          /// original is DefaultInstance, MergeFrom returns early and the fresh copy stays
          /// all-default.
          /// </summary>
          private ShooterUser PrepareBuilder() {
            if (resultIsReadOnly) {
              ShooterUser original = result;
              result = new ShooterUser();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }

          /// <summary>
          /// Reads result directly without PrepareBuilder, so checking initialization never forces
          /// a copy.
          /// </summary>
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }

          /// <summary>
          /// Going through PrepareBuilder means the instance returned here is always the builder's
          /// own writable copy, never a shared one.
          /// </summary>
          protected override ShooterUser MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }

          /// <summary>
          /// Points back at DefaultInstance instead of resetting fields one by one, so a message
          /// built earlier from this builder is left untouched.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }

          /// <summary>
          /// A read-only result can be shared by both builders because neither writes to it before
          /// copying. A writable one is merged into a fresh builder, so the two builders never
          /// write into the same instance.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }

          public override ShooterUser DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance; }
          }

          /// <summary>
          /// Skips the initialization check that Build performs. If nothing changed since the last
          /// build, the same shared instance is returned again. Otherwise the flag is set first, so
          /// any later setter copies the result instead of altering the message just returned.
          /// </summary>
          public override ShooterUser BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          /// <summary>
          /// Messages of another type go to the base implementation; only a ShooterUser takes the
          /// field-by-field path below.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShooterUser) {
              return MergeFrom((ShooterUser) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }

          /// <summary>
          /// An argument equal to DefaultInstance returns at once, without copying. Otherwise only
          /// fields whose has-flag is set on other overwrite this builder, so merging {Name="b"}
          /// into {Name="a", Level=3} gives {Name="b", Level=3}. Rewards is handled differently: it
          /// is merged recursively through MergeRewards rather than replaced.
          /// </summary>
          public override Builder MergeFrom(ShooterUser other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasPublicId) {
              PublicId = other.PublicId;
            }
            if (other.HasName) {
              Name = other.Name;
            }
            if (other.HasLevel) {
              Level = other.Level;
            }
            if (other.HasRank) {
              Rank = other.Rank;
            }
            if (other.HasScore) {
              Score = other.Score;
            }
            if (other.HasWeapon1) {
              Weapon1 = other.Weapon1;
            }
            if (other.HasWeapon1Levels) {
              Weapon1Levels = other.Weapon1Levels;
            }
            if (other.HasWeapon2) {
              Weapon2 = other.Weapon2;
            }
            if (other.HasWeapon2Levels) {
              Weapon2Levels = other.Weapon2Levels;
            }
            if (other.HasChallengers) {
              Challengers = other.Challengers;
            }
            if (other.HasMedal) {
              Medal = other.Medal;
            }
            if (other.HasMedalReward) {
              MedalReward = other.MedalReward;
            }
            if (other.HasRewards) {
              MergeRewards(other.Rewards);
            }
            return this;
          }

          /// <summary>
          /// Parsing without a registry passes the empty registry, so no extension fields are
          /// recognised.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }

          /// <summary>
          /// Reads tags until ReadTag reports the end of input and stores each known field directly
          /// into the private copy made by PrepareBuilder. A scalar or string field that appears
          /// more than once keeps its last value, while repeated Rewards occurrences are merged.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // Readers that identify fields by name report tag 0 together with field_name. The
              // name is looked up in the field-name table with ordinal BinarySearch, so that table
              // must be sorted ordinally and match _shooterUserFieldTags entry for entry, or
              // fields are missed or mapped to the wrong tag.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shooterUserFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shooterUserFieldTags[field_ordinal];
                else {
                  // An unrecognised name goes to the unknown-field handler, and the loop moves on
                  // without reaching the switch.
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // Each case label is a wire tag: the field number shifted left three bits, combined
              // with the wire type. For example, 10 is field 1 with type 2 (length-delimited), 24
              // is field 3 with type 0 (varint), and 106 is field 13 with type 2 (embedded
              // message).
              switch (tag) {
                case 0: {
                  // A tag of 0 with no name is not a valid field on the wire, so parsing stops
                  // with an error here.
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag means this message was read as a group and its end has been
                  // reached, so control returns to the enclosing parser.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  // Any other tag goes to the unknown-field handler, including a known field
                  // number that arrives with an unexpected wire type, such as 8 for field 1 as a
                  // varint.
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // ReadString writes into the backing field by reference, and its return value
                  // becomes the field's has-flag.
                  result.hasPublicId = input.ReadString(ref result.publicId_);
                  break;
                }
                case 18: {
                  result.hasName = input.ReadString(ref result.name_);
                  break;
                }
                case 24: {
                  result.hasLevel = input.ReadInt32(ref result.level_);
                  break;
                }
                case 32: {
                  // Rank and Score are read as 64-bit varints, so values beyond the int range are
                  // kept intact.
                  result.hasRank = input.ReadInt64(ref result.rank_);
                  break;
                }
                case 40: {
                  result.hasScore = input.ReadInt64(ref result.score_);
                  break;
                }
                case 50: {
                  result.hasWeapon1 = input.ReadString(ref result.weapon1_);
                  break;
                }
                case 58: {
                  result.hasWeapon1Levels = input.ReadString(ref result.weapon1Levels_);
                  break;
                }
                case 66: {
                  result.hasWeapon2 = input.ReadString(ref result.weapon2_);
                  break;
                }
                case 74: {
                  result.hasWeapon2Levels = input.ReadString(ref result.weapon2Levels_);
                  break;
                }
                case 82: {
                  result.hasChallengers = input.ReadString(ref result.challengers_);
                  break;
                }
                case 88: {
                  result.hasMedal = input.ReadInt32(ref result.medal_);
                  break;
                }
                case 96: {
                  result.hasMedalReward = input.ReadInt32(ref result.medalReward_);
                  break;
                }
                case 106: {
                  // The sub-builder is seeded with the Rewards already read, if any, so a second
                  // occurrence of field 13 merges into the first instead of replacing it.
                  global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder();
                  if (result.hasRewards) {
                    subBuilder.MergeFrom(Rewards);
                  }
                  input.ReadMessage(subBuilder, extensionRegistry);
                  // BuildPartial skips the initialization check, so an incomplete Rewards is still
                  // stored rather than failing at this point.
                  Rewards = subBuilder.BuildPartial();
                  break;
                }
              }
            }
            
            return this;
          }
      
          
          public bool HasPublicId {
            get { return result.hasPublicId; }
          }
          public string PublicId {
            get { return result.PublicId; }
            set { SetPublicId(value); }
          }
          /// <summary>
          /// String and message setters reject null before PrepareBuilder runs, so a failed call
          /// leaves the builder and its read-only state unchanged. The same order holds for every
          /// string setter below.
          /// </summary>
          public Builder SetPublicId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasPublicId = true;
            result.publicId_ = value;
            return this;
          }
          /// <summary>
          /// Clearing resets the flag and puts the stored value back to the empty string, so a
          /// later merge from this builder copies nothing for PublicId.
          /// </summary>
          public Builder ClearPublicId() {
            PrepareBuilder();
            result.hasPublicId = false;
            result.publicId_ = "";
            return this;
          }
          
          public bool HasName {
            get { return result.hasName; }
          }
          public string Name {
            get { return result.Name; }
            set { SetName(value); }
          }
          public Builder SetName(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasName = true;
            result.name_ = value;
            return this;
          }
          public Builder ClearName() {
            PrepareBuilder();
            result.hasName = false;
            result.name_ = "";
            return this;
          }
          
          public bool HasLevel {
            get { return result.hasLevel; }
          }
          public int Level {
            get { return result.Level; }
            set { SetLevel(value); }
          }
          /// <summary>
          /// Value-type setters have no null check. Any int, negative included, is stored and marks
          /// the field as present even when it equals 0, which is what separates SetLevel(0) from
          /// ClearLevel.
          /// </summary>
          public Builder SetLevel(int value) {
            PrepareBuilder();
            result.hasLevel = true;
            result.level_ = value;
            return this;
          }
          public Builder ClearLevel() {
            PrepareBuilder();
            result.hasLevel = false;
            result.level_ = 0;
            return this;
          }
          
          public bool HasRank {
            get { return result.hasRank; }
          }
          public long Rank {
            get { return result.Rank; }
            set { SetRank(value); }
          }
          /// <summary>
          /// Any long is accepted; the value is written to the wire as a 64-bit varint under tag
          /// 32.
          /// </summary>
          public Builder SetRank(long value) {
            PrepareBuilder();
            result.hasRank = true;
            result.rank_ = value;
            return this;
          }
          public Builder ClearRank() {
            PrepareBuilder();
            result.hasRank = false;
            result.rank_ = 0L;
            return this;
          }
          
          public bool HasScore {
            get { return result.hasScore; }
          }
          public long Score {
            get { return result.Score; }
            set { SetScore(value); }
          }
          public Builder SetScore(long value) {
            PrepareBuilder();
            result.hasScore = true;
            result.score_ = value;
            return this;
          }
          public Builder ClearScore() {
            PrepareBuilder();
            result.hasScore = false;
            result.score_ = 0L;
            return this;
          }
          
          public bool HasWeapon1 {
            get { return result.hasWeapon1; }
          }
          public string Weapon1 {
            get { return result.Weapon1; }
            set { SetWeapon1(value); }
          }
          public Builder SetWeapon1(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon1 = true;
            result.weapon1_ = value;
            return this;
          }
          public Builder ClearWeapon1() {
            PrepareBuilder();
            result.hasWeapon1 = false;
            result.weapon1_ = "";
            return this;
          }
          
          public bool HasWeapon1Levels {
            get { return result.hasWeapon1Levels; }
          }
          public string Weapon1Levels {
            get { return result.Weapon1Levels; }
            set { SetWeapon1Levels(value); }
          }
          public Builder SetWeapon1Levels(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon1Levels = true;
            result.weapon1Levels_ = value;
            return this;
          }
          public Builder ClearWeapon1Levels() {
            PrepareBuilder();
            result.hasWeapon1Levels = false;
            result.weapon1Levels_ = "";
            return this;
          }
          
          public bool HasWeapon2 {
            get { return result.hasWeapon2; }
          }
          public string Weapon2 {
            get { return result.Weapon2; }
            set { SetWeapon2(value); }
          }
          public Builder SetWeapon2(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon2 = true;
            result.weapon2_ = value;
            return this;
          }
          public Builder ClearWeapon2() {
            PrepareBuilder();
            result.hasWeapon2 = false;
            result.weapon2_ = "";
            return this;
          }
          
          public bool HasWeapon2Levels {
            get { return result.hasWeapon2Levels; }
          }
          public string Weapon2Levels {
            get { return result.Weapon2Levels; }
            set { SetWeapon2Levels(value); }
          }
          public Builder SetWeapon2Levels(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasWeapon2Levels = true;
            result.weapon2Levels_ = value;
            return this;
          }
          public Builder ClearWeapon2Levels() {
            PrepareBuilder();
            result.hasWeapon2Levels = false;
            result.weapon2Levels_ = "";
            return this;
          }
          
          public bool HasChallengers {
            get { return result.hasChallengers; }
          }
          public string Challengers {
            get { return result.Challengers; }
            set { SetChallengers(value); }
          }
          public Builder SetChallengers(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasChallengers = true;
            result.challengers_ = value;
            return this;
          }
          public Builder ClearChallengers() {
            PrepareBuilder();
            result.hasChallengers = false;
            result.challengers_ = "";
            return this;
          }
          
          public bool HasMedal {
            get { return result.hasMedal; }
          }
          public int Medal {
            get { return result.Medal; }
            set { SetMedal(value); }
          }
          /// <summary>
          /// Like Level, Medal and MedalReward are 32-bit varints (tags 88 and 96); setting 0 still
          /// marks them present.
          /// </summary>
          public Builder SetMedal(int value) {
            PrepareBuilder();
            result.hasMedal = true;
            result.medal_ = value;
            return this;
          }
          public Builder ClearMedal() {
            PrepareBuilder();
            result.hasMedal = false;
            result.medal_ = 0;
            return this;
          }
          
          public bool HasMedalReward {
            get { return result.hasMedalReward; }
          }
          public int MedalReward {
            get { return result.MedalReward; }
            set { SetMedalReward(value); }
          }
          public Builder SetMedalReward(int value) {
            PrepareBuilder();
            result.hasMedalReward = true;
            result.medalReward_ = value;
            return this;
          }
          public Builder ClearMedalReward() {
            PrepareBuilder();
            result.hasMedalReward = false;
            result.medalReward_ = 0;
            return this;
          }
          
          public bool HasRewards {
            get { return result.hasRewards; }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
            get { return result.Rewards; }
            set { SetRewards(value); }
          }
          /// <summary>
          /// Replaces any existing Rewards outright, unlike MergeRewards.
          /// </summary>
          public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = value;
            return this;
          }
          /// <summary>
          /// The supplied builder is built immediately and only the resulting message is stored, so
          /// this builder keeps no reference to builderForValue.
          /// </summary>
          public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = builderForValue.Build();
            return this;
          }
          /// <summary>
          /// When a Rewards other than its default instance is already present, a builder seeded
          /// with it merges value on top, and the result replaces it. Otherwise value is stored as
          /// is. So merging {b} into an existing {a} keeps fields set in a but not in b, while
          /// merging into an unset or default Rewards simply stores value.
          /// </summary>
          public Builder MergeRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            if (result.hasRewards &&
                result.rewards_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance) {
              result.rewards_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder(result.rewards_).MergeFrom(value).BuildPartial();
            } else {
              result.rewards_ = value;
            }
            result.hasRewards = true;
            return this;
          }
          /// <summary>
          /// Because MergeRewards tests hasRewards first, the next MergeRewards after this call
          /// stores its argument directly instead of merging into the null left here.
          /// </summary>
          public Builder ClearRewards() {
            PrepareBuilder();
            result.hasRewards = false;
            result.rewards_ = null;
            return this;
          }
        }
        
        #endregion
        
      }
      #endregion
      #region Messages
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class ShooterEnemies : pb::GeneratedMessageLite<ShooterEnemies, ShooterEnemies.Builder> {
        /// <summary>
        /// The private constructor leaves DefaultInstance, the parsing methods and the Builder as
        /// the only ways to get an instance from outside.
        /// </summary>
        private ShooterEnemies() { }
        /// <summary>
        /// Created once and frozen by MakeReadOnly, so the shared empty list cannot be changed
        /// through EnemiesList.
        /// </summary>
        private static readonly ShooterEnemies defaultInstance = new ShooterEnemies().MakeReadOnly();
        /// <summary>
        /// Parallel name and tag tables for field-name lookup during parsing: "enemies" maps to tag
        /// 10, which is field 1 as a length-delimited message.
        /// </summary>
        private static readonly string[] _shooterEnemiesFieldNames = new string[] { "enemies" };
        private static readonly uint[] _shooterEnemiesFieldTags = new uint[] { 10 };
        /// <summary>
        /// Touching the descriptor forces the enclosing file's static initialization to run before
        /// this type is used; the result of the comparison is discarded.
        /// </summary>
        static ShooterEnemies() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        public static ShooterEnemies DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override ShooterEnemies DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override ShooterEnemies ThisMessage {
          get { return this; }
        }
        
        public const int EnemiesFieldNumber = 1;
        /// <summary>
        /// Once MakeReadOnly freezes this list, EnemiesList hands out the same list, which then
        /// rejects changes.
        /// </summary>
        private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> enemies_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser>();
        public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> EnemiesList {
          get { return enemies_; }
        }
        public int EnemiesCount {
          get { return enemies_.Count; }
        }
        /// <summary>
        /// An index outside 0 to EnemiesCount - 1 makes the list indexer throw.
        /// </summary>
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser GetEnemies(int index) {
          return enemies_[index];
        }
        
        /// <summary>
        /// An empty list counts as initialized; otherwise a single uninitialized element makes the
        /// whole message uninitialized.
        /// </summary>
        public override bool IsInitialized {
          get {
            foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser element in EnemiesList) {
              if (!element.IsInitialized) return false;
            }
            return true;
          }
        }
        
        /// <summary>
        /// Reading SerializedSize first computes and caches this message's size before any bytes
        /// are written. Nothing is written for an empty list, so an empty ShooterEnemies encodes to
        /// zero bytes; otherwise the elements are written as field 1 in list order.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _shooterEnemiesFieldNames;
          if (enemies_.Count > 0) {
            output.WriteMessageArray(1, field_names[0], enemies_);
          }
        }
        
        /// <summary>
        /// -1 marks the size as not yet computed, because any real size is 0 or more.
        /// </summary>
        private int memoizedSerializedSize = -1;
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Each element adds its one-byte tag, a varint length and its own encoded size. An element
        /// encoding to 20 bytes adds 1 + 1 + 20 = 22, so two such elements give 44. The total is
        /// stored in memoizedSerializedSize, so later calls return it at once.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser element in EnemiesList) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, element);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// Combines element hashes with XOR, so equal messages get equal hashes. Element order does
        /// not change the hash, even though Equals compares elements in order.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          foreach(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser i in enemies_) 
            hash ^= i.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Null or another type gives false. After that the counts are compared, then the elements
        /// pairwise in order, so the same users in a different order are not equal.
        /// </summary>
        public override bool Equals(object obj) {
          ShooterEnemies other = obj as ShooterEnemies;
          if (other == null) return false;
          if (enemies_.Count != other.enemies_.Count) return false;
          for (int ix=0; ix < enemies_.Count; ix++) {
            if (!enemies_[ix].Equals(other.enemies_[ix])) return false;
          }
          return true;
        }
        
        /// <summary>
        /// Prints the list under its text field name, enemies.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("enemies", enemies_, writer);
        }
        #region Static methods

        /// <summary>
        /// These are the same parsing entry points as ShooterUser's: each creates a fresh builder,
        /// merges the input and finishes with BuildParsed.
        /// </summary>
        public static ShooterEnemies ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterEnemies ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Freezes the list so that later attempts to add or remove elements through EnemiesList
        /// fail. The static initializer calls this for the default instance.
        /// </summary>
        private ShooterEnemies MakeReadOnly() {
          enemies_.MakeReadOnly();
      
          return this;
        }
        
        /// <summary>
        /// CreateBuilder() starts an empty builder, while ToBuilder and CreateBuilder(prototype)
        /// start from an existing message.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShooterEnemies prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterEnemies, Builder> {
          /// <summary>
          /// The same copy-on-write flag as in ShooterUser.Builder: true while result may be shared
          /// and must not be written to.
          /// </summary>
          private bool resultIsReadOnly;
          private ShooterEnemies result;

          /// <summary>
          /// Shares the frozen default instance rather than allocating a new message and list up
          /// front.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
        }
        
        #endregion
      }
      #endregion
    }
  }
  #endregion
}

#endregion Designer generated code
