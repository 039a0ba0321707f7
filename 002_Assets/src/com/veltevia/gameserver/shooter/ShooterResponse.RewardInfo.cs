/*
 * Defines two protocol buffer message types and their builders: one reward entry with optional
 * strings, a rank range and a nested rewards message, and a list of those entries with start, end
 * and current times. A message is built by mutating a builder's private instance and then handing
 * that instance out as read-only. Parsing always creates a builder, merges wire data into it and
 * calls BuildParsed. Builders share their start instance (the default instance or a prototype)
 * until the first write, when PrepareBuilder copies it. Equality, hashing and printing look only
 * at fields whose presence flag is set.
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

    public static partial class Types {

      public sealed partial class RewardInfo : pb::GeneratedMessageLite<RewardInfo, RewardInfo.Builder> {
        /// <summary>
        /// Starts from the runtime type's hash and XORs in each present field, so absent fields add
        /// nothing. Equal messages therefore hash alike, since Equals compares the same flags and
        /// values.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasIcon) hash ^= icon_.GetHashCode();
          if (hasTitle) hash ^= title_.GetHashCode();
          if (hasContents) hash ^= contents_.GetHashCode();
          if (hasRankMin) hash ^= rankMin_.GetHashCode();
          if (hasRankMax) hash ^= rankMax_.GetHashCode();
          if (hasRewards) hash ^= rewards_.GetHashCode();
          return hash;
        }

        /// <summary>
        /// Two messages are equal only if every presence flag matches and every present value is
        /// equal. A set field holding its default value still differs from an unset field, because
        /// the flags differ.
        /// </summary>
        public override bool Equals(object obj) {
          RewardInfo other = obj as RewardInfo;
          if (other == null) return false;
          if (hasIcon != other.hasIcon || (hasIcon && !icon_.Equals(other.icon_))) return false;
          if (hasTitle != other.hasTitle || (hasTitle && !title_.Equals(other.title_))) return false;
          if (hasContents != other.hasContents || (hasContents && !contents_.Equals(other.contents_))) return false;
          if (hasRankMin != other.hasRankMin || (hasRankMin && !rankMin_.Equals(other.rankMin_))) return false;
          if (hasRankMax != other.hasRankMax || (hasRankMax && !rankMax_.Equals(other.rankMax_))) return false;
          if (hasRewards != other.hasRewards || (hasRewards && !rewards_.Equals(other.rewards_))) return false;
          return true;
        }

        /// <summary>
        /// Writes each field by its wire name and passes the presence flag, so the printer can
        /// leave out unset fields.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("icon", hasIcon, icon_, writer);
          PrintField("title", hasTitle, title_, writer);
          PrintField("contents", hasContents, contents_, writer);
          PrintField("rank_min", hasRankMin, rankMin_, writer);
          PrintField("rank_max", hasRankMax, rankMax_, writer);
          PrintField("rewards", hasRewards, rewards_, writer);
        }

        /// <summary>
        /// Each ParseFrom overload starts a fresh builder, merges the whole input into it and
        /// returns BuildParsed. The ExtensionRegistry overloads only pass the registry on to
        /// MergeFrom.
        /// </summary>
        public static RewardInfo ParseFrom(pb::ByteString data) {
          return CreateBuilder().MergeFrom(data).BuildParsed();
        }
        public static RewardInfo ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseFrom(byte[] data) {
          return CreateBuilder().MergeFrom(data).BuildParsed();
        }
        public static RewardInfo ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeFrom(input).BuildParsed();
        }
        public static RewardInfo ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
        }
        public static RewardInfo ParseDelimitedFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
        }
        public static RewardInfo ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// The cast is needed because the coded-stream MergeFrom overload is called through the
        /// base builder type; the cast brings back this message's own builder so BuildParsed is
        /// reachable.
        /// </summary>
        public static RewardInfo ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static RewardInfo ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// This message has no repeated fields, so there is nothing to freeze and the instance is
        /// returned as it is.
        /// </summary>
        private RewardInfo MakeReadOnly() {
          return this;
        }

        /// <summary>
        /// ToBuilder and CreateBuilder(prototype) give a builder that shares this instance until
        /// its first write, so making one costs no copy.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(RewardInfo prototype) {
          return new Builder(prototype);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<RewardInfo, Builder> {
          /// <summary>
          /// True while result may be shared with the default instance, a prototype or a message
          /// already built, and so must not be written to.
          /// </summary>
          private bool resultIsReadOnly;
          /// <summary>
          /// The instance being filled in; once BuildPartial has run it belongs to the caller as a
          /// finished message.
          /// </summary>
          private RewardInfo result;

          /// <summary>
          /// Starts from the shared default instance, marked read-only so the first write makes a
          /// private copy.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Shares the prototype rather than copying it; PrepareBuilder copies it on the first
          /// write.
          /// </summary>
          internal Builder(RewardInfo cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }

          protected override Builder ThisBuilder {
            get { return this; }
          }

          /// <summary>
          /// Copy-on-write gate that every mutator calls first. On the first write after
          /// construction, Clear or BuildPartial, it swaps in a new instance and copies the old
          /// fields into it. A message already handed out is never changed.
          /// </summary>
          private RewardInfo PrepareBuilder() {
            if (resultIsReadOnly) {
              RewardInfo original = result;
              // The fresh instance must be in place and the flag cleared before MergeFrom runs,
              // because MergeFrom calls PrepareBuilder again and would otherwise loop.
              result = new RewardInfo();
              resultIsReadOnly = false;
              // Only fields whose presence flag is set are copied, so flags carry over exactly as
              // they were.
              MergeFrom(original);
            }
            return result;
          }

          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }

          protected override RewardInfo MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }

          /// <summary>
          /// Drops the working instance rather than resetting its fields. A message built earlier
          /// from this builder stays untouched.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }

          /// <summary>
          /// A read-only result can be shared by both builders. A private result must be copied, or
          /// the two builders would write into the same instance.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }

          public override RewardInfo DefaultInstanceForType {
            get { return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance; }
          }

          /// <summary>
          /// Returns the working instance itself and marks it read-only. Any later write to this
          /// builder then goes to a new copy and leaves the returned message as it was.
          /// </summary>
          public override RewardInfo BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }

          /// <summary>
          /// A RewardInfo goes to the typed merge below; any other message type is handed to the
          /// base builder.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is RewardInfo) {
              return MergeFrom((RewardInfo) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }

          public override Builder MergeFrom(RewardInfo other) {
            // Reference check: merging the shared default instance changes nothing, so the method
            // returns before PrepareBuilder would make a needless copy.
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance) return this;
            PrepareBuilder();
            if (other.HasIcon) {
              Icon = other.Icon;
            }
            if (other.HasTitle) {
              Title = other.Title;
            }
            if (other.HasContents) {
              Contents = other.Contents;
            }
            if (other.HasRankMin) {
              RankMin = other.RankMin;
            }
            if (other.HasRankMax) {
              RankMax = other.RankMax;
            }
            // The nested message is merged rather than replaced, so fields already present in this
            // builder's rewards survive unless the other message sets them.
            if (other.HasRewards) {
              MergeRewards(other.Rewards);
            }
            return this;
          }

          public override Builder MergeFrom(pb::ICodedInputStream input) {
            return MergeFrom(input, pb::ExtensionRegistry.Empty);
          }

          /// <summary>
          /// Reads tag and value pairs until the stream reports no more tags or an end-group tag
          /// appears, then returns. Fields it does not recognize are kept through ParseUnknownField
          /// rather than dropped.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // Some input streams identify fields by name and report tag 0. The name is then
              // mapped to the wire tag, so both kinds of input reach the same switch.
              if(tag == 0 && field_name != null) {
                // BinarySearch with ordinal comparison needs the names array sorted ordinally,
                // with the tags array in the same order; a miss gives a negative index and the
                // field is treated as unknown.
                int field_ordinal = global::System.Array.BinarySearch(_rewardInfoFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardInfoFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              // Each case value is the wire tag, which is the field number shifted left by 3, ORed
              // with the wire type. For example, 10 is field 1 with type 2 (length-delimited) and
              // 32 is field 4 with type 0 (varint).
              switch (tag) {
                // A real tag of 0 cannot occur on the wire, so it is reported as invalid data.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag means this message was read as a group inside another
                  // message. The method returns so the enclosing parser can take over.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                // Fields 1 to 3 are length-delimited strings. The reader fills the field through
                // ref and its return value becomes the presence flag.
                case 10: {
                  result.hasIcon = input.ReadString(ref result.icon_);
                  break;
                }
                case 18: {
                  result.hasTitle = input.ReadString(ref result.title_);
                  break;
                }
                case 26: {
                  result.hasContents = input.ReadString(ref result.contents_);
                  break;
                }
                // Fields 4 and 5 are varint int32 values: 4 << 3 | 0 = 32 and 5 << 3 | 0 = 40.
                case 32: {
                  result.hasRankMin = input.ReadInt32(ref result.rankMin_);
                  break;
                }
                case 40: {
                  result.hasRankMax = input.ReadInt32(ref result.rankMax_);
                  break;
                }
                // Field 6 is a nested message, tag 6 << 3 | 2 = 50.
                case 50: {
                  global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder();
                  if (result.hasRewards) {
                    // If the field appeared earlier in the stream, the earlier value is loaded
                    // first. Repeated occurrences of the field then merge rather than the last one
                    // replacing the rest.
                    subBuilder.MergeFrom(Rewards);
                  }
                  input.ReadMessage(subBuilder, extensionRegistry);
                  // BuildPartial skips the required-field check, so a nested message with missing
                  // fields is still stored; validity is judged later through IsInitialized.
                  Rewards = subBuilder.BuildPartial();
                  break;
                }
              }
            }
            
            
            return this;
          }
          
          
          #region Properties
          public bool HasIcon {
            get { return result.hasIcon; }
          }
          public string Icon {
            get { return result.Icon; }
            set { SetIcon(value); }
          }
          public Builder SetIcon(string value) {
            // String fields reject null; to unset a field, call its Clear method, which resets it
            // to the empty string and clears the flag.
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasIcon = true;
            result.icon_ = value;
            return this;
          }
          /// <summary>
          /// Clearing goes through PrepareBuilder too, so a shared or already built instance is
          /// never changed.
          /// </summary>
          public Builder ClearIcon() {
            PrepareBuilder();
            result.hasIcon = false;
            result.icon_ = "";
            return this;
          }
          
          public bool HasTitle {
            get { return result.hasTitle; }
          }
          public string Title {
            get { return result.Title; }
            set { SetTitle(value); }
          }
          public Builder SetTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasTitle = true;
            result.title_ = value;
            return this;
          }
          public Builder ClearTitle() {
            PrepareBuilder();
            result.hasTitle = false;
            result.title_ = "";
            return this;
          }
          
          public bool HasContents {
            get { return result.hasContents; }
          }
          public string Contents {
            get { return result.Contents; }
            set { SetContents(value); }
          }
          public Builder SetContents(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasContents = true;
            result.contents_ = value;
            return this;
          }
          public Builder ClearContents() {
            PrepareBuilder();
            result.hasContents = false;
            result.contents_ = "";
            return this;
          }
          
          public bool HasRankMin {
            get { return result.hasRankMin; }
          }
          public int RankMin {
            get { return result.RankMin; }
            set { SetRankMin(value); }
          }
          /// <summary>
          /// Int setters have no null check; any int, including 0 and negatives, counts as present
          /// once set.
          /// </summary>
          public Builder SetRankMin(int value) {
            PrepareBuilder();
            result.hasRankMin = true;
            result.rankMin_ = value;
            return this;
          }
          public Builder ClearRankMin() {
            PrepareBuilder();
            result.hasRankMin = false;
            result.rankMin_ = 0;
            return this;
          }
          
          public bool HasRankMax {
            get { return result.hasRankMax; }
          }
          public int RankMax {
            get { return result.RankMax; }
            set { SetRankMax(value); }
          }
          public Builder SetRankMax(int value) {
            PrepareBuilder();
            result.hasRankMax = true;
            result.rankMax_ = value;
            return this;
          }
          public Builder ClearRankMax() {
            PrepareBuilder();
            result.hasRankMax = false;
            result.rankMax_ = 0;
            return this;
          }
          
          public bool HasRewards {
            get { return result.hasRewards; }
          }
          public com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards Rewards {
            get { return result.Rewards; }
            set { SetRewards(value); }
          }
          /// <summary>
          /// Replaces any current nested rewards message entirely, unlike MergeRewards.
          /// </summary>
          public Builder SetRewards(com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = value;
            return this;
          }
          /// <summary>
          /// Builds the given builder at once and stores the result.
          /// </summary>
          public Builder SetRewards(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.hasRewards = true;
            result.rewards_ = builderForValue.Build();
            return this;
          }
          /// <summary>
          /// If no rewards message is present, or the present one is the shared default instance,
          /// the new value is stored as it is. Otherwise the two are merged through a builder
          /// seeded with the current value, and fields set in the new value take precedence.
          /// </summary>
          public Builder MergeRewards(com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            // The default-instance check skips building a merge when merging would only reproduce
            // the value.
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
          /// Unlike the string and int fields, the nested field is reset to null rather than to a
          /// default message.
          /// </summary>
          public Builder ClearRewards() {
            PrepareBuilder();
            result.hasRewards = false;
            result.rewards_ = null;
            return this;
          }
          #endregion
          
        }
        
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class RewardInfos : pb::GeneratedMessageLite<RewardInfos, RewardInfos.Builder> {
        private RewardInfos() { }
        /// <summary>
        /// The shared empty message used by new builders and by the default-instance checks;
        /// MakeReadOnly freezes its list so it cannot be changed through RewardInfoList.
        /// </summary>
        private static readonly RewardInfos defaultInstance = new RewardInfos().MakeReadOnly();
        /// <summary>
        /// Sorted ordinally, not by field number, so the name lookup in a parser can use a binary
        /// search.
        /// </summary>
        private static readonly string[] _rewardInfosFieldNames = new string[] { "currentTime", "endTime", "rewardInfo", "startTime" };
        /// <summary>
        /// In the same order as the names: currentTime 3 &lt;&lt; 3 | 0 = 24, endTime 2 &lt;&lt; 3
        /// | 0 = 16, rewardInfo 4 &lt;&lt; 3 | 2 = 34, startTime 1 &lt;&lt; 3 | 0 = 8.
        /// </summary>
        private static readonly uint[] _rewardInfosFieldTags = new uint[] { 24, 16, 34, 8 };
        
        private bool hasStartTime;
        /// <summary>
        ///活动开始时间 *
        /// </summary>
        public const int StartTimeFieldNumber = 1;
        private long startTime_;
        
        private bool hasEndTime;
        /// <summary>
        ///活动结束时间 *
        /// </summary>
        public const int EndTimeFieldNumber = 2;
        private long endTime_;
        
        private bool hasCurrentTime;
        /// <summary>
        ///当前时间
        /// </summary>
        public const int CurrentTimeFieldNumber = 3;
        private long currentTime_;
        
        /// <summary>
        ///奖励信息 *
        /// </summary>
        public const int RewardInfoFieldNumber = 4;
        /// <summary>
        /// Repeated field; each instance gets its own list, and MakeReadOnly freezes it once the
        /// message is final.
        /// </summary>
        private pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> rewardInfo_ = new pbc::PopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo>();
        
        /// <summary>
        /// -1 marks the size as not yet computed; the first computation stores the real size here.
        /// </summary>
        private int memoizedSerializedSize = -1;
        
        /// <summary>
        /// Reading the Descriptor property runs the type initializer of the descriptor holder
        /// before this message type is used; the comparison result is thrown away.
        /// </summary>
        static RewardInfos() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        public static RewardInfos DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override RewardInfos DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override RewardInfos ThisMessage {
          get { return this; }
        }
        
        public bool HasStartTime {
          get { return hasStartTime; }
        }
        public long StartTime {
          get { return startTime_; }
        }
        
        public bool HasEndTime {
          get { return hasEndTime; }
        }
        public long EndTime {
          get { return endTime_; }
        }
        
        public bool HasCurrentTime {
          get { return hasCurrentTime; }
        }
        public long CurrentTime {
          get { return currentTime_; }
        }
        
        public scg::IList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> RewardInfoList {
          get { return rewardInfo_; }
        }
        public int RewardInfoCount {
          get { return rewardInfo_.Count; }
        }
        public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo GetRewardInfo(int index) {
          return rewardInfo_[index];
        }
        
        /// <summary>
        /// The three time fields must be present, and every listed entry must itself report
        /// initialized. An empty entry list passes.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasStartTime) return false;
            if (!hasEndTime) return false;
            if (!hasCurrentTime) return false;
            foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo element in RewardInfoList) {
              if (!element.IsInitialized) return false;
            }
            return true;
          }
        }
        
        /// <summary>
        /// Reading SerializedSize first computes and stores the size before any bytes are written.
        /// Fields go out in field-number order, and each is looked up by its place in the
        /// alphabetically sorted names array; startTime, for example, is index 3.
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          int size = SerializedSize;
          string[] field_names = _rewardInfosFieldNames;
          // Only present fields are written, so an unset time produces no bytes at all.
          if (hasStartTime) {
            output.WriteInt64(1, field_names[3], StartTime);
          }
          if (hasEndTime) {
            output.WriteInt64(2, field_names[1], EndTime);
          }
          if (hasCurrentTime) {
            output.WriteInt64(3, field_names[0], CurrentTime);
          }
          if (rewardInfo_.Count > 0) {
            output.WriteMessageArray(4, field_names[2], rewardInfo_);
          }
        }
        
        /// <summary>
        /// Returns the stored size when there is one; otherwise it computes the size and stores it.
        /// </summary>
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) return size;
            
            return CalcSerializedSize();
          }
        }
        
        /// <summary>
        /// Sums the encoded size of each present time field and of each list entry as field 4. An
        /// empty list adds 0, so a message with no fields set has size 0.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) return size;
          
          size = 0;
          if (hasStartTime) {
            size += pb::CodedOutputStream.ComputeInt64Size(1, StartTime);
          }
          if (hasEndTime) {
            size += pb::CodedOutputStream.ComputeInt64Size(2, EndTime);
          }
          if (hasCurrentTime) {
            size += pb::CodedOutputStream.ComputeInt64Size(3, CurrentTime);
          }
          foreach (global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo element in RewardInfoList) {
            size += pb::CodedOutputStream.ComputeMessageSize(4, element);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// List entries are XORed in, so the hash ignores their order, and two identical entries
        /// cancel out: entries A, A give the same hash as an empty list. Equals still tells these
        /// apart, so hashing stays consistent with it.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasStartTime) hash ^= startTime_.GetHashCode();
          if (hasEndTime) hash ^= endTime_.GetHashCode();
          if (hasCurrentTime) hash ^= currentTime_.GetHashCode();
          // Each entry's hash comes from RewardInfo.GetHashCode above, which covers only its
          // present fields.
          foreach(RewardInfo i in rewardInfo_)
            hash ^= i.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Time fields are compared by presence flag and value, as in RewardInfo; the list must
        /// match in length and element by element in order.
        /// </summary>
        public override bool Equals(object obj) {
          RewardInfos other = obj as RewardInfos;
          if (other == null) return false;
          if (hasStartTime != other.hasStartTime || (hasStartTime && !startTime_.Equals(other.startTime_))) return false;
          if (hasEndTime != other.hasEndTime || (hasEndTime && !endTime_.Equals(other.endTime_))) return false;
          if (hasCurrentTime != other.hasCurrentTime || (hasCurrentTime && !currentTime_.Equals(other.currentTime_))) return false;
          // Lists of different lengths end the check before the indexed loop, so indexing into
          // other's list cannot go out of range.
          if(rewardInfo_.Count != other.rewardInfo_.Count) return false;
          for(int ix=0; ix < rewardInfo_.Count; ix++)
            if(!rewardInfo_[ix].Equals(other.rewardInfo_[ix])) return false;
          return true;
        }
        
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("startTime", hasStartTime, startTime_, writer);
          PrintField("endTime", hasEndTime, endTime_, writer);
          PrintField("currentTime", hasCurrentTime, currentTime_, writer);
          PrintField("rewardInfo", rewardInfo_, writer);
        }
        
        public static RewardInfos ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static RewardInfos ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static RewardInfos ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
        }
        public static RewardInfos ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
        }
        public static RewardInfos ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static RewardInfos ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        public static RewardInfos ParseDelimitedFrom(global::System.IO.Stream input) {
          return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
        }
        public static RewardInfos ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static RewardInfos ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
        }
        public static RewardInfos ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
        }
        /// <summary>
        /// Freezes the repeated list, so RewardInfoList on a finished message can no longer be
        /// changed through the list interface.
        /// </summary>
        private RewardInfos MakeReadOnly() {
          rewardInfo_.MakeReadOnly();
          return this;
        }
        
        
        /// <summary>
        /// Builders made from a prototype share it until the first write, as with RewardInfo.
        /// </summary>
        public static Builder CreateBuilder() { return new Builder(); }
        public override Builder ToBuilder() { return CreateBuilder(this); }
        public override Builder CreateBuilderForType() { return new Builder(); }
        public static Builder CreateBuilder(RewardInfos prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<RewardInfos, Builder> {
          /// <summary>
          /// Same copy-on-write flag as in the RewardInfo builder: true while result is shared and
          /// must be copied before any write.
          /// </summary>
          private bool resultIsReadOnly;
          private RewardInfos result;
          
          /// <summary>
          /// Starts from the frozen default instance, so nothing is allocated until a field is
          /// first set.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          internal Builder(RewardInfos cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
        }
      }
    }
    
  }
  #endregion
  
}

#endregion Designer generated code
