/*
 * Holds the reward and shop-item message types of a game server response, built on the
 * protocol-buffers lite runtime: the tail of the RewardInfos builder, then the ShopItem message
 * and its builder. A message is read-only once built. Each builder keeps a result plus a
 * resultIsReadOnly flag, and PrepareBuilder copies the result before the first change, so a
 * message already handed out is never altered. Parsing runs through CreateBuilder, then a
 * MergeFrom over an input stream that maps each wire tag to a field, then BuildParsed. Writing
 * computes and caches the size, then emits each field whose has flag is set, in field-number
 * order.
 */
#pragma warning disable 1591, 0612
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
      public sealed partial class RewardInfos : pb::GeneratedMessageLite<RewardInfos, RewardInfos.Builder> {
        public sealed partial class Builder : pb::GeneratedBuilderLite<RewardInfos, Builder> {

          /// <summary>
          /// Called before any builder method that changes fields to ensure
          /// that 'result' has already been copied if it was read-only.
          /// </summary>
          private RewardInfos PrepareBuilder() {
            // A read-only result may be the shared default instance or a message already returned
            // by BuildPartial, so a fresh RewardInfos replaces it before any edit.
            if (resultIsReadOnly) {
              RewardInfos original = result;
              result = new RewardInfos();
              // The flag is cleared before MergeFrom runs because MergeFrom calls PrepareBuilder
              // itself; with the flag still set, that call would start another copy and, for any
              // non-default original, recurse without end.
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }

          /// <summary>
          /// Reads the current result without copying it, and leaves the validity decision to the
          /// message's own IsInitialized.
          /// </summary>
          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }

          /// <summary>
          /// Goes through PrepareBuilder, so a caller of this property always gets a writable
          /// result owned by this builder.
          /// </summary>
          protected override RewardInfos MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }

          public override Builder Clear() {
            // Points back at the shared default instead of resetting fields one by one; the
            // read-only flag makes the next change allocate a fresh copy.
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }

          /// <summary>
          /// A read-only result can be shared by both builders, since whichever changes first
          /// copies it; a writable one is copied through MergeFrom so the two builders never edit
          /// the same object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }

          public override RewardInfos DefaultInstanceForType {
            get {
              return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance;
            }
          }
          
          /// <summary>
          /// After this call the result counts as read-only, so later edits on this builder copy it
          /// first and the returned message stays unchanged; a second call with no edits in between
          /// returns the same instance.
          /// </summary>
          public override RewardInfos BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }

          /// <summary>
          /// Dispatches on runtime type: another RewardInfos is merged field by field below, and
          /// any other message kind goes to the base class.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is RewardInfos) {
              return MergeFrom((RewardInfos) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }

          public override Builder MergeFrom(RewardInfos other) {
            // A reference check against the default instance skips the copy in PrepareBuilder when
            // there is nothing to merge.
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.DefaultInstance) return this;
            PrepareBuilder();
            // Only fields present in other overwrite this builder's values; absent ones keep
            // whatever was set here.
            if (other.HasStartTime) {
              StartTime = other.StartTime;
            }
            if (other.HasEndTime) {
              EndTime = other.EndTime;
            }
            if (other.HasCurrentTime) {
              CurrentTime = other.CurrentTime;
            }
            // The repeated list is appended to, not replaced: a builder holding 2 reward entries,
            // merged with a message holding 3, ends with 5, the builder's own entries first.
            if (other.rewardInfo_.Count != 0) {
              result.rewardInfo_.Add(other.rewardInfo_);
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
          /// Reads tags until the stream reports none left and merges each known field into the
          /// result; a scalar field that occurs twice keeps its later value, while reward entries
          /// accumulate.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // A zero tag with a field name comes from input that identifies fields by name; the
              // name is found by binary search in the name table and swapped for the numeric tag
              // at the same index, and unknown names go to ParseUnknownField.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_rewardInfosFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _rewardInfosFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                // A real zero tag is never valid in the wire format, so it raises an invalid-tag
                // error.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag ends this message when it is nested inside a group; any other
                  // unrecognised tag is passed to ParseUnknownField.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                // A tag is the field number shifted left three bits plus the wire type, so 8, 16
                // and 24 are fields 1 to 3 as varints; each is read as a 64-bit integer, and the
                // read's return value sets the has flag.
                case 8: {
                  result.hasStartTime = input.ReadInt64(ref result.startTime_);
                  break;
                }
                case 16: {
                  result.hasEndTime = input.ReadInt64(ref result.endTime_);
                  break;
                }
                case 24: {
                  result.hasCurrentTime = input.ReadInt64(ref result.currentTime_);
                  break;
                }
                // Tag 34 is field 4 as a length-delimited value; reward entries are parsed from
                // this point with the RewardInfo default instance as template and added to the
                // list.
                case 34: {
                  input.ReadMessageArray(tag, field_name, result.rewardInfo_, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.DefaultInstance, extensionRegistry);
                  break;
                }
              }
            }
            
            return this;
          }
          
          #region Properties
          /// <summary>
          /// Builder getters read the result directly, so queries never trigger a copy.
          /// </summary>
          public bool HasStartTime {
            get { return result.hasStartTime; }
          }
          public long StartTime {
            get { return result.StartTime; }
            set { SetStartTime(value); }
          }
          /// <summary>
          /// Each setter calls PrepareBuilder first, so a shared or already built result is copied,
          /// and then sets the has flag together with the value.
          /// </summary>
          public Builder SetStartTime(long value) {
            PrepareBuilder();
            result.hasStartTime = true;
            result.startTime_ = value;
            return this;
          }
          /// <summary>
          /// Clearing resets both the flag and the value to 0, so the field is neither written nor
          /// compared afterwards.
          /// </summary>
          public Builder ClearStartTime() {
            PrepareBuilder();
            result.hasStartTime = false;
            result.startTime_ = 0L;
            return this;
          }
          
          public bool HasEndTime {
            get { return result.hasEndTime; }
          }
          public long EndTime {
            get { return result.EndTime; }
            set { SetEndTime(value); }
          }
          public Builder SetEndTime(long value) {
            PrepareBuilder();
            result.hasEndTime = true;
            result.endTime_ = value;
            return this;
          }
          public Builder ClearEndTime() {
            PrepareBuilder();
            result.hasEndTime = false;
            result.endTime_ = 0L;
            return this;
          }
          
          public bool HasCurrentTime {
            get { return result.hasCurrentTime; }
          }
          public long CurrentTime {
            get { return result.CurrentTime; }
            set { SetCurrentTime(value); }
          }
          public Builder SetCurrentTime(long value) {
            PrepareBuilder();
            result.hasCurrentTime = true;
            result.currentTime_ = value;
            return this;
          }
          public Builder ClearCurrentTime() {
            PrepareBuilder();
            result.hasCurrentTime = false;
            result.currentTime_ = 0L;
            return this;
          }
          
          /// <summary>
          /// Returns the list through PrepareBuilder rather than from result, because callers may
          /// change the list and it must belong to this builder's own copy.
          /// </summary>
          public pbc::IPopsicleList<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> RewardInfoList {
            get { return PrepareBuilder().rewardInfo_; }
          }
          /// <summary>
          /// The count and indexed reads go to the result without copying.
          /// </summary>
          public int RewardInfoCount {
            get { return result.RewardInfoCount; }
          }
          public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo GetRewardInfo(int index) {
            return result.GetRewardInfo(index);
          }
          public Builder SetRewardInfo(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo value) {
            // The null check runs before PrepareBuilder, so a rejected value leaves the result
            // uncopied and unchanged.
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.rewardInfo_[index] = value;
            return this;
          }
          public Builder SetRewardInfo(int index, global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            // The nested builder is built at this point, so the list holds a finished message, not
            // the builder.
            result.rewardInfo_[index] = builderForValue.Build();
            return this;
          }
          public Builder AddRewardInfo(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.rewardInfo_.Add(value);
            return this;
          }
          public Builder AddRewardInfo(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo.Builder builderForValue) {
            pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
            PrepareBuilder();
            result.rewardInfo_.Add(builderForValue.Build());
            return this;
          }
          /// <summary>
          /// Appends all given entries after the existing ones.
          /// </summary>
          public Builder AddRangeRewardInfo(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfo> values) {
            PrepareBuilder();
            result.rewardInfo_.Add(values);
            return this;
          }
          /// <summary>
          /// PrepareBuilder runs first, so only this builder's own copy of the list is emptied; a
          /// message built earlier keeps its entries.
          /// </summary>
          public Builder ClearRewardInfo() {
            PrepareBuilder();
            result.rewardInfo_.Clear();
            return this;
          }
          #endregion
          
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed partial class ShopItem : pb::GeneratedMessageLite<ShopItem, ShopItem.Builder> {
        /// <summary>
        /// The private constructor leaves every has flag false and every string empty; instances
        /// come from the default instance or from a builder's PrepareBuilder.
        /// </summary>
        private ShopItem() { }
        /// <summary>
        /// The comparison's result is discarded; reading the descriptor property makes that class's
        /// type initializer run before any ShopItem is used.
        /// </summary>
        static ShopItem() {
          object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
        }
        
        /// <summary>
        /// The shared empty instance that every new or cleared builder starts from; being read-only
        /// to builders, it is copied before any change.
        /// </summary>
        private static readonly ShopItem defaultInstance = new ShopItem().MakeReadOnly();
        /// <summary>
        /// Names are in ordinal sorted order, as the Array.BinarySearch in MergeFrom needs, and the
        /// next array holds each name's wire tag at the same index; for example item_title sits at
        /// index 4 and maps to tag 18.
        /// </summary>
        private static readonly string[] _shopItemFieldNames = new string[] { "is_consumables", "item_count", "item_icon", "item_id", "item_title", "price_count", "price_type" };
        private static readonly uint[] _shopItemFieldTags = new uint[] { 56, 32, 26, 10, 18, 48, 42 };
        public static ShopItem DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override ShopItem DefaultInstanceForType {
          get { return DefaultInstance; }
        }
        
        protected override ShopItem ThisMessage {
          get { return this; }
        }
        
        /// <summary>
        /// Each field keeps a value plus a has flag, so a value set to its default, such as an
        /// empty id, is still told apart from one never set.
        /// </summary>
        public const int ItemIdFieldNumber = 1;
        private bool hasItemId;
        private string itemId_ = string.Empty;
        public bool HasItemId {
          get { return hasItemId; }
        }
        public string ItemId {
          get { return itemId_; }
        }
        
        public const int ItemTitleFieldNumber = 2;
        private bool hasItemTitle;
        private string itemTitle_ = string.Empty;
        public bool HasItemTitle {
          get { return hasItemTitle; }
        }
        public string ItemTitle {
          get { return itemTitle_; }
        }
        
        public const int ItemIconFieldNumber = 3;
        private bool hasItemIcon;
        private string itemIcon_ = string.Empty;
        public bool HasItemIcon {
          get { return hasItemIcon; }
        }
        public string ItemIcon {
          get { return itemIcon_; }
        }
        
        /// <summary>
        /// Both counts are 32-bit signed integers and read as 0 when absent.
        /// </summary>
        public const int ItemCountFieldNumber = 4;
        private bool hasItemCount;
        private int itemCount_;
        public bool HasItemCount {
          get { return hasItemCount; }
        }
        public int ItemCount {
          get { return itemCount_; }
        }
        
        public const int PriceTypeFieldNumber = 5;
        private bool hasPriceType;
        private string priceType_ = string.Empty;
        public bool HasPriceType {
          get { return hasPriceType; }
        }
        public string PriceType {
          get { return priceType_; }
        }
        
        public const int PriceCountFieldNumber = 6;
        private bool hasPriceCount;
        private int priceCount_;
        public bool HasPriceCount {
          get { return hasPriceCount; }
        }
        public int PriceCount {
          get { return priceCount_; }
        }
        
        public const int IsConsumablesFieldNumber = 7;
        private bool hasIsConsumables;
        private bool isConsumables_;
        public bool HasIsConsumables {
          get { return hasIsConsumables; }
        }
        public bool IsConsumables {
          get { return isConsumables_; }
        }
        
        /// <summary>
        /// All seven fields are required: a message with every field set except is_consumables
        /// reports false.
        /// </summary>
        public override bool IsInitialized {
          get {
            if (!hasItemId) return false;
            if (!hasItemTitle) return false;
            if (!hasItemIcon) return false;
            if (!hasItemCount) return false;
            if (!hasPriceType) return false;
            if (!hasPriceCount) return false;
            if (!hasIsConsumables) return false;
            return true;
          }
        }
        
        /// <summary>
        /// The size is computed first so its cache is filled. Each present field is then written
        /// with its number and its name, taken from the sorted name array by index (item_id is
        /// index 3, is_consumables index 0).
        /// </summary>
        public override void WriteTo(pb::ICodedOutputStream output) {
          CalcSerializedSize();
          string[] field_names = _shopItemFieldNames;
          if (hasItemId) {
            output.WriteString(1, field_names[3], ItemId);
          }
          if (hasItemTitle) {
            output.WriteString(2, field_names[4], ItemTitle);
          }
          if (hasItemIcon) {
            output.WriteString(3, field_names[2], ItemIcon);
          }
          if (hasItemCount) {
            output.WriteInt32(4, field_names[1], ItemCount);
          }
          if (hasPriceType) {
            output.WriteString(5, field_names[6], PriceType);
          }
          if (hasPriceCount) {
            output.WriteInt32(6, field_names[5], PriceCount);
          }
          if (hasIsConsumables) {
            output.WriteBool(7, field_names[0], IsConsumables);
          }
        }
        
        /// <summary>
        /// -1 marks the size as not yet computed; a real size is never negative, so the marker
        /// cannot clash with one.
        /// </summary>
        private int memoizedSerializedSize = -1;
        public override int SerializedSize {
          get {
            int size = memoizedSerializedSize;
            if (size != -1) {
              return size;
            }
            
            return CalcSerializedSize();
          }
        }
       
        /// <summary>
        /// Sums the encoded size of each present field and caches the total so later calls return
        /// at once; for example, an item with only item_count set to 5 takes one tag byte plus one
        /// value byte, 2 bytes in all.
        /// </summary>
        private int CalcSerializedSize() {
          int size = memoizedSerializedSize;
          if (size != -1) {
            return size;
          }
          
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
          if (hasPriceType) {
            size += pb::CodedOutputStream.ComputeStringSize(5, PriceType);
          }
          if (hasPriceCount) {
            size += pb::CodedOutputStream.ComputeInt32Size(6, PriceCount);
          }
          if (hasIsConsumables) {
            size += pb::CodedOutputStream.ComputeBoolSize(7, IsConsumables);
          }
          memoizedSerializedSize = size;
          return size;
        }
        /// <summary>
        /// Starts from the type's hash and XORs in the hash of each present field only, matching
        /// Equals, which ignores absent fields, so equal messages always hash alike.
        /// </summary>
        public override int GetHashCode() {
          int hash = GetType().GetHashCode();
          if (hasItemId) hash ^= ItemId.GetHashCode();
          if (hasItemTitle) hash ^= ItemTitle.GetHashCode();
          if (hasItemIcon) hash ^= ItemIcon.GetHashCode();
          if (hasItemCount) hash ^= ItemCount.GetHashCode();
          if (hasPriceType) hash ^= PriceType.GetHashCode();
          if (hasPriceCount) hash ^= PriceCount.GetHashCode();
          if (hasIsConsumables) hash ^= IsConsumables.GetHashCode();
          return hash;
        }
        
        /// <summary>
        /// Presence must match before values are compared: a message whose item_id was set to an
        /// empty string is not equal to one where item_id was never set, even though both read back
        /// as empty.
        /// </summary>
        public override bool Equals(object obj) {
          ShopItem other = obj as ShopItem;
          if (other == null) return false;
          if (hasItemId != other.hasItemId || (hasItemId && !ItemId.Equals(other.ItemId))) return false;
          if (hasItemTitle != other.hasItemTitle || (hasItemTitle && !ItemTitle.Equals(other.ItemTitle))) return false;
          if (hasItemIcon != other.hasItemIcon || (hasItemIcon && !ItemIcon.Equals(other.ItemIcon))) return false;
          if (hasItemCount != other.hasItemCount || (hasItemCount && !ItemCount.Equals(other.ItemCount))) return false;
          if (hasPriceType != other.hasPriceType || (hasPriceType && !PriceType.Equals(other.PriceType))) return false;
          if (hasPriceCount != other.hasPriceCount || (hasPriceCount && !PriceCount.Equals(other.PriceCount))) return false;
          if (hasIsConsumables != other.hasIsConsumables || (hasIsConsumables && !IsConsumables.Equals(other.IsConsumables))) return false;
          return true;
        }
        
        /// <summary>
        /// Prints each field under its schema name and passes its presence flag along with the
        /// value.
        /// </summary>
        public override void PrintTo(global::System.IO.TextWriter writer) {
          PrintField("item_id", hasItemId, ItemId, writer);
          PrintField("item_title", hasItemTitle, ItemTitle, writer);
          PrintField("item_icon", hasItemIcon, ItemIcon, writer);
          PrintField("item_count", hasItemCount, ItemCount, writer);
          PrintField("price_type", hasPriceType, PriceType, writer);
          PrintField("price_count", hasPriceCount, PriceCount, writer);
          PrintField("is_consumables", hasIsConsumables, IsConsumables, writer);
        }
        #region Static Parse Methods
        /// <summary>
        /// Every overload below follows the same path: a fresh builder, one MergeFrom over the
        /// input, then BuildParsed.
        /// </summary>
        public static ShopItem ParseFrom(pb::ByteString data) {
          return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static ShopItem ParseFrom(byte[] data) {
          return ((Builder) CreateBuilder()).MergeFrom(data).BuildParsed();
        }
        public static ShopItem ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(data, extensionRegistry).BuildParsed();
        }
        public static ShopItem ParseFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static ShopItem ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        /// <summary>
        /// The delimited variants read a length prefix first, so several messages can follow one
        /// another on one stream.
        /// </summary>
        public static ShopItem ParseDelimitedFrom(global::System.IO.Stream input) {
          return ((Builder) CreateBuilder()).MergeDelimitedFrom(input).BuildParsed();
        }
        public static ShopItem ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ICodedInputStream input) {
          return ((Builder) CreateBuilder()).MergeFrom(input).BuildParsed();
        }
        public static ShopItem ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          return ((Builder) CreateBuilder()).MergeFrom(input, extensionRegistry).BuildParsed();
        }
        #endregion
        
        /// <summary>
        /// Returns the same instance unchanged; read-only status lives in the builder's
        /// resultIsReadOnly flag, not in the message.
        /// </summary>
        private ShopItem MakeReadOnly() {
          return this;
        }
        
        public static Builder CreateBuilder() { return new Builder();}
        /// <summary>
        /// The new builder holds this message as its read-only result and copies it only on its
        /// first change.
        /// </summary>
        public override Builder ToBuilder() { return CreateBuilder(this);}
        public override Builder CreateBuilderForType() { return new Builder();}
        public static Builder CreateBuilder(ShopItem prototype) {
          return new Builder(prototype);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed partial class Builder : pb::GeneratedBuilderLite<ShopItem, Builder> {
          /// <summary>
          /// True while result may be held elsewhere as well (the default instance, a cloned
          /// builder or a built message); every mutating path checks it through PrepareBuilder.
          /// </summary>
          private bool resultIsReadOnly;
          private ShopItem result;
          
          /// <summary>
          /// Starts from the shared default instance, so a builder that is never changed allocates
          /// no message.
          /// </summary>
          public Builder() {
            result = DefaultInstance;
            resultIsReadOnly = true;
          }
          /// <summary>
          /// Wraps an existing message without copying; the read-only flag defers the copy to the
          /// first change.
          /// </summary>
          internal Builder(ShopItem cloneFrom) {
            result = cloneFrom;
            resultIsReadOnly = true;
          }
          
          protected override Builder ThisBuilder {
            get { return this; }
          }
          
          /// <summary>
          /// Called before any builder method that changes fields to ensure
          /// that 'result' has already been copied if it was read-only.
          /// </summary>
          private ShopItem PrepareBuilder() {
            if (resultIsReadOnly) {
              ShopItem original = result;
              result = new ShopItem();
              // Must be cleared before the merge: MergeFrom calls PrepareBuilder again, and with
              // the flag still set it would copy again and recurse.
              resultIsReadOnly = false;
              MergeFrom(original);
            }
            return result;
          }

          public override bool IsInitialized {
            get { return result.IsInitialized; }
          }

          protected override ShopItem MessageBeingBuilt {
            get { return PrepareBuilder(); }
          }

          /// <summary>
          /// Returns to the shared default; a builder left unchanged after Clear builds
          /// DefaultInstance itself.
          /// </summary>
          public override Builder Clear() {
            result = DefaultInstance;
            resultIsReadOnly = true;
            return this;
          }

          /// <summary>
          /// Shares a read-only result but copies a writable one through MergeFrom, so the clone
          /// and this builder never write into one object.
          /// </summary>
          public override Builder Clone() {
            if (resultIsReadOnly) {
              return new Builder(result);
            } else {
              return new Builder().MergeFrom(result);
            }
          }

          public override ShopItem DefaultInstanceForType {
            get {
              return global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.DefaultInstance;
            }
          }
          
          /// <summary>
          /// Hands out the result and marks it read-only; the next setter on this builder copies it
          /// first, so the returned ShopItem is never changed afterwards.
          /// </summary>
          public override ShopItem BuildPartial() {
            if (resultIsReadOnly) {
              return result;
            }
            resultIsReadOnly = true;
            return result.MakeReadOnly();
          }

          /// <summary>
          /// Another ShopItem is merged field by field below; any other message kind is left to the
          /// base class.
          /// </summary>
          public override Builder MergeFrom(pb::IMessageLite other) {
            if (other is ShopItem) {
              return MergeFrom((ShopItem) other);
            } else {
              base.MergeFrom(other);
              return this;
            }
          }

          public override Builder MergeFrom(ShopItem other) {
            // Skips the copy in PrepareBuilder when other is the shared default, which has nothing
            // to merge.
            if (other == global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem.DefaultInstance) return this;
            PrepareBuilder();
            // Each present field of other overwrites this builder's value through the setters and
            // absent ones are kept, so merging an item that carries only price_count changes just
            // the price count.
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
            if (other.HasPriceType) {
              PriceType = other.PriceType;
            }
            if (other.HasPriceCount) {
              PriceCount = other.PriceCount;
            }
            if (other.HasIsConsumables) {
              IsConsumables = other.IsConsumables;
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
          /// Loops until the stream has no more tags; when the input repeats a field, the last
          /// value read wins.
          /// </summary>
          public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
            PrepareBuilder();
            uint tag;
            string field_name;
            while (input.ReadTag(out tag, out field_name)) {
              // For name-keyed input, the name is looked up in the sorted name table; for example
              // price_type is found at index 6 and becomes tag 42, and names not in the table go
              // to ParseUnknownField.
              if(tag == 0 && field_name != null) {
                int field_ordinal = global::System.Array.BinarySearch(_shopItemFieldNames, field_name, global::System.StringComparer.Ordinal);
                if(field_ordinal >= 0)
                  tag = _shopItemFieldTags[field_ordinal];
                else {
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  continue;
                }
              }
              switch (tag) {
                // A true zero tag is invalid and aborts parsing with an exception.
                case 0: {
                  throw pb::InvalidProtocolBufferException.InvalidTag();
                }
                default: {
                  // An end-group tag returns control to the enclosing group's parser; other
                  // unrecognised tags are passed to ParseUnknownField.
                  if (pb::WireFormat.IsEndGroupTag(tag)) {
                    return this;
                  }
                  ParseUnknownField(input, extensionRegistry, tag, field_name);
                  break;
                }
                // Tags 10, 18, 26 and 42 are fields 1, 2, 3 and 5 with wire type 2
                // (length-delimited strings); 32, 48 and 56 are fields 4, 6 and 7 as varints. Each
                // read writes straight into result, and its return value sets the has flag.
                case 10: {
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
                  result.hasItemCount = input.ReadInt32(ref result.itemCount_);
                  break;
                }
                case 42: {
                  result.hasPriceType = input.ReadString(ref result.priceType_);
                  break;
                }
                case 48: {
                  result.hasPriceCount = input.ReadInt32(ref result.priceCount_);
                  break;
                }
                case 56: {
                  result.hasIsConsumables = input.ReadBool(ref result.isConsumables_);
                  break;
                }
              }
            }
            
            return this;
          }
          
          #region Properties
          /// <summary>
          /// Reads go to the result without copying it.
          /// </summary>
          public bool HasItemId {
            get { return result.hasItemId; }
          }
          public string ItemId {
            get { return result.ItemId; }
            set { SetItemId(value); }
          }
          /// <summary>
          /// Null is rejected before PrepareBuilder, so a failed call leaves the result uncopied;
          /// an empty string is accepted and counts as present.
          /// </summary>
          public Builder SetItemId(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemId = true;
            result.itemId_ = value;
            return this;
          }
          /// <summary>
          /// Restores the empty default and clears the flag, so the field is no longer written and
          /// the message stops passing IsInitialized.
          /// </summary>
          public Builder ClearItemId() {
            PrepareBuilder();
            result.hasItemId = false;
            result.itemId_ = string.Empty;
            return this;
          }
          
          public bool HasItemTitle {
            get { return result.hasItemTitle; }
          }
          public string ItemTitle {
            get { return result.ItemTitle; }
            set { SetItemTitle(value); }
          }
          public Builder SetItemTitle(string value) {
            pb::ThrowHelper.ThrowIfNull(value, "value");
            PrepareBuilder();
            result.hasItemTitle = true;
            result.itemTitle_ = value;
            return this;
          }
          /// <summary>
          /// Like ClearItemId, this turns IsInitialized false until a title is set again.
          /// </summary>
          public Builder ClearItemTitle() {
            PrepareBuilder();
            result.hasItemTitle = false;
            result.itemTitle_ = string.Empty;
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
          /// A set icon counts as present even when empty, which is enough for IsInitialized.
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
            result.itemIcon_ = string.Empty;
            return this;
          }
          
          public bool HasItemCount {
            get { return result.hasItemCount; }
          }
          /// <summary>
          /// No range check happens here; a negative count is stored as given, and the int32
          /// encoding writes negatives as ten-byte varints.
          /// </summary>
          public int ItemCount {
            get { return result.ItemCount; }
            set { SetItemCount(value); }
          }
          #endregion
        }
      }
    }
    #endregion
    
  }
  
  #endregion
  
}

#endregion Designer generated code
