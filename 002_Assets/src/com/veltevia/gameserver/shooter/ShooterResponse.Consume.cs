/*
 * Defines protocol-buffer message types nested in ShooterResponse: a builder that collects a
 * repeated list of ShooterUser enemies, a Consume message with an item id, an item count and a
 * done flag, and a Reward message with an item id, title, icon and count. Each message is created
 * through its nested Builder. The Builder shares a read-only instance until the first change and
 * then works on a private copy. Parsing goes through the builder's stream MergeFrom, which maps
 * each wire tag to a field. Serialization goes through WriteTo, which emits only fields whose
 * presence flag is set and relies on a cached size.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;

namespace com.veltevia.gameserver.shooter {
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    public static partial class Types {
      public sealed partial class ShooterEnemies : pb::GeneratedMessageLite<ShooterEnemies, ShooterEnemies.Builder> {
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterEnemies, Builder> {
          /// <summary>
          /// A builder made from an existing message points straight at it and flags it read-only,
          /// so nothing is copied until PrepareBuilder runs on the first change.
          /// </summary>
          internal Builder(ShooterEnemies cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          /// <summary>
          /// Every mutator calls this copy-on-write step first. While result is still a shared
          /// read-only instance, it is replaced by a fresh message and the old content is merged
          /// in; after that the same private instance is returned. The flag is cleared before
          /// MergeFrom, so MergeFrom's own PrepareBuilder call finds the copy ready and does not
          /// recurse.
          /// </summary>
          private ShooterEnemies PrepareBuilder() {
            if (resultIsReadOnly) {
              ShooterEnemies original = result;
              result = new ShooterEnemies();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// Reads result directly without preparing it, so checking initialization never forces a
          /// copy.
          /// </summary>
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          /// <summary>
          /// The base builder reaches the message through this property, so any access from there
          /// makes the builder's copy private first.
          /// </summary>
          protected override ShooterEnemies MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Points back at the shared default instance instead of clearing in place, so a message
          /// already handed out by BuildPartial is left untouched.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          /// <summary>
          /// A read-only result can be shared by both builders, because either one copies before
          /// writing. A private result must be copied now through MergeFrom, or the two builders
          /// would change the same object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override ShooterEnemies DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance; }
          }
          
          /// <summary>
          /// Marks the current instance read-only and returns it, so the next change through this
          /// builder copies it again instead of altering the message just returned. A second call
          /// with no changes in between returns the very same instance.
          /// </summary>
          public override ShooterEnemies BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          /// <summary>
          /// Messages of any other type are handed to the base class merge.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShooterEnemies) {
              return MergeFrom((ShooterEnemies) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Comparing by reference with the default instance skips the empty case without making a
          /// copy. Enemies from other are appended after the existing ones, so merging a message
          /// with two enemies into a builder holding three leaves five.
          /// </summary>
          public override Builder MergeFrom(ShooterEnemies other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance) return this;
            PrepareBuilder();
            if (other.enemies_.Count != 0) {
              result.enemies_.Add(other.enemies_);
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          /// <summary>
          /// Reads tag after tag until ReadTag reports no more input, then returns the builder.
          /// When the stream reports a field name with tag 0, the name is found by binary search in
          /// the sorted name table and replaced by the matching tag. Names not in the table go to
          /// ParseUnknownField and the loop moves on.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shooterEnemiesFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shooterEnemiesFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // A tag still 0 at this point is invalid and throws. An end-group tag ends this
              // message inside an enclosing group. Any other tag not listed here is handed to
              // ParseUnknownField.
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
                // Tag 10 is field 1 with wire type 2 (1 << 3 | 2), a length-delimited entry. Each
                // such entry is parsed with ShooterUser.DefaultInstance as the prototype and
                // appended to enemies_.
                case 10: {
                  input.ReadMessageArray(tag, field_name, result.enemies_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            return this;
          }
          
          
          /// <summary>
          /// Prepares the builder first, so the list returned belongs to the builder's private copy
          /// and edits to it go into the message being built.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> EnemiesList {
            get { return PrepareBuilder().enemies_; }
          }
          /// <summary>
          /// Count and indexed reads use result directly and never force a copy.
          /// </summary>
          public int EnemiesCount {
            get { return result.EnemiesCount; }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser GetEnemies(int index) {
            return result.GetEnemies(index);
          }
          /// <summary>
          /// A null value throws before any copy is made; otherwise the entry at index is replaced.
          /// </summary>
          public Builder SetEnemies(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.enemies_[index] = value;
            return this;
          }
          /// <summary>
          /// The nested builder is built at the moment of this call, so later changes to
          /// builderForValue do not reach this list.
          /// </summary>
          public Builder SetEnemies(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.enemies_[index] = builderForValue.Build();
            return this;
          }
          public Builder AddEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.enemies_.Add(value);
            return this;
          }
          public Builder AddEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.enemies_.Add(builderForValue.Build());
            return this;
          }
          /// <summary>
          /// Appends every item of values after the current ones. Unlike the single-item adders,
          /// this method does no null check of its own.
          /// </summary>
          public Builder AddRangeEnemies(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser> values) {
            PrepareBuilder();
            result.enemies_.Add(values);
            return this;
          }
          /// <summary>
          /// Prepares the private copy, then empties its list.
          /// </summary>
          public Builder ClearEnemies() {
            PrepareBuilder();
            result.enemies_.Clear();
            return this;
          }
        }
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class Consume : pb::GeneratedMessageLite<Consume, Consume.Builder> {
        private Consume() { }
        /// <summary>
        /// The shared default instance has no field set, and every new builder starts from it.
        /// </summary>
        private static readonly Consume defaultInstance = new Consume().MakeReadOnly();
        /// <summary>
        /// The names are kept in ordinal sorted order for the binary search in MergeFrom, and the
        /// tag table runs parallel to them. "done" pairs with 24 (field 3, varint, 3 &lt;&lt; 3 |
        /// 0), "item_count" with 16 (field 2, varint) and "item_id" with 10 (field 1,
        /// length-delimited). A new field needs its name inserted in sorted position and its tag at
        /// the same index.
        /// </summary>
        private static readonly string[] _consumeFieldNames = new string[] { "done", "item_count", "item_id" };
        private static readonly uint[] _consumeFieldTags = new uint[] { 24, 16, 10 };
        /// <summary>
        /// Reading the descriptor of Proto.ShooterResponse forces that class's static
        /// initialization before Consume is first used. The result of the comparison itself is
        /// discarded.
        /// </summary>
        static Consume() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        /// <summary>
        /// The FieldNumber constants match the numbers passed to the writers in WriteTo and encoded
        /// in the tag table.
        /// </summary>
        public const int ItemIdFieldNumber = 1;
        /// <summary>
        /// Each field keeps a presence flag beside its value. The flag, not the value, decides
        /// whether the field is written, hashed, compared or merged, so a count explicitly set to 0
        /// differs from an unset count.
        /// </summary>
        private bool hasItemId;
        private string itemId_ = "";
        
        public const int ItemCountFieldNumber = 2;
        private bool hasItemCount;
        private int itemCount_;
        
        public const int DoneFieldNumber = 3;
        private bool hasDone;
        private bool done_;
        
        public static Consume DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override Consume DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override Consume ThisMessage {
          get { return this; }
        }
        
        public bool HasItemId {
          get { return hasItemId; }
        }
        public string ItemId {
          get { return itemId_; }
        }
        
        public bool HasItemCount {
          get { return hasItemCount; }
        }
        public int ItemCount {
          get { return itemCount_; }
        }
        
        public bool HasDone {
          get { return hasDone; }
        }
        public bool Done {
          get { return done_; }
        }
        
        /// <summary>
        /// All three fields are required. The message counts as initialized only when item id, item
        /// count and done flag have each been set, whatever their values.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasItemId) return false;
            if (!hasItemCount) return false;
            if (!hasDone) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Computes and caches the size before writing, then writes each present field in
        /// field-number order. The name passed with each field comes from the sorted table, so
        /// index 2 is "item_id", 1 is "item_count" and 0 is "done".
        /// </summary>
        public override void
        WriteTo(pb::ICodedOutputStream output) {
          CalcSerializedSize();
          string[] field_names = _consumeFieldNames;
          if (hasItemId) {
            output.WriteString(1, field_names[2], ItemId);
          }
          if (hasItemCount) {
            output.WriteInt32(2, field_names[1], ItemCount);
          }
          if (hasDone) {
            output.WriteBool(3, field_names[0], Done);
          }
        }
        
        /// <summary>
        /// -1 means the size has not been computed yet; a real size is never negative, so it cannot
        /// be mistaken for a cached value.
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
        /// Sums the encoded size of each present field and stores the total, so later calls return
        /// the stored value. A message with only item count 5 set costs one tag byte plus one
        /// varint byte, which is 2 bytes.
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
          if (hasDone) {
            size += pb::CodedOutputStream.ComputeBoolSize(3, Done);
          }
          memoizedSerializedSize = size;
          return size;
        }
        
        /// <summary>
        /// Starts from the type's hash and XORs in each present field, so messages with the same
        /// set fields and values hash alike, as Equals requires.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasItemId) hash ^= itemId_.GetHashCode();
          if (hasItemCount) hash ^= itemCount_.GetHashCode();
          if (hasDone) hash ^= done_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Null or an object of another type gives false. Two messages are equal when each field is
        /// present in both or in neither and, where present, has equal values.
        /// </summary>
        public override bool Equals(object obj) {
          Consume other = obj as Consume;
          if (other == null) return false;
          if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
          if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
          if (hasDone != other.hasDone || (hasDone && !done_.Equals(other.done_))) return false;
          return true;
        }
        
        /// <summary>
        /// Passes each field under its proto name along with its presence flag, and leaves it to
        /// PrintField what to show for unset fields.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("item_id", hasItemId, itemId_, writer);
          PrintField("item_count", hasItemCount, itemCount_, writer);
          PrintField("done", hasDone, done_, writer);
        }
        
        /// <summary>
        /// Every ParseFrom variant starts from a new builder, merges the input into it and finishes
        /// with BuildParsed, casting the merge result back to Builder.
        /// </summary>
        public static Consume ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ByteString data,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Consume ParseFrom(byte[] data,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Consume ParseFrom(global::System.IO.Stream input,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// The delimited forms read a length prefix first and parse only that many bytes, so
        /// several messages can follow one another in one stream.
        /// </summary>
        public static Consume ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static Consume ParseDelimitedFrom(global::System.IO.Stream input,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Consume ParseFrom(pb::ICodedInputStream input,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Consume has no list fields, so nothing needs freezing and the instance is returned as
        /// is. It stays unchanged because the builder never writes to a read-only result.
        /// </summary>
        private Consume MakeReadOnly() {
          return this;
        }
        
        /// <summary>
        /// CreateBuilder() starts from the empty default. ToBuilder and CreateBuilder(prototype)
        /// start from an existing message and share it until the first change.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(Consume prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<Consume, Builder> {
          /// <summary>
          /// True while result is shared and must not be written to: the default instance, a
          /// prototype, or a message already returned by BuildPartial.
          /// </summary>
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
          /// The fresh copy receives every present field of the shared message through
          /// MergeFrom(Consume). resultIsReadOnly is cleared first, so that call does not try to
          /// copy again.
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
          /// Goes back to the shared default rather than resetting fields, so a message already
          /// built from this builder stays as it was.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          /// <summary>
          /// A shared read-only result can go to the clone as it is; a private one is merged into a
          /// new builder so the two never write to one object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Consume DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance; }
          }
          
          /// <summary>
          /// After this call the builder treats the returned message as shared, and any further
          /// change copies it first.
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
          /// Passing the default instance returns at once without a copy. Otherwise only the fields
          /// that other has set are copied, overwriting any values already in the builder; fields
          /// other lacks are left alone. Merging {item_count 3} into {item_id "a", item_count 1}
          /// gives {item_id "a", item_count 3}.
          /// </summary>
          public override Builder MergeFrom(Consume other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasItemId) {
              ItemId = other.ItemId;
            }
            if (other.HasItemCount) {
              ItemCount = other.ItemCount;
            }
            if (other.HasDone) {
              Done = other.Done;
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          /// <summary>
          /// Uses the same tag loop as the enemies builder. Tag 10 reads the item id string, 16
          /// reads the count as a varint int32, and 24 reads the done flag as a varint bool. Each
          /// read sets the field's presence flag from the reader's return value, and a field seen
          /// twice keeps the last value read.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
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
                  result.hasItemCount = input.ReadInt32(ref result.itemCount_);
                  break;
                }
                case 24: {
                  result.hasDone = input.ReadBool(ref result.done_);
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
          /// A null id throws before the builder is copied, so a failed call leaves the builder
          /// unchanged.
          /// </summary>
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          /// <summary>
          /// Drops the presence flag and restores the empty-string default, so the built message
          /// fails IsInitialized until a new id is set.
          /// </summary>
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
          /// Any int is accepted, negative values and 0 included; setting 0 still marks the count
          /// as present.
          /// </summary>
          public Builder SetItemCount(int value) {
            PrepareBuilder();
            result.hasItemCount = true;
            result.itemCount_ = value;
            return this;
          }
          public Builder ClearItemCount() {
            PrepareBuilder();
            result.hasItemCount = false;
            result.itemCount_ = 0;
            return this;
          }
          
          public bool HasDone {
            get { return result.hasDone; }
          }
          public bool Done {
            get { return result.Done; }
            set { SetDone(value); }
          }
          /// <summary>
          /// Setting false still marks the flag as present, which IsInitialized requires.
          /// </summary>
          public Builder SetDone(bool value) {
            PrepareBuilder();
            result.hasDone = true;
            result.done_ = value;
            return this;
          }
          /// <summary>
          /// Drops the presence flag as well as the value, so a cleared flag makes the message
          /// uninitialized again.
          /// </summary>
          public Builder ClearDone() {
            PrepareBuilder();
            result.hasDone = false;
            result.done_ = false;
            return this;
          }
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class Reward : pb::GeneratedMessageLite<Reward, Reward.Builder> {
        private Reward() { }
        private static readonly Reward defaultInstance = new Reward().MakeReadOnly();
        /// <summary>
        /// Uses the same sorted-name scheme as Consume. "item_count" pairs with 32 (field 4,
        /// varint, 4 &lt;&lt; 3), "item_icon" with 26 (field 3, length-delimited, 3 &lt;&lt; 3 |
        /// 2), "item_id" with 10 and "item_title" with 18 (field 2, length-delimited).
        /// </summary>
        private static readonly string[] _rewardFieldNames = new string[] { "item_count", "item_icon", "item_id", "item_title" };
        private static readonly uint[] _rewardFieldTags = new uint[] { 32, 26, 10, 18 };
        /// <summary>
        /// As in Consume, touching the descriptor makes sure Proto.ShooterResponse is initialized
        /// before Reward is used.
        /// </summary>
        static Reward() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        public const int ItemIdFieldNumber = 1;
        /// <summary>
        /// Each field pairs a presence flag with its value. Unset string fields read as "" and an
        /// unset count as 0.
        /// </summary>
        private bool hasItemId;
        private string itemId_ = "";
        
        public const int ItemTitleFieldNumber = 2;
        private bool hasItemTitle;
        private string itemTitle_ = "";
        
        public const int ItemIconFieldNumber = 3;
        private bool hasItemIcon;
        private string itemIcon_ = "";
        
        public const int ItemCountFieldNumber = 4;
        private bool hasItemCount;
        private int itemCount_;
        
        public static Reward DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override Reward DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override Reward ThisMessage {
          get { return this; }
        }
        
        public bool HasItemId {
          get { return hasItemId; }
        }
        public string ItemId {
          get { return itemId_; }
        }
        
        public bool HasItemTitle {
          get { return hasItemTitle; }
        }
        public string ItemTitle {
          get { return itemTitle_; }
        }
        
        public bool HasItemIcon {
          get { return hasItemIcon; }
        }
        public string ItemIcon {
          get { return itemIcon_; }
        }
        
        public bool HasItemCount {
          get { return hasItemCount; }
        }
        public int ItemCount {
          get { return itemCount_; }
        }
        
        /// <summary>
        /// All four fields are required, so a message missing any one of them is not initialized.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasItemId) return false;
            if (!hasItemTitle) return false;
            if (!hasItemIcon) return false;
            if (!hasItemCount) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Writes present fields in field-number order 1 to 4. The name indexes 2, 3, 1, 0 follow
        /// the sorted name table, not the field order.
        /// </summary>
        public override void
        WriteTo(pb::ICodedOutputStream output) {
          CalcSerializedSize();
          string[] field_names = _rewardFieldNames;
          if (hasItemId) {
            output.WriteString(1, field_names[2], ItemId);
          }
          if (hasItemTitle) {
            output.WriteString(2, field_names[3], ItemTitle);
          }
          if (hasItemIcon) {
            output.WriteString(3, field_names[1], ItemIcon);
          }
          if (hasItemCount) {
            output.WriteInt32(4, field_names[0], ItemCount);
          }
        }
        
        /// <summary>
        /// -1 marks the size as not yet computed, as in Consume.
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
        /// With only id "ab" and count 1 set, the id costs 1 tag byte, 1 length byte and 2 data
        /// bytes, 4 in all. The count costs 1 tag byte and 1 value byte, 2 in all. The total of 6
        /// is cached for later calls.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasItemId) {
            size += pb::CodedOutputStream.ComputeStringSize(1, ItemId);
          }
          if (hasItemTitle) {
            size += pb::CodedOutputStream.ComputeStringSize(2, ItemTitle);
          }
          if (hasItemIcon) {
            size += pb::CodedOutputStream.ComputeStringSize(3, ItemIcon);
          }
          if (hasItemCount) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, ItemCount);
          }
          memoizedSerializedSize = size;
          return size;
        }
        
        /// <summary>
        /// Present fields are XORed onto the type hash, matching the presence rules in Equals.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasItemId) hash ^= itemId_.GetHashCode();
          if (hasItemTitle) hash ^= itemTitle_.GetHashCode();
          if (hasItemIcon) hash ^= itemIcon_.GetHashCode();
          if (hasItemCount) hash ^= itemCount_.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Presence must match field by field, and values are compared only where both sides have
        /// the field set.
        /// </summary>
        public override bool Equals(object obj) {
          Reward other = obj as Reward;
          if (other == null) return false;
          if (hasItemId != other.hasItemId || (hasItemId && !itemId_.Equals(other.itemId_))) return false;
          if (hasItemTitle != other.hasItemTitle || (hasItemTitle && !itemTitle_.Equals(other.itemTitle_))) return false;
          if (hasItemIcon != other.hasItemIcon || (hasItemIcon && !itemIcon_.Equals(other.itemIcon_))) return false;
          if (hasItemCount != other.hasItemCount || (hasItemCount && !itemCount_.Equals(other.itemCount_))) return false;
          return true;
        }
        
        /// <summary>
        /// Prints the four fields under their proto names in field-number order.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("item_id", hasItemId, itemId_, writer);
          PrintField("item_title", hasItemTitle, itemTitle_, writer);
          PrintField("item_icon", hasItemIcon, itemIcon_, writer);
          PrintField("item_count", hasItemCount, itemCount_, writer);
        }
        
        /// <summary>
        /// Each helper merges the input into a fresh builder and finishes with BuildParsed, as the
        /// Consume helpers do.
        /// </summary>
        public static Reward ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Reward ParseFrom(pb::ByteString data,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Reward ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Reward ParseFrom(byte[] data,
            pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Reward ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
      }
    }
  }
}
