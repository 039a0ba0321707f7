/*
 * Holds a protocol buffer request message, built on the Google.ProtocolBuffers lite runtime, that
 * carries a session string, an unsigned code, a required player record and optional fight and
 * consume records, each record being its own nested message type. Every message type pairs a
 * message class with a Builder: callers set fields on the Builder, which copies its shared
 * instance on the first change, and BuildPartial or Build hands that instance out and marks it
 * shared again. Parsing runs from the static ParseFrom overloads into Builder.MergeFrom, which
 * reads tags in a loop and writes straight into the result's fields. Serialization writes only
 * fields whose presence flag is set, in field-number order, and each instance caches its encoded
 * size after the first computation.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  #region Messages
  /// <summary>
  /// Top-level request message; outside code only reads it, and all changes go through
  /// ShooterRequest.Builder, which owns the mutable instance until it is built.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ShooterRequest : pb::GeneratedMessageLite<ShooterRequest, ShooterRequest.Builder> {
    /// <summary>
    /// Private so that instances come only from the shared default or from a Builder, which keeps
    /// the read-only contract in the builders' hands.
    /// </summary>
    private ShooterRequest() { }
    /// <summary>
    /// Shared empty message with every presence flag false; builders start from it and MergeFrom
    /// treats a reference to it as "nothing to merge", so it must never be changed.
    /// </summary>
    private static readonly ShooterRequest defaultInstance = new ShooterRequest().MakeReadOnly();
    /// <summary>
    /// Names are kept in ordinal sort order because MergeFrom finds a name with Array.BinarySearch;
    /// this array and the tag array are parallel, so reordering one without the other maps a name
    /// to the wrong field.
    /// </summary>
    private static readonly string[] _shooterRequestFieldNames = new string[] { "code", "consume", "fight", "player", "session" };
    /// <summary>
    /// Each tag is field number shifted left by three, ORed with the wire type: "code" is field 2
    /// as a varint, 2&lt;&lt;3|0 = 16, and "consume" is field 5 length-delimited, 5&lt;&lt;3|2 =
    /// 42.
    /// </summary>
    private static readonly uint[] _shooterRequestFieldTags = new uint[] { 16, 42, 34, 26, 10 };
  #region Nested types
    /// <summary>
    /// Container for the three nested record types; the outer message refers to them as
    /// Types.ShooterPlayer, Types.Fight and Types.Consume.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Player record nested in the request; all fields are strings except the int32 level, and
      /// every field but public_id must be present for IsInitialized to pass.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class ShooterPlayer : pb::GeneratedMessageLite<ShooterPlayer, ShooterPlayer.Builder> {
        private ShooterPlayer() { }
        private static readonly ShooterPlayer defaultInstance = new ShooterPlayer().MakeReadOnly();
        /// <summary>
        /// Sorted ordinally for the binary search in MergeFrom; "weapon1" sorts before
        /// "weapon1_levels" because a prefix sorts first, and WriteTo picks names by index into
        /// this order.
        /// </summary>
        private static readonly string[] _shooterPlayerFieldNames = new string[] { "level", "name", "private_id", "public_id", "weapon1", "weapon1_levels", "weapon2", "weapon2_levels" };
        /// <summary>
        /// Parallel to the names above, for example public_id at index 3 pairs with 10 (field 1,
        /// length-delimited) and level at index 0 pairs with 32 (field 4, varint).
        /// </summary>
        private static readonly uint[] _shooterPlayerFieldTags = new uint[] { 32, 26, 18, 10, 50, 58, 66, 74 };
        
        /// <summary>
        /// Field 1; presence is tracked in its own flag because the empty string is the default
        /// value, so a public id explicitly set to "" still counts as present.
        /// </summary>
        public const int PublicIdFieldNumber = 1;
        /// <summary>
        /// Set only by the Builder or by parsing; every read, write, hash and equality test checks
        /// this flag before using the value.
        /// </summary>
        private bool hasPublicId;
        private string publicId_ = "";
        public bool HasPublicId {
          get { return hasPublicId; }
        }
        public string PublicId {
          get { return publicId_; }
        }
        
        public const int PrivateIdFieldNumber = 2;
        private bool hasPrivateId;
        private string privateId_ = "";
        public bool HasPrivateId {
          get { return hasPrivateId; }
        }
        public string PrivateId {
          get { return privateId_; }
        }
        
        public const int NameFieldNumber = 3;
        private bool hasName;
        private string name_ = "";
        public bool HasName {
          get { return hasName; }
        }
        public string Name {
          get { return name_; }
        }
        
        /// <summary>
        /// Field 4, the only numeric field in the record, encoded as a signed int32 varint.
        /// </summary>
        public const int LevelFieldNumber = 4;
        private bool hasLevel;
        /// <summary>
        /// Defaults to 0 while unset; HasLevel, not this value, tells whether a level of 0 was
        /// actually supplied.
        /// </summary>
        private int level_;
        public bool HasLevel {
          get { return hasLevel; }
        }
        public int Level {
          get { return level_; }
        }
        
        /// <summary>
        /// The weapon fields use numbers 6 through 9; the tag table and the parse switch must use
        /// these same numbers for them to round-trip.
        /// </summary>
        public const int Weapon1FieldNumber = 6;
        private bool hasWeapon1;
        private string weapon1_ = "";
        public bool HasWeapon1 {
          get { return hasWeapon1; }
        }
        public string Weapon1 {
          get { return weapon1_; }
        }
        
        public const int Weapon1LevelsFieldNumber = 7;
        private bool hasWeapon1Levels;
        private string weapon1Levels_ = "";
        public bool HasWeapon1Levels {
          get { return hasWeapon1Levels; }
        }
        public string Weapon1Levels {
          get { return weapon1Levels_; }
        }
        
        public const int Weapon2FieldNumber = 8;
        private bool hasWeapon2;
        private string weapon2_ = "";
        public bool HasWeapon2 {
          get { return hasWeapon2; }
        }
        public string Weapon2 {
          get { return weapon2_; }
        }
        
        public const int Weapon2LevelsFieldNumber = 9;
        private bool hasWeapon2Levels;
        private string weapon2Levels_ = "";
        public bool HasWeapon2Levels {
          get { return hasWeapon2Levels; }
        }
        public string Weapon2Levels {
          get { return weapon2Levels_; }
        }
        public static ShooterPlayer DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override ShooterPlayer DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override ShooterPlayer ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Returns true only when all seven fields other than public_id have been set; public_id
        /// alone may be absent, and the string values themselves are not inspected, so "" passes.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasPrivateId) return false;
            if (!hasName) return false;
            if (!hasLevel) return false;
            if (!hasWeapon1) return false;
            if (!hasWeapon1Levels) return false;
            if (!hasWeapon2) return false;
            if (!hasWeapon2Levels) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Writes set fields in ascending field-number order; reading SerializedSize first fills
        /// the cached size so that later size lookups during the write do not recompute it.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _shooterPlayerFieldNames;
          // field_names is the sorted array, so the index differs from the field number: public_id
          // is field 1 but sits at index 3 of the name list.
          if (hasPublicId) {
            output.WriteString(1, field_names[3], PublicId);
          }
          if (hasPrivateId) {
            output.WriteString(2, field_names[2], PrivateId);
          }
          if (hasName) {
            output.WriteString(3, field_names[1], Name);
          }
          if (hasLevel) {
            // Level goes out as an int32 varint; a negative level is sign-extended and takes ten
            // bytes on the wire.
            output.WriteInt32(4, field_names[0], Level);
          }
          if (hasWeapon1) {
            output.WriteString(6, field_names[4], Weapon1);
          }
          if (hasWeapon1Levels) {
            output.WriteString(7, field_names[5], Weapon1Levels);
          }
          if (hasWeapon2) {
            output.WriteString(8, field_names[6], Weapon2);
          }
          if (hasWeapon2Levels) {
            output.WriteString(9, field_names[7], Weapon2Levels);
          }
        }
        
        /// <summary>
        /// Minus one means "not yet computed"; any real size is zero or more, so the sentinel
        /// cannot collide with a result.
        /// </summary>
        private int memoizedSerializedSize = -1;
        /// <summary>
        /// Returns the cached size when present, otherwise computes it once; the cache lives on the
        /// instance and is never reset here.
        /// </summary>
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Sums tag, length prefix and payload for each set field; for example, with Name "Ann" and
        /// Level 4 set, that is 1+1+3 = 5 bytes plus 1+1 = 2 bytes, for 7 in total.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          // An unset field adds nothing, so a message with no flags set has size 0 and writes no
          // bytes.
          if (hasPublicId) {
            size += pb::CodedOutputStream.ComputeStringSize(1, PublicId);
          }
          if (hasPrivateId) {
            size += pb::CodedOutputStream.ComputeStringSize(2, PrivateId);
          }
          if (hasName) {
            size += pb::CodedOutputStream.ComputeStringSize(3, Name);
          }
          if (hasLevel) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, Level);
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
          // Stored only after the sum is complete, so a sentinel check on a later call never sees
          // a partial value.
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// Starts from the type's hash and XORs in each present field; because XOR ignores order
        /// and unset fields add nothing, messages that Equals calls equal produce the same hash.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasPublicId) hash ^= publicId_.GetHashCode();
          if (hasPrivateId) hash ^= privateId_.GetHashCode();
          if (hasName) hash ^= name_.GetHashCode();
          if (hasLevel) hash ^= level_.GetHashCode();
          if (hasWeapon1) hash ^= weapon1_.GetHashCode();
          if (hasWeapon1Levels) hash ^= weapon1Levels_.GetHashCode();
          if (hasWeapon2) hash ^= weapon2_.GetHashCode();
          if (hasWeapon2Levels) hash ^= weapon2Levels_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Structural equality: both sides must have the same presence flags, and each present
        /// field must match with its type's Equals; an object of any other type yields false.
        /// </summary>
        public override bool Equals(object obj) {
          ShooterPlayer other = obj as ShooterPlayer;
          if (other == null) return false;
          // Presence is compared before value, so a public id set to "" does not equal one left
          // unset, even though both getters return "".
          if (hasPublicId != other.hasPublicId || (hasPublicId && !publicId_.Equals(other.publicId_))) return false;
          if (hasPrivateId != other.hasPrivateId || (hasPrivateId && !privateId_.Equals(other.privateId_))) return false;
          if (hasName != other.hasName || (hasName && !name_.Equals(other.name_))) return false;
          if (hasLevel != other.hasLevel || (hasLevel && !level_.Equals(other.level_))) return false;
          if (hasWeapon1 != other.hasWeapon1 || (hasWeapon1 && !weapon1_.Equals(other.weapon1_))) return false;
          if (hasWeapon1Levels != other.hasWeapon1Levels || (hasWeapon1Levels && !weapon1Levels_.Equals(other.weapon1Levels_))) return false;
          if (hasWeapon2 != other.hasWeapon2 || (hasWeapon2 && !weapon2_.Equals(other.weapon2_))) return false;
          if (hasWeapon2Levels != other.hasWeapon2Levels || (hasWeapon2Levels && !weapon2Levels_.Equals(other.weapon2Levels_))) return false;
          return true;
        }
        
        /// <summary>
        /// Hands each field's text name, presence flag and value to the base class's PrintField, in
        /// field-number order.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("public_id", hasPublicId, publicId_, writer);
          PrintField("private_id", hasPrivateId, privateId_, writer);
          PrintField("name", hasName, name_, writer);
          PrintField("level", hasLevel, level_, writer);
          PrintField("weapon1", hasWeapon1, weapon1_, writer);
          PrintField("weapon1_levels", hasWeapon1Levels, weapon1Levels_, writer);
          PrintField("weapon2", hasWeapon2, weapon2_, writer);
          PrintField("weapon2_levels", hasWeapon2Levels, weapon2Levels_, writer);
        }
        
        #region MergeFrom(Stream) and related
        /// <summary>
        /// Each ParseFrom overload creates a fresh builder, merges the input into it and calls
        /// BuildParsed from the base builder, which rejects results whose IsInitialized is false.
        /// </summary>
        public static ShooterPlayer ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Reads a varint length prefix first and parses only that many bytes, so several records
        /// can be read back to back from one stream.
        /// </summary>
        public static ShooterPlayer ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static ShooterPlayer ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static ShooterPlayer ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Returns the same instance unchanged; read-only status is tracked by the owning builder's
        /// resultIsReadOnly flag, not by the message.
        /// </summary>
        private ShooterPlayer MakeReadOnly() {
          return this;
        }
        
        /// <summary>
        /// Fresh builder that starts from the shared default and copies it on the first setter
        /// call.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        /// <summary>
        /// The new builder shares this instance until its first change, so editing the builder
        /// never alters this message.
        /// </summary>
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(ShooterPlayer prototype) {
          return new Builder(prototype);
        }
        
        /// <summary>
        /// Mutable builder for ShooterPlayer; it holds one instance that is either shared
        /// (read-only) or privately owned, and every mutator first makes sure it is owned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::GeneratedBuilderLite<ShooterPlayer, Builder> {
          /// <summary>
          /// True while result may be seen by others (the default, a prototype or an already built
          /// message); any write must copy it first.
          /// </summary>
          private bool resultIsReadOnly;
          private ShooterPlayer result;
          /// <summary>
          /// Starts from the shared default so that a builder that is never changed costs no
          /// allocation.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Shares the given message until the first change; used by ToBuilder,
          /// CreateBuilder(prototype) and Clone.
          /// </summary>
          internal Builder(ShooterPlayer cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
          /// <summary>
          /// Copy-on-write step: if result is shared, swaps in a new empty instance and merges the
          /// old values into it, then returns the now private instance.
          /// </summary>
          private ShooterPlayer PrepareBuilder() {
            if (resultIsReadOnly) {
              ShooterPlayer original = result;
              result = new ShooterPlayer();
              // The flag is cleared before MergeFrom runs because MergeFrom calls PrepareBuilder
              // again; with the flag still set, that call would copy again and recurse without
              // end.
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// Delegates to the current instance, so a builder reports initialized exactly when
          /// building now would yield an initialized message.
          /// </summary>
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          /// <summary>
          /// Going through PrepareBuilder means the base class always receives an instance this
          /// builder owns and may change.
          /// </summary>
          protected override ShooterPlayer MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Drops all values by pointing back at the shared default rather than clearing fields
          /// one by one; a message already built keeps its values.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A shared result can itself be shared by the clone; an owned one is copied through
          /// MergeFrom so the two builders never write to the same instance.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override ShooterPlayer DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance; }
          }
          
          /// <summary>
          /// Marks the result shared and returns it without checking required fields; a later
          /// setter on this builder then copies it, so the returned message stays as it was.
          /// </summary>
          public override ShooterPlayer BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          /// <summary>
          /// Type-specific messages take the field-by-field path below; any other message type goes
          /// to the base class's MergeFrom.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShooterPlayer) {
              return MergeFrom((ShooterPlayer) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Copies only fields present in other, leaving every field other lacks at its current
          /// value; for example, merging a record with just Level 5 into one with Name "A" keeps
          /// "A" and sets the level to 5.
          /// </summary>
          public override Builder MergeFrom(ShooterPlayer other) {
            // A reference match against the shared default means nothing is set, so the builder is
            // left untouched and no copy is made.
            if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasPublicId) {
              // Assigning through the builder property runs the setter, which rejects null and
              // marks the field present.
              PublicId = other.PublicId;
            }
            if (other.HasPrivateId) {
              PrivateId = other.PrivateId;
            }
            if (other.HasName) {
              Name = other.Name;
            }
            if (other.HasLevel) {
              Level = other.Level;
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
            return this;
          }
          
          /// <summary>
          /// Parses with an empty extension registry.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Reads tags until the input ends or an end-group tag appears, and stores each known
          /// field directly into the owned result; fields seen more than once keep the last value
          /// read.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            // Must run before the loop because the cases below write straight into result's fields
            // and must never touch a shared instance.
            PrepareBuilder();
            uint tag;
            string field_name;
            // ReadTag returns false at the end of the input, which ends the loop and the parse
            // normally.
            while (input.ReadTag(out tag, out field_name)) {
              // A zero tag with a name means the reader supplied the field by name; the name is
              // turned into the matching wire tag so the switch below can handle it.
              if(tag == 0 && field_name != null) {
                // An ordinal search matches the ordinal order the names array is sorted in; a
                // different comparer could miss names that are present.
                int field_ordinal = global::System.Array.BinarySearch(_shooterPlayerFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shooterPlayerFieldTags[field_ordinal];
                else {
                  // A name not in the table is handed to ParseUnknownField and the loop moves on
                  // to the next tag without running the switch.
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                // A zero tag with no name is not a valid field key, so parsing stops with an
                // exception.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag closes the current group, so control goes back to whoever
                  // started reading it, with the fields read so far kept in result.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  // Tags for fields this record does not define are passed to ParseUnknownField
                  // and are not stored in any field here.
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // Tag 10 is field 1 with wire type 2 (1<<3|2); ReadString fills the field by
                  // reference and its return value becomes the presence flag.
                  result.hasPublicId = input.ReadString(ref result.publicId_);
                  break;
                }
                case 18: {
                  result.hasPrivateId = input.ReadString(ref result.privateId_);
                  break;
                }
                case 26: {
                  result.hasName = input.ReadString(ref result.name_);
                  break;
                }
                case 32: {
                  // Tag 32 is field 4 with wire type 0 (4<<3|0), the varint-encoded level.
                  result.hasLevel = input.ReadInt32(ref result.level_);
                  break;
                }
                case 50: {
                  // Tag 50 is field 6 with wire type 2 (6<<3|2); the weapon tags continue at 58,
                  // 66 and 74 for fields 7, 8 and 9.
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
              }
            }
            
            
            // Reached when the input runs out; required fields are not checked here, so callers
            // rely on BuildParsed or IsInitialized for that.
            return this;
          }
          
          
          /// <summary>
          /// Reads from result without PrepareBuilder, so querying a builder never causes a copy.
          /// </summary>
          public bool HasPublicId {
            get { return result.hasPublicId; }
          }
          public string PublicId {
            get { return result.PublicId; }
            set { SetPublicId(value); }
          }
          /// <summary>
          /// Throws on null before touching state, then copies the shared instance if needed and
          /// marks the field present.
          /// </summary>
          public Builder SetPublicId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasPublicId = true;
            result.publicId_ = value;
            return this;
          }
          /// <summary>
          /// Resets the value to "" along with the flag so that a later read of the field matches
          /// an unset one.
          /// </summary>
          public Builder ClearPublicId() {
            PrepareBuilder();
            result.hasPublicId = false;
            result.publicId_ = "";
            return this;
          }
          
          public bool HasPrivateId {
            get { return result.hasPrivateId; }
          }
          public string PrivateId {
            get { return result.PrivateId; }
            set { SetPrivateId(value); }
          }
          /// <summary>
          /// Same pattern as SetPublicId; private_id is one of the fields IsInitialized requires.
          /// </summary>
          public Builder SetPrivateId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasPrivateId = true;
            result.privateId_ = value;
            return this;
          }
          public Builder ClearPrivateId() {
            PrepareBuilder();
            result.hasPrivateId = false;
            result.privateId_ = "";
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
          /// No null check is needed for an int; any value, including 0 and negatives, marks level
          /// present.
          /// </summary>
          public Builder SetLevel(int value) {
            PrepareBuilder();
            result.hasLevel = true;
            result.level_ = value;
            return this;
          }
          /// <summary>
          /// Level returns to 0 and is no longer present, so IsInitialized fails again until a new
          /// level is set.
          /// </summary>
          public Builder ClearLevel() {
            PrepareBuilder();
            result.hasLevel = false;
            result.level_ = 0;
            return this;
          }
          
          public bool HasWeapon1 {
            get { return result.hasWeapon1; }
          }
          public string Weapon1 {
            get { return result.Weapon1; }
            set { SetWeapon1(value); }
          }
          /// <summary>
          /// The weapon setters follow the same null check, copy and flag sequence as the other
          /// string fields.
          /// </summary>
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
        }
        #endregion
        /// <summary>
        /// Reads the descriptor on Proto.ShooterRequest so that class's static initialization runs
        /// before this type is used; the comparison result is discarded.
        /// </summary>
        static ShooterPlayer() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
        }
      }
      
      /// <summary>
      /// Fight record nested in the request: two string fields, both required for IsInitialized,
      /// and the same builder and parse pattern as ShooterPlayer.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class Fight : pb::GeneratedMessageLite<Fight, Fight.Builder> {
        private Fight() { }
        private static readonly Fight defaultInstance = new Fight().MakeReadOnly();
        /// <summary>
        /// "enemy_id" sorts before "result", so here the sorted order happens to match field order
        /// and index 0 is field 1.
        /// </summary>
        private static readonly string[] _fightFieldNames = new string[] { "enemy_id", "result" };
        /// <summary>
        /// 10 is field 1 and 18 is field 2 (2&lt;&lt;3|2), both length-delimited strings.
        /// </summary>
        private static readonly uint[] _fightFieldTags = new uint[] { 10, 18 };
        
        public const int EnemyIdFieldNumber = 1;
        private bool hasEnemyId;
        private string enemyId_ = "";
        public bool HasEnemyId {
          get { return hasEnemyId; }
        }
        public string EnemyId {
          get { return enemyId_; }
        }
        
        public const int ResultFieldNumber = 2;
        private bool hasResult;
        private string result_ = "";
        public bool HasResult {
          get { return hasResult; }
        }
        public string Result {
          get { return result_; }
        }
        public static Fight DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override Fight DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override Fight ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// True only when both enemy_id and result are present; the outer request checks this only
        /// when it holds a fight.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasEnemyId) return false;
            if (!hasResult) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Writes enemy_id then result; the name indexes 0 and 1 line up with field numbers here
        /// only because of the sort order.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _fightFieldNames;
          if (hasEnemyId) {
            output.WriteString(1, field_names[0], EnemyId);
          }
          if (hasResult) {
            output.WriteString(2, field_names[1], Result);
          }
        }
        
        /// <summary>
        /// Same cache scheme as the player record: minus one until the first size computation.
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
        /// For example, EnemyId "e7" and Result "win" give 1+1+2 = 4 plus 1+1+3 = 5, a cached total
        /// of 9 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasEnemyId) {
            size += pb::CodedOutputStream.ComputeStringSize(1, EnemyId);
          }
          if (hasResult) {
            size += pb::CodedOutputStream.ComputeStringSize(2, Result);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// XORs the type hash with each present string's hash, so field order has no effect on the
        /// result.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasEnemyId) hash ^= enemyId_.GetHashCode();
          if (hasResult) hash ^= result_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Equal only when both presence flags match and each present string matches.
        /// </summary>
        public override bool Equals(object obj) {
          Fight other = obj as Fight;
          if (other == null) return false;
          if (hasEnemyId != other.hasEnemyId || (hasEnemyId && !enemyId_.Equals(other.enemyId_))) return false;
          if (hasResult != other.hasResult || (hasResult && !result_.Equals(other.result_))) return false;
          return true;
        }
        
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("enemy_id", hasEnemyId, enemyId_, writer);
          PrintField("result", hasResult, result_, writer);
        }
        
        #region MergeFrom(Stream) and related
        public static Fight ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Fight ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Fight ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Fight ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Fight ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Fight ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Fight ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static Fight ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Fight ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Fight ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Returns itself; the Fight builder tracks whether the instance is shared.
        /// </summary>
        private Fight MakeReadOnly() {
          return this;
        }
        
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(Fight prototype) {
          return new Builder(prototype);
        }
        
        /// <summary>
        /// Builder for Fight, keeping a shared-or-owned result in the same way as the player
        /// builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::GeneratedBuilderLite<Fight, Builder> {
          private bool resultIsReadOnly;
          private Fight result;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Fight cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
          /// <summary>
          /// Copies a shared result into a fresh instance on the first change; the flag is cleared
          /// before the merge to stop PrepareBuilder from recursing.
          /// </summary>
          private Fight PrepareBuilder() {
            if (resultIsReadOnly) {
              Fight original = result;
              result = new Fight();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          protected override Fight MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Returns the builder to the shared empty default.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A shared result is shared with the clone; an owned result is merged into a new builder
          /// so the two stay independent.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Fight DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance; }
          }
          
          /// <summary>
          /// Hands out the result and marks it shared, so the next change on this builder copies
          /// first.
          /// </summary>
          public override Fight BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is Fight) {
              return MergeFrom((Fight) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Skips the default by reference, then copies each present field through the setters.
          /// </summary>
          public override Builder MergeFrom(Fight other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasEnemyId) {
              EnemyId = other.EnemyId;
            }
            if (other.HasResult) {
              Result = other.Result;
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Same parse loop as the player record, with only tags 10 and 18 as known cases.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A name-keyed field is mapped to its tag through the sorted name table before the
              // switch.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_fightFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _fightFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                case 0: {
                  // A zero tag without a name is invalid and ends the parse with an exception.
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // Tag 10, field 1: enemy_id.
                  result.hasEnemyId = input.ReadString(ref result.enemyId_);
                  break;
                }
                case 18: {
                  // Tag 18, field 2: result.
                  result.hasResult = input.ReadString(ref result.result_);
                  break;
                }
              }
            }
            
            
            return this;
          }
          
          
          public bool HasEnemyId {
            get { return result.hasEnemyId; }
          }
          public string EnemyId {
            get { return result.EnemyId; }
            set { SetEnemyId(value); }
          }
          /// <summary>
          /// Rejects null, copies if needed and marks enemy_id present.
          /// </summary>
          public Builder SetEnemyId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasEnemyId = true;
            result.enemyId_ = value;
            return this;
          }
          public Builder ClearEnemyId() {
            PrepareBuilder();
            result.hasEnemyId = false;
            result.enemyId_ = "";
            return this;
          }
          
          public bool HasResult {
            get { return result.hasResult; }
          }
          public string Result {
            get { return result.Result; }
            set { SetResult(value); }
          }
          public Builder SetResult(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasResult = true;
            result.result_ = value;
            return this;
          }
          /// <summary>
          /// Clears the flag and restores "", making the record fail IsInitialized again.
          /// </summary>
          public Builder ClearResult() {
            PrepareBuilder();
            result.hasResult = false;
            result.result_ = "";
            return this;
          }
        }
        #endregion
        /// <summary>
        /// Forces static initialization of the descriptor holder class before Fight is first used.
        /// </summary>
        static Fight() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
        }
      }
      
      /// <summary>
      /// Consume record nested in the request: a string item id and an int32 count, both required
      /// for IsInitialized.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class Consume : pb::GeneratedMessageLite<Consume, Consume.Builder> {
        private Consume() { }
        private static readonly Consume defaultInstance = new Consume().MakeReadOnly();
        /// <summary>
        /// Ordinal sort puts "item_count" before "item_id" ('c' sorts before 'i'), so index order
        /// is the reverse of field order here.
        /// </summary>
        private static readonly string[] _consumeFieldNames = new string[] { "item_count", "item_id" };
        /// <summary>
        /// Parallel to the names: 16 is item_count (field 2, varint) and 10 is item_id (field 1,
        /// length-delimited).
        /// </summary>
        private static readonly uint[] _consumeFieldTags = new uint[] { 16, 10 };
        
        public const int ItemIdFieldNumber = 1;
        private bool hasItemId;
        private string itemId_ = "";
        public bool HasItemId {
          get { return hasItemId; }
        }
        public string ItemId {
          get { return itemId_; }
        }
        
        public const int ItemCountFieldNumber = 2;
        private bool hasItemCount;
        private int itemCount_;
        public bool HasItemCount {
          get { return hasItemCount; }
        }
        public int ItemCount {
          get { return itemCount_; }
        }
        public static Consume DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override Consume DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override Consume ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Needs both the item id and the count; a count of 0 or below still passes as long as it
        /// was set.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasItemId) return false;
            if (!hasItemCount) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Writes field 1 first, which is field_names[1], because the name array is sorted with
        /// item_count first.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _consumeFieldNames;
          if (hasItemId) {
            output.WriteString(1, field_names[1], ItemId);
          }
          if (hasItemCount) {
            // The count is written as a signed int32 varint, ten bytes when negative.
            output.WriteInt32(2, field_names[0], ItemCount);
          }
        }
        
        /// <summary>
        /// Minus one until the first size computation on this instance.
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
        /// For example, ItemId "gem" and ItemCount 3 give 1+1+3 = 5 plus 1+1 = 2, so 7 bytes are
        /// cached.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasItemId) {
            size += pb::CodedOutputStream.ComputeStringSize(1, ItemId);
          }
          if (hasItemCount) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, ItemCount);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// XOR of the type hash with the present fields' hashes.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasItemId) hash ^= itemId_.GetHashCode();
          if (hasItemCount) hash ^= itemCount_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Presence flags must match, then present values must be equal.
        /// </summary>
        public override bool Equals(object obj) {
          Consume other = obj as Consume;
          if (other == null) return false;
          if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
          if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
          return true;
        }
        
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("item_id", hasItemId, itemId_, writer);
          PrintField("item_count", hasItemCount, itemCount_, writer);
        }
        
        #region MergeFrom(Stream) and related
        public static Consume ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Consume ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Consume ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static Consume ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        private Consume MakeReadOnly() {
          return this;
        }
        
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(Consume prototype) {
          return new Builder(prototype);
        }
        
        /// <summary>
        /// Builder for Consume; same copy-on-first-change rule as the other builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::GeneratedBuilderLite<Consume, Builder> {
          private bool resultIsReadOnly;
          private Consume result;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Consume cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
          /// <summary>
          /// Swaps a shared result for a private copy before any write; the flag is cleared first
          /// so the nested MergeFrom does not copy again.
          /// </summary>
          private Consume PrepareBuilder() {
            if (resultIsReadOnly) {
              Consume original = result;
              result = new Consume();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          protected override Consume MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Points back at the shared default, leaving any built message untouched.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// Shares a read-only result with the clone, otherwise copies it through MergeFrom.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Consume DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance; }
          }
          
          /// <summary>
          /// Marks the result shared and returns it without checking that both fields are set.
          /// </summary>
          public override Consume BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is Consume) {
              return MergeFrom((Consume) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Leaves fields other lacks unchanged; the default instance is skipped by reference.
          /// </summary>
          public override Builder MergeFrom(Consume other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasItemId) {
              ItemId = other.ItemId;
            }
            if (other.HasItemCount) {
              ItemCount = other.ItemCount;
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Parse loop with known tags 10 (item_id) and 16 (item_count); other tags go to
          /// ParseUnknownField.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // Maps a field name supplied by the reader to its tag via the sorted table.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_consumeFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _consumeFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  result.hasItemId = input.ReadString(ref result.itemId_);
                  break;
                }
                case 16: {
                  // Tag 16 is field 2 with wire type 0 (2<<3|0), the varint item count.
                  result.hasItemCount = input.ReadInt32(ref result.itemCount_);
                  break;
                }
              }
            }
            
            
            return this;
          }
          
          
          public bool HasItemId {
            get { return result.hasItemId; }
          }
          public string ItemId {
            get { return result.ItemId; }
            set { SetItemId(value); }
          }
          /// <summary>
          /// Rejects null, copies a shared result, then marks item_id present.
          /// </summary>
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          public Builder ClearItemId() {
            PrepareBuilder();
            result.hasItemId = false;
            result.itemId_ = "";
            return this;
          }
          
          public bool HasItemCount {
            get { return result.hasItemCount; }
          }
          public int ItemCount {
            get { return result.ItemCount; }
            set { SetItemCount(value); }
          }
          /// <summary>
          /// Any int is accepted, so range checks on the count, if wanted, belong to the caller.
          /// </summary>
          public Builder SetItemCount(int value) {
            PrepareBuilder();
            result.hasItemCount = true;
            result.itemCount_ = value;
            return this;
          }
          /// <summary>
          /// Clears presence and restores 0.
          /// </summary>
          public Builder ClearItemCount() {
            PrepareBuilder();
            result.hasItemCount = false;
            result.itemCount_ = 0;
            return this;
          }
        }
        #endregion
        /// <summary>
        /// Runs the descriptor holder's static initialization before Consume is first used.
        /// </summary>
        static Consume() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
        }
      }
      
    }
    #endregion
    
    /// <summary>
    /// Field 1, optional; IsInitialized does not require a session.
    /// </summary>
    public const int SessionFieldNumber = 1;
    private bool hasSession;
    /// <summary>
    /// Defaults to "" while unset; HasSession tells an explicit empty session apart from a missing
    /// one.
    /// </summary>
    private string session_ = "";
    public bool HasSession {
      get { return hasSession; }
    }
    public string Session {
      get { return session_; }
    }
    
    /// <summary>
    /// Field 2, required by IsInitialized, stored as an unsigned 32-bit value.
    /// </summary>
    public const int CodeFieldNumber = 2;
    private bool hasCode;
    private uint code_;
    public bool HasCode {
      get { return hasCode; }
    }
    /// <summary>
    /// uint is not part of the Common Language Specification, so the property is marked
    /// non-compliant to allow it on a public member.
    /// </summary>
    [global::System.CLSCompliant(false)]
    public uint Code {
      get { return code_; }
    }
    
    public const int PlayerFieldNumber = 3;
    private bool hasPlayer;
    /// <summary>
    /// Null until a player is set or parsed; hasPlayer, not null-ness, is the presence test the
    /// rest of the class uses.
    /// </summary>
    private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer player_;
    public bool HasPlayer {
      get { return hasPlayer; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer Player {
      // Falls back to the shared default when no player is stored, so callers never get null from
      // this getter.
      get { return player_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance; }
    }
    
    public const int FightFieldNumber = 4;
    private bool hasFight;
    private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight fight_;
    public bool HasFight {
      get { return hasFight; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight Fight {
      // Returns the shared empty Fight when none is stored.
      get { return fight_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance; }
    }
    
    public const int ConsumeFieldNumber = 5;
    private bool hasConsume;
    private global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume consume_;
    public bool HasConsume {
      get { return hasConsume; }
    }
    public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume Consume {
      // Returns the shared empty Consume when none is stored.
      get { return consume_ ?? global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance; }
    }
    public static ShooterRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ShooterRequest DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override ShooterRequest ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Requires code and a player whose own required fields are all set; fight and consume are
    /// optional but, when present, must themselves be initialized.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (!hasCode) return false;
        if (!hasPlayer) return false;
        // hasPlayer is already true here, so this checks the stored player's seven required fields
        // rather than the default's.
        if (!Player.IsInitialized) return false;
        // An absent fight is skipped entirely; a present but partial one makes the whole request
        // uninitialized.
        if (HasFight) {
          if (!Fight.IsInitialized) return false;
        }
        if (HasConsume) {
          if (!Consume.IsInitialized) return false;
        }
        return true;
      }
    }
    
    /// <summary>
    /// Writes the set fields in field-number order; nested records are written with their own tag
    /// and length prefix.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _shooterRequestFieldNames;
      if (hasSession) {
        output.WriteString(1, field_names[4], Session);
      }
      if (hasCode) {
        // Code goes out as an unsigned varint; for example, 300 takes two bytes after the one-byte
        // tag.
        output.WriteUInt32(2, field_names[0], Code);
      }
      if (hasPlayer) {
        // WriteMessage writes the tag, the player's SerializedSize as a length and then the
        // player's own fields.
        output.WriteMessage(3, field_names[3], Player);
      }
      if (hasFight) {
        output.WriteMessage(4, field_names[2], Fight);
      }
      if (hasConsume) {
        output.WriteMessage(5, field_names[1], Consume);
      }
    }
    
    /// <summary>
    /// Minus one until the first size computation; the cached value covers nested records as they
    /// were at that time.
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
    /// Example: Session "s1" gives 1+1+2 = 4, Code 300 gives 1+2 = 3, and a player of 20 bytes
    /// gives 1+1+20 = 22, for a cached total of 29.
    /// </summary>
    private int CalcSerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      
      size = 0;
      if (hasSession) {
        size += pb::CodedOutputStream.ComputeStringSize(1, Session);
      }
      if (hasCode) {
        size += pb::CodedOutputStream.ComputeUInt32Size(2, Code);
      }
      if (hasPlayer) {
        // ComputeMessageSize adds the tag, the length prefix and the nested size, which comes from
        // the player's own cache.
        size += pb::CodedOutputStream.ComputeMessageSize(3, Player);
      }
      if (hasFight) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, Fight);
      }
      if (hasConsume) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, Consume);
      }
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// Type hash XORed with each present field's hash; nested records contribute through their own
    /// structural GetHashCode.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasSession) hash ^= session_.GetHashCode();
      if (hasCode) hash ^= code_.GetHashCode();
      // player_ is non-null whenever hasPlayer is true, because every path that sets the flag also
      // stores a message.
      if (hasPlayer) hash ^= player_.GetHashCode();
      if (hasFight) hash ^= fight_.GetHashCode();
      if (hasConsume) hash ^= consume_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Compares presence and value field by field; nested records use their own Equals, so two
    /// requests built separately with equal contents are equal.
    /// </summary>
    public override bool Equals(object obj) {
      ShooterRequest other = obj as ShooterRequest;
      if (other == null) return false;
      if (hasSession != other.hasSession || (hasSession && !session_.Equals(other.session_))) return false;
      if (hasCode != other.hasCode || (hasCode && !code_.Equals(other.code_))) return false;
      if (hasPlayer != other.hasPlayer || (hasPlayer && !player_.Equals(other.player_))) return false;
      if (hasFight != other.hasFight || (hasFight && !fight_.Equals(other.fight_))) return false;
      if (hasConsume != other.hasConsume || (hasConsume && !consume_.Equals(other.consume_))) return false;
      return true;
    }
    
    /// <summary>
    /// Passes each field's name, presence flag and value to the base class's PrintField in
    /// field-number order.
    /// </summary>
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("session", hasSession, session_, writer);
      PrintField("code", hasCode, code_, writer);
      PrintField("player", hasPlayer, player_, writer);
      PrintField("fight", hasFight, fight_, writer);
      PrintField("consume", hasConsume, consume_, writer);
    }
    
    #region MergeFrom(Stream) and related
    /// <summary>
    /// Every overload parses into a new builder and finishes with BuildParsed, so a result lacking
    /// code or player, or with a partial nested record, is rejected.
    /// </summary>
    public static ShooterRequest ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Expects a varint length before the message bytes and reads only that many.
    /// </summary>
    public static ShooterRequest ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ShooterRequest ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ShooterRequest ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns itself; whether the instance may still change is decided by the builder's flag.
    /// </summary>
    private ShooterRequest MakeReadOnly() {
      return this;
    }
    
    /// <summary>
    /// New builder starting from the shared default.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Builder that shares this request until its first change.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ShooterRequest prototype) {
      return new Builder(prototype);
    }
    
    /// <summary>
    /// Builder for the request; beyond the scalar setters it offers Set, Merge and Clear for each
    /// nested record.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<ShooterRequest, Builder> {
      /// <summary>
      /// True while result may be seen outside this builder; every mutator checks it through
      /// PrepareBuilder.
      /// </summary>
      private bool resultIsReadOnly;
      private ShooterRequest result;
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(ShooterRequest cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copies a shared result before the first write; nested records are carried over by
      /// reference, which is sound because they are only ever changed through their own builders.
      /// </summary>
      private ShooterRequest PrepareBuilder() {
        if (resultIsReadOnly) {
          ShooterRequest original = result;
          result = new ShooterRequest();
          // Cleared before MergeFrom because MergeFrom calls PrepareBuilder again, which would
          // otherwise copy again and recurse.
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      /// <summary>
      /// Reports whether building now would pass the required-field checks, including those of
      /// nested records.
      /// </summary>
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override ShooterRequest MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Drops all fields by pointing back at the shared default; nothing is copied.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// Shares a read-only result with the clone, otherwise copies it so the two builders stay
      /// independent.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override ShooterRequest DefaultInstanceForType {
        get { return global::com.veltevia.gameserver.shooter.ShooterRequest.DefaultInstance; }
      }
      
      /// <summary>
      /// Marks the result shared and returns it without checking required fields; Build in the base
      /// class adds that check.
      /// </summary>
      public override ShooterRequest BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// A ShooterRequest takes the typed path below; anything else goes to the base class's
      /// MergeFrom.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ShooterRequest) {
          return MergeFrom((ShooterRequest) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Scalars present in other overwrite the current values, while nested records present in
      /// other are merged field by field into any record already held.
      /// </summary>
      public override Builder MergeFrom(ShooterRequest other) {
        // A reference match against the shared default means there is nothing to copy, so the
        // builder is left as it is.
        if (other == global::com.veltevia.gameserver.shooter.ShooterRequest.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasSession) {
          Session = other.Session;
        }
        if (other.HasCode) {
          Code = other.Code;
        }
        if (other.HasPlayer) {
          // MergePlayer, not SetPlayer, so an existing player keeps fields the incoming one lacks.
          MergePlayer(other.Player);
        }
        if (other.HasFight) {
          MergeFight(other.Fight);
        }
        if (other.HasConsume) {
          MergeConsume(other.Consume);
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the input ends or an end group is met; repeated scalar fields keep the
      /// last value, while repeated nested records are merged.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // Turns a field name from the reader into its wire tag through the sorted name table.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_shooterRequestFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _shooterRequestFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              result.hasSession = input.ReadString(ref result.session_);
              break;
            }
            case 16: {
              // Tag 16 is field 2 as a varint, read as an unsigned 32-bit code.
              result.hasCode = input.ReadUInt32(ref result.code_);
              break;
            }
            case 26: {
              // Tag 26 (field 3, length-delimited): the player is read through a fresh
              // sub-builder.
              global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.CreateBuilder();
              if (result.hasPlayer) {
                // Seeds the sub-builder with the player already held, so a second occurrence of
                // field 3 in the input adds to the first instead of replacing it.
                subBuilder.MergeFrom(Player);
              }
              // ReadMessage reads the length prefix and parses the sub-builder's fields within
              // that length.
              input.ReadMessage(subBuilder, extensionRegistry);
              // BuildPartial skips the player's required-field check here; the request's
              // IsInitialized applies it after parsing.
              Player = subBuilder.BuildPartial();
              break;
            }
            case 34: {
              // Tag 34 (field 4, length-delimited): same read-and-merge steps for the fight
              // record.
              global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.CreateBuilder();
              if (result.hasFight) {
                subBuilder.MergeFrom(Fight);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Fight = subBuilder.BuildPartial();
              break;
            }
            case 42: {
              // Tag 42 (field 5, length-delimited): same read-and-merge steps for the consume
              // record.
              global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.CreateBuilder();
              if (result.hasConsume) {
                subBuilder.MergeFrom(Consume);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Consume = subBuilder.BuildPartial();
              break;
            }
          }
        }
        
        
        return this;
      }
      
      
      public bool HasSession {
        get { return result.hasSession; }
      }
      public string Session {
        get { return result.Session; }
        set { SetSession(value); }
      }
      /// <summary>
      /// Rejects null, copies a shared result and marks the session present.
      /// </summary>
      public Builder SetSession(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasSession = true;
        result.session_ = value;
        return this;
      }
      /// <summary>
      /// Clears presence and restores "", so HasSession is false and the field is left out of the
      /// output.
      /// </summary>
      public Builder ClearSession() {
        PrepareBuilder();
        result.hasSession = false;
        result.session_ = "";
        return this;
      }
      
      public bool HasCode {
        get { return result.hasCode; }
      }
      [global::System.CLSCompliant(false)]
      public uint Code {
        get { return result.Code; }
        set { SetCode(value); }
      }
      /// <summary>
      /// Takes any uint; the value 0 still counts as present, which satisfies IsInitialized.
      /// </summary>
      [global::System.CLSCompliant(false)]
      public Builder SetCode(uint value) {
        PrepareBuilder();
        result.hasCode = true;
        result.code_ = value;
        return this;
      }
      /// <summary>
      /// Clears the code, so IsInitialized fails until a new one is set.
      /// </summary>
      public Builder ClearCode() {
        PrepareBuilder();
        result.hasCode = false;
        result.code_ = 0;
        return this;
      }
      
      public bool HasPlayer {
        get { return result.hasPlayer; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer Player {
        get { return result.Player; }
        set { SetPlayer(value); }
      }
      /// <summary>
      /// Replaces the whole player with the given message, discarding any earlier player fields.
      /// </summary>
      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPlayer = true;
        result.player_ = value;
        return this;
      }
      /// <summary>
      /// Calls Build on the given builder, which checks the player's required fields, unlike the
      /// BuildPartial used during parsing.
      /// </summary>
      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasPlayer = true;
        result.player_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Combines the given player with the one already held; a missing or default player is simply
      /// replaced by value.
      /// </summary>
      public Builder MergePlayer(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        // The default-reference test avoids building a copy when there is nothing to merge into.
        if (result.hasPlayer &&
            result.player_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.DefaultInstance) {
            // Builds a merged copy: the held player's fields stay unless value has them, for
            // example Name "A" with Level 2 merged with Level 5 gives Name "A" and Level 5.
            result.player_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.ShooterPlayer.CreateBuilder(result.player_).MergeFrom(value).BuildPartial();
        } else {
          // With no usable player held, value itself is stored by reference; no copy is made.
          result.player_ = value;
        }
        result.hasPlayer = true;
        return this;
      }
      /// <summary>
      /// Sets the reference to null, so the Player getter falls back to the shared default and
      /// HasPlayer reads false.
      /// </summary>
      public Builder ClearPlayer() {
        PrepareBuilder();
        result.hasPlayer = false;
        result.player_ = null;
        return this;
      }
      
      public bool HasFight {
        get { return result.hasFight; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight Fight {
        get { return result.Fight; }
        set { SetFight(value); }
      }
      /// <summary>
      /// Replaces any held fight with the given message.
      /// </summary>
      public Builder SetFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasFight = true;
        result.fight_ = value;
        return this;
      }
      /// <summary>
      /// Builds the given builder with Build, which checks that both fight fields are set.
      /// </summary>
      public Builder SetFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasFight = true;
        result.fight_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges into a held, non-default fight, or stores value directly when there is none.
      /// </summary>
      public Builder MergeFight(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasFight &&
            result.fight_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.DefaultInstance) {
            result.fight_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Fight.CreateBuilder(result.fight_).MergeFrom(value).BuildPartial();
        } else {
          result.fight_ = value;
        }
        result.hasFight = true;
        return this;
      }
      /// <summary>
      /// Removes the fight; the getter then returns the shared empty Fight.
      /// </summary>
      public Builder ClearFight() {
        PrepareBuilder();
        result.hasFight = false;
        result.fight_ = null;
        return this;
      }
      
      public bool HasConsume {
        get { return result.hasConsume; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume Consume {
        get { return result.Consume; }
        set { SetConsume(value); }
      }
      /// <summary>
      /// Replaces any held consume record with the given message.
      /// </summary>
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = value;
        return this;
      }
      /// <summary>
      /// Builds the given builder with Build, checking that item id and count are set.
      /// </summary>
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges into a held, non-default consume record, or stores value directly.
      /// </summary>
      public Builder MergeConsume(global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasConsume &&
            result.consume_ != global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.DefaultInstance) {
            result.consume_ = global::com.veltevia.gameserver.shooter.ShooterRequest.Types.Consume.CreateBuilder(result.consume_).MergeFrom(value).BuildPartial();
        } else {
          result.consume_ = value;
        }
        result.hasConsume = true;
        return this;
      }
      /// <summary>
      /// Removes the consume record; the getter then returns the shared empty Consume.
      /// </summary>
      public Builder ClearConsume() {
        PrepareBuilder();
        result.hasConsume = false;
        result.consume_ = null;
        return this;
      }
    }
    #endregion
    
    /// <summary>
    /// Reads the descriptor on Proto.ShooterRequest so that class's static initialization runs
    /// before this message type is used; the comparison result is not used.
    /// </summary>
    static ShooterRequest() {
      object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterRequest.Descriptor, null);
    }
  }
  #endregion
  
}
