/*
 * Declares protocol buffer lite message types for rewards in a shooter response. Reward carries an
 * item id, title, icon and count; Rewards is an ordered list of Reward; RewardInfo adds an icon,
 * title, contents and a rank range around a nested Rewards. Reward and Rewards are edited through
 * nested Builders that share a prototype until the first edit and then copy it before changing
 * anything. Static ParseFrom methods push input through a fresh builder's tag-reading MergeFrom,
 * and WriteTo emits the fields with sizes cached in memoizedSerializedSize. Initialization checks
 * and size sums descend from RewardInfo through Rewards to each Reward.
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
    #region Nested types
    public static partial class Types {
      #region Messages
      public sealed partial class Reward : pb::GeneratedMessageLite<Reward, Reward.Builder> {
        /// <summary>
        /// A new builder merges every field read from the stream, resolving extensions through
        /// extensionRegistry, and BuildParsed turns the builder's state into the returned message.
        /// </summary>
        public static Reward ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Reward, Reward.Builder>) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Reads a varint byte count first and then parses only that many bytes, as in the protocol
        /// buffer delimited format, so several messages can follow each other on one stream.
        /// </summary>
        public static Reward ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((pb::GeneratedBuilderLite<Reward, Reward.Builder>) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static Reward ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Reward, Reward.Builder>) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Follows the same path as the stream overloads but reads from an already wrapped coded
        /// input; the one-argument MergeFrom uses an empty extension registry.
        /// </summary>
        public static Reward ParseFrom(pb::ICodedInputStream input) {
          return ((pb::GeneratedBuilderLite<Reward, Reward.Builder>) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Reward ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Reward, Reward.Builder>) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Reward holds only string and int fields, so there is no list to freeze and the same
        /// object is returned unchanged.
        /// </summary>
        private Reward MakeReadOnly() {
          return this;
        }
        /// <summary>
        /// CreateBuilder starts from the empty default. ToBuilder and CreateBuilder(prototype)
        /// start from an existing message, which the builder shares until its first edit.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(Reward prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<Reward, Builder> {
          /// <summary>
          /// True while result points at a message this builder does not own: the default instance,
          /// a prototype, or a message already handed out by BuildPartial. Every edit must go
          /// through PrepareBuilder first.
          /// </summary>
          private bool resultIsReadOnly;
          private Reward result;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Reward cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          /// <summary>
          /// Copy-on-write step: a shared result is replaced with a fresh Reward, and the old
          /// values are merged in. The flag is cleared before MergeFrom because MergeFrom calls
          /// PrepareBuilder itself, and with the flag still true that call would copy again without
          /// end. When the original is the default instance, MergeFrom returns at once and leaves a
          /// fresh empty message.
          /// </summary>
          private Reward PrepareBuilder() {
            if (resultIsReadOnly) {
              Reward original = result;
              result = new Reward();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          /// <summary>
          /// Reads result without copying, so asking this question never forces a copy of a shared
          /// message.
          /// </summary>
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          /// <summary>
          /// The base builder reaches the message through this property, so any access from there
          /// also triggers the copy.
          /// </summary>
          protected override Reward MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Drops all edits by pointing back at the shared default. The message that was being
          /// built is left as it was.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A shared result can be shared again by the clone. An owned result is copied into a new
          /// builder, so the two builders never edit the same object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Reward DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance; }
          }
          
          /// <summary>
          /// Hands out result and marks it shared again. A later setter on this builder therefore
          /// copies first, and the returned message does not change afterwards. Two calls with no
          /// edit between them return the same object.
          /// </summary>
          public override Reward BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          /// <summary>
          /// Another Reward is merged field by field; any other message type goes to the base class
          /// handling.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is Reward) {
              return MergeFrom((Reward) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Only fields set on other overwrite this builder's values, and unset ones are left
          /// alone. For example, merging a Reward that has only ItemCount 5 into one with an ItemId
          /// and ItemCount 2 keeps the id and sets the count to 5. Merging the default instance
          /// returns before any copy is made.
          /// </summary>
          public override Builder MergeFrom(Reward other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasItemId) {
              ItemId = other.ItemId;
            }
            if (other.HasItemTitle) {
              ItemTitle = other.ItemTitle;
            }
            if (other.HasItemIcon) {
              ItemIcon = other.ItemIcon;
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
          /// Reads until ReadTag reports no more fields. Each tag is (field number &lt;&lt; 3) |
          /// wire type, so 10, 18 and 26 are fields 1 to 3 as length-delimited, and 32 is field 4
          /// as a varint. Unknown tags are skipped through ParseUnknownField instead of failing,
          /// and a repeated field number overwrites the earlier value.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A tag of 0 with a name means the input named the field instead of numbering it.
              // The name is looked up in _rewardFieldNames, which must stay in ordinal order for
              // BinarySearch, and is mapped to its tag through the parallel _rewardFieldTags. An
              // unknown name is skipped.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                // A real tag of 0 is not valid on the wire, so it raises an error.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag ends this message when it was read as a group inside an outer
                  // message, and the fields read so far are kept.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                case 10: {
                  // ReadString fills the field through the ref, and its boolean result becomes the
                  // has flag.
                  result.hasItemId = input.ReadString(ref result.itemId_);
                  break;
                }
                case 18: {
                  result.hasItemTitle = input.ReadString(ref result.itemTitle_);
                  break;
                }
                case 26: {
                  result.hasItemIcon = input.ReadString(ref result.itemIcon_);
                  break;
                }
                case 32: {
                  // Field 4 arrives as a varint (wire type 0, tag 32) and is read as a signed
                  // 32-bit value.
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
          /// Null is rejected before PrepareBuilder, so a failed call leaves the builder unchanged.
          /// Any accepted value, even an empty string, marks the field as present.
          /// </summary>
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          /// <summary>
          /// Resets the has flag and restores the empty-string default, so ItemId reads the same as
          /// on a fresh message.
          /// </summary>
          public Builder ClearItemId() {
            PrepareBuilder();
            result.hasItemId = false;
            result.itemId_ = "";
            return this;
          }
          
          public bool HasItemTitle {
            get { return result.hasItemTitle; }
          }
          public string ItemTitle {
            get { return result.ItemTitle; }
            set { SetItemTitle(value); }
          }
          /// <summary>
          /// Follows the same order as SetItemId: null check, then copy-on-write, then flag and
          /// value.
          /// </summary>
          public Builder SetItemTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemTitle = true;
            result.itemTitle_ = value;
            return this;
          }
          public Builder ClearItemTitle() {
            PrepareBuilder();
            result.hasItemTitle = false;
            result.itemTitle_ = "";
            return this;
          }
          
          public bool HasItemIcon {
            get { return result.hasItemIcon; }
          }
          public string ItemIcon {
            get { return result.ItemIcon; }
            set { SetItemIcon(value); }
          }
          /// <summary>
          /// Same order again; once set, the icon counts as present for HasItemIcon and for
          /// MergeFrom.
          /// </summary>
          public Builder SetItemIcon(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemIcon = true;
            result.itemIcon_ = value;
            return this;
          }
          public Builder ClearItemIcon() {
            PrepareBuilder();
            result.hasItemIcon = false;
            result.itemIcon_ = "";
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
          /// No null check is needed for an int. A count of 0 set here is still present, unlike
          /// after ClearItemCount, where the value is also 0 but the has flag is false.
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
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class Rewards : pb::GeneratedMessageLite<Rewards, Rewards.Builder> {
        /// <summary>
        /// Each element is written with tag 10 (field 1, length-delimited), matching
        /// _rewardsFieldTags.
        /// </summary>
        public const int RewardFieldNumber = 1;
        /// <summary>
        /// Shared empty instance with a frozen list. New builders start from it, and
        /// RewardInfo.Rewards returns it when no Rewards is held.
        /// </summary>
        private static readonly Rewards defaultInstance = new Rewards().MakeReadOnly();
        private static readonly string[] _rewardsFieldNames = new string[] { "reward" };
        private static readonly uint[] _rewardsFieldTags = new uint[] { 10 };
        
        /// <summary>
        /// Mutable only while a builder owns this message; MakeReadOnly freezes it when the message
        /// is built.
        /// </summary>
        private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> reward_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward>();
        /// <summary>
        /// -1 means the size has not been computed yet. An empty list computes to 0, which is then
        /// cached like any other size.
        /// </summary>
        private int memoizedSerializedSize = -1;
        private Rewards() { }
        
        public static Rewards DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override Rewards DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override Rewards ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Exposes the list itself, not a copy; after MakeReadOnly that list is frozen.
        /// </summary>
        public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> RewardList {
          get { return reward_; }
        }
        public int RewardCount {
          get { return reward_.Count; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward GetReward(int index) {
          return reward_[index];
        }
        
        /// <summary>
        /// The list is initialized only when every element is, so an empty list counts as
        /// initialized.
        /// </summary>
        public override bool IsInitialized {
          get {
            foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward element in RewardList) {
              if (!element.IsInitialized) return false;
            }
            return true;
          }
        }

        /// <summary>
        /// Writes nothing for an empty list. Otherwise each element is written as its own
        /// length-delimited field 1 entry, in list order.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _rewardsFieldNames;
          if (reward_.Count > 0) {
            output.WriteMessageArray(1, field_names[0], reward_);
          }
        }
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Each element costs its tag byte, its length varint and its own size. An element of 12
        /// bytes costs 1 + 1 + 12 = 14, so two such elements give 28.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward element in RewardList) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, element);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// XOR makes the hash independent of element order. Equals compares position by position,
        /// so it still tells reordered lists apart.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          foreach(Reward i in reward_)
            hash ^= i.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Equal only to another Rewards with the same count and with pairwise equal elements in
        /// the same order.
        /// </summary>
        public override bool Equals(object obj) {
          Rewards other = obj as Rewards;
          if (other == null) return false;
          if (reward_.Count != other.reward_.Count) return false;
          for (int ix=0; ix < reward_.Count; ix++) {
            if (!reward_[ix].Equals(other.reward_[ix])) return false;
          }
          return true;
        }
        
        /// <summary>
        /// The text form lists the elements under the field name reward.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("reward", reward_, writer);
        }
        /// <summary>
        /// Every static parse overload runs the same path: a fresh builder merges the input and
        /// BuildParsed yields the message. ByteString and byte array inputs are read to their end
        /// as one whole message.
        /// </summary>
        public static Rewards ParseFrom(pb::ByteString data) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Rewards ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Rewards ParseFrom(byte[] data) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static Rewards ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static Rewards ParseFrom(global::System.IO.Stream input) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Rewards ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// The delimited forms read a varint length first and then only that many bytes.
        /// </summary>
        public static Rewards ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
        }
        public static Rewards ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
        }
        public static Rewards ParseFrom(pb::ICodedInputStream input) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static Rewards ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((pb::GeneratedBuilderLite<Rewards, Rewards.Builder>) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Freezes the list so the built message cannot be changed through RewardList; Reward
        /// elements have nothing of their own to freeze.
        /// </summary>
        private Rewards MakeReadOnly() {
          reward_.MakeReadOnly();
          return this;
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(Rewards prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<Rewards, Builder> {
          /// <summary>
          /// Same ownership flag as in the Reward builder: true means result is shared and must be
          /// copied before any edit.
          /// </summary>
          private bool resultIsReadOnly;
          private Rewards result;
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(Rewards cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          /// <summary>
          /// Copies a shared message before its first edit. MergeFrom appends the original's
          /// elements to the fresh empty list, so the copy starts with the same elements in the
          /// same order.
          /// </summary>
          private Rewards PrepareBuilder() {
            if (resultIsReadOnly) {
              Rewards original = result;
              result = new Rewards();
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }
          
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }
          
          protected override Rewards MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }
          
          /// <summary>
          /// Returns to the empty default, so the next edit starts from an empty list.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }
          
          /// <summary>
          /// A shared result is shared again; an owned one is copied, so the clone's list is
          /// separate from this builder's list.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }
          
          public override Rewards DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
          }
          
          /// <summary>
          /// Freezes the list and hands out the message. A later edit copies it into a new message
          /// with its own list, so the returned Rewards keeps its elements.
          /// </summary>
          public override Rewards BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }
          
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is Rewards) {
              return MergeFrom((Rewards) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }
          
          /// <summary>
          /// Appends the other list's elements after the existing ones instead of replacing them: a
          /// builder holding [a] merged with [b, c] holds [a, b, c]. An empty list adds nothing,
          /// and the default instance returns before any copy.
          /// </summary>
          public override Builder MergeFrom(Rewards other) {
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance) return this;
            PrepareBuilder();
            if (other.reward_.Count != 0) {
              result.reward_.Add(other.reward_);
            }
            return this;
          }
          
          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }
          
          /// <summary>
          /// Each occurrence of tag 10 is passed to ReadMessageArray, which adds reward elements to
          /// result.reward_, each read starting from the Reward default instance. Entries spread
          /// across the input therefore end up in one list, in input order.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // Name lookups use the one-entry _rewardsFieldNames, which maps reward to tag 10.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardsFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardsFieldTags[field_ordinal];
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
                  input.ReadMessageArray(tag, field_name, result.reward_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            return this;
          }
          
          
          /// <summary>
          /// Getting the list forces copy-on-write, so callers may edit the returned list directly
          /// and the changes land in this builder's own message.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> RewardList {
            get { return PrepareBuilder().reward_; }
          }
          /// <summary>
          /// Reads without copying, so counting or indexing a shared message does not trigger a
          /// copy.
          /// </summary>
          public int RewardCount {
            get { return result.RewardCount; }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward GetReward(int index) {
            return result.GetReward(index);
          }
          /// <summary>
          /// Replaces the element at an existing position, so the index must already be in the
          /// list. Null is rejected before any copy.
          /// </summary>
          public Builder SetReward(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.reward_[index] = value;
            return this;
          }
          /// <summary>
          /// Stores the message returned by Build on the given builder, not the builder itself.
          /// </summary>
          public Builder SetReward(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.reward_[index] = builderForValue.Build();
            return this;
          }
          /// <summary>
          /// Appends at the end, after any elements from earlier merges or adds.
          /// </summary>
          public Builder AddReward(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.reward_.Add(value);
            return this;
          }
          public Builder AddReward(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.reward_.Add(builderForValue.Build());
            return this;
          }
          /// <summary>
          /// Appends every element of values, in enumeration order, after the current ones.
          /// </summary>
          public Builder AddRangeReward(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Reward> values) {
            PrepareBuilder();
            result.reward_.Add(values);
            return this;
          }
          /// <summary>
          /// Empties this builder's own list after copy-on-write. A shared or already built message
          /// keeps its elements.
          /// </summary>
          public Builder ClearReward() {
            PrepareBuilder();
            result.reward_.Clear();
            return this;
          }
        }
        /// <summary>
        /// Reads the ShooterResponse descriptor once, when this type is first used, and discards
        /// the value. The null comparison has no other effect, so its only effect is whatever
        /// evaluating that property does.
        /// </summary>
        static Rewards() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class RewardInfo : pb::GeneratedMessageLite<RewardInfo, RewardInfo.Builder> {
        /// <summary>
        /// Field numbers 1 to 6. Their wire tags are length-delimited for the strings (10, 18, 26),
        /// varints for the ranks (32, 40) and length-delimited for the nested Rewards (50).
        /// </summary>
        public const int IconFieldNumber = 1;
        public const int TitleFieldNumber = 2;
        public const int ContentsFieldNumber = 3;
        public const int RankMinFieldNumber = 4;
        public const int RankMaxFieldNumber = 5;
        public const int RewardsFieldNumber = 6;
        private static readonly RewardInfo defaultInstance = new RewardInfo().MakeReadOnly();
        /// <summary>
        /// Names are in ordinal order for binary search, with each tag at the same index in
        /// _rewardInfoFieldTags: icon at index 1 maps to 10, and rank_min at index 3 maps to 32. A
        /// new field needs both entries inserted at its sorted position, and WriteTo's fixed
        /// indexes must then be shifted to match.
        /// </summary>
        private static readonly string[] _rewardInfoFieldNames = new string[] { "contents", "icon", "rank_max", "rank_min", "rewards", "title" };
        private static readonly uint[] _rewardInfoFieldTags = new uint[] { 26, 10, 40, 32, 50, 18 };
        
        /// <summary>
        /// Each has flag decides whether its value is written, counted in the size and accepted by
        /// IsInitialized. The value alone cannot tell an explicit empty string or 0 from an unset
        /// field.
        /// </summary>
        private bool hasIcon;
        private string icon_ = "";
        private bool hasTitle;
        private string title_ = "";
        private bool hasContents;
        private string contents_ = "";
        private bool hasRankMin;
        private int rankMin_;
        private bool hasRankMax;
        private int rankMax_;
        private bool hasRewards;
        /// <summary>
        /// Null until set; the Rewards getter returns the empty default instead, so readers never
        /// see null.
        /// </summary>
        private global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards rewards_;
        private int memoizedSerializedSize = -1;
        private RewardInfo() { }
        /// <summary>
        /// Same descriptor read as in Rewards, run when RewardInfo is first used.
        /// </summary>
        static RewardInfo() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        public static RewardInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override RewardInfo DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override RewardInfo ThisMessage {
          get { return this; }
        }
        
        public bool HasIcon {
          get { return hasIcon; }
        }
        public string Icon {
          get { return icon_; }
        }
        
        public bool HasTitle {
          get { return hasTitle; }
        }
        public string Title {
          get { return title_; }
        }
        
        public bool HasContents {
          get { return hasContents; }
        }
        public string Contents {
          get { return contents_; }
        }
        
        public bool HasRankMin {
          get { return hasRankMin; }
        }
        /// <summary>
        /// Reads 0 when unset; HasRankMin tells that case apart from an explicit 0.
        /// </summary>
        public int RankMin {
          get { return rankMin_; }
        }
        
        public bool HasRankMax {
          get { return hasRankMax; }
        }
        public int RankMax {
          get { return rankMax_; }
        }

        public bool HasRewards {
          get { return hasRewards; }
        }
        /// <summary>
        /// Returns the shared empty Rewards when none is held, so HasRewards is the only way to
        /// tell an absent list from an empty one.
        /// </summary>
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
          get { return rewards_ ?? global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.DefaultInstance; }
        }
        
        /// <summary>
        /// All six fields are required, so any missing has flag fails, checked in field order. The
        /// nested Rewards must also pass its own check, which in turn requires every Reward element
        /// to pass.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasIcon) return false;
            if (!hasTitle) return false;
            if (!hasContents) return false;
            if (!hasRankMin) return false;
            if (!hasRankMax) return false;
            if (!hasRewards) return false;
            if (!Rewards.IsInitialized) return false;
            return true;
          }
        }
        
        /// <summary>
        /// Writes the present fields in field-number order 1 to 6. The name for each comes from the
        /// sorted name array by index (icon 1, title 5, contents 0, rank_min 3, rank_max 2, rewards
        /// 4), so these indexes must follow any change to that array.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _rewardInfoFieldNames;
          if (hasIcon) {
            output.WriteString(1, field_names[1], Icon);
          }
          if (hasTitle) {
            output.WriteString(2, field_names[5], Title);
          }
          if (hasContents) {
            output.WriteString(3, field_names[0], Contents);
          }
          if (hasRankMin) {
            output.WriteInt32(4, field_names[3], RankMin);
          }
          if (hasRankMax) {
            output.WriteInt32(5, field_names[2], RankMax);
          }
          if (hasRewards) {
            // The nested Rewards is written as a length-delimited entry whose length prefix is its
            // own serialized size.
            output.WriteMessage(6, field_names[4], Rewards);
          }
        }
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Adds the encoded size of each present field. A string costs its tag, its length varint
        /// and its UTF-8 bytes, so "abc" as the icon gives 1 + 1 + 3 = 5. A RankMin of 3 gives 1 +
        /// 1 = 2, while a negative rank takes a ten-byte varint, 1 + 10 = 11.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasIcon) {
            size += pb::CodedOutputStream.ComputeStringSize(1, Icon);
          }
          if (hasTitle) {
            size += pb::CodedOutputStream.ComputeStringSize(2, Title);
          }
          if (hasContents) {
            size += pb::CodedOutputStream.ComputeStringSize(3, Contents);
          }
          if (hasRankMin) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, RankMin);
          }
          if (hasRankMax) {
            size += pb::CodedOutputStream.ComputeInt32Size(5, RankMax);
          }
          if (hasRewards) {
            // The nested Rewards adds its tag, its length varint and its own size; 28 bytes of
            // elements give 1 + 1 + 28 = 30.
            size += pb::CodedOutputStream.ComputeMessageSize(6, Rewards);
          }
          // Cached so that later calls return at the first check without summing again.
          memoizedSerializedSize = size;
          return size;
        }
      }
      #endregion
      
    }
    #endregion
    
  }
  #endregion
}

#endregion Designer generated code
