/*
 * Protocol-buffer "lite" message code for a shooter game's server response: a builder for a single
 * shop item, a ShopItems message holding a repeated list of those items, and the builder for the
 * outer ShooterResponse. Every builder here uses one copy-on-write scheme. It holds a result
 * message and a resultIsReadOnly flag, PrepareBuilder swaps in a private copy before the first
 * edit, and BuildPartial freezes the result and hands it out. Parsing runs from a static ParseFrom
 * into Builder.MergeFrom, which routes each wire tag to a field. Writing goes through WriteTo,
 * which first fills the cached size.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using scg = global::System.Collections.Generic;
namespace com.veltevia.gameserver.shooter {
  #region Messages
  public sealed partial class ShooterResponse : pb::GeneratedMessageLite<ShooterResponse, ShooterResponse.Builder> {
    #region Nested types
    public static partial class Types {
    #region Messages
    public sealed partial class ShopItem : pb::GeneratedMessageLite<ShopItem, ShopItem.Builder> {
      #region Nested types
      public sealed partial class Builder : pb::GeneratedBuilderLite<ShopItem, Builder> {
        #region Properties

        #region ItemCount
        /// <summary>
        /// Setting the value also sets hasItemCount, so an explicit 0 stays distinguishable from an
        /// unset field. PrepareBuilder runs first, so a frozen shared message is copied rather than
        /// edited.
        /// </summary>
        public Builder SetItemCount(int value) {
          PrepareBuilder();
          result.hasItemCount = true;
          result.itemCount_ = value;
          return this;
        }
        /// <summary>
        /// Resets both the presence flag and the value, so afterwards the field reads 0 and counts
        /// as absent.
        /// </summary>
        public Builder ClearItemCount() {
          PrepareBuilder();
          result.hasItemCount = false;
          result.itemCount_ = 0;
          return this;
        }
        #endregion

        #region PriceType
        /// <summary>
        /// Reads the flag straight from result without calling PrepareBuilder, so querying never
        /// triggers a copy.
        /// </summary>
        public bool HasPriceType {
          get { return result.hasPriceType; }
        }
        public string PriceType {
          get { return result.PriceType; }
          set { SetPriceType(value); }
        }
        /// <summary>
        /// Null is rejected before any copy is made, so a failed call leaves the builder unchanged.
        /// An empty string is accepted and still marks the field present.
        /// </summary>
        public Builder SetPriceType(string value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.hasPriceType = true;
          result.priceType_ = value;
          return this;
        }
        /// <summary>
        /// Restores the empty-string default and clears presence, so the field counts as not set.
        /// </summary>
        public Builder ClearPriceType() {
          PrepareBuilder();
          result.hasPriceType = false;
          result.priceType_ = "";
          return this;
        }
        #endregion

        #region PriceCount
        public bool HasPriceCount {
          get { return result.hasPriceCount; }
        }
        public int PriceCount {
          get { return result.PriceCount; }
          set { SetPriceCount(value); }
        }
        /// <summary>
        /// Example: SetPriceCount(0) leaves HasPriceCount true and PriceCount 0, while
        /// ClearPriceCount leaves PriceCount 0 but HasPriceCount false.
        /// </summary>
        public Builder SetPriceCount(int value) {
          PrepareBuilder();
          result.hasPriceCount = true;
          result.priceCount_ = value;
          return this;
        }
        public Builder ClearPriceCount() {
          PrepareBuilder();
          result.hasPriceCount = false;
          result.priceCount_ = 0;
          return this;
        }
        #endregion

        #region IsConsumables
        public bool HasIsConsumables {
          get { return result.hasIsConsumables; }
        }
        public bool IsConsumables {
          get { return result.IsConsumables; }
          set { SetIsConsumables(value); }
        }
        /// <summary>
        /// The flag and the value are stored separately, so SetIsConsumables(false) still marks the
        /// field present, unlike ClearIsConsumables.
        /// </summary>
        public Builder SetIsConsumables(bool value) {
          PrepareBuilder();
          result.hasIsConsumables = true;
          result.isConsumables_ = value;
          return this;
        }
        public Builder ClearIsConsumables() {
          PrepareBuilder();
          result.hasIsConsumables = false;
          result.isConsumables_ = false;
          return this;
        }
        #endregion
        #endregion
      }
      #endregion
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed partial class ShopItems : pb::GeneratedMessageLite<ShopItems, ShopItems.Builder> {
      #region Nested types
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public sealed partial class Builder : pb::GeneratedBuilderLite<ShopItems, Builder> {
        /// <summary>
        /// Returns itself so the generic base class can chain calls typed as this Builder.
        /// </summary>
        protected override Builder ThisBuilder {
          get { return this; }
        }
        #region Constructors
        /// <summary>
        /// Starts on the shared frozen default instance, and no message is allocated until the
        /// first edit calls PrepareBuilder.
        /// </summary>
        public Builder() {
          result = DefaultInstance;
          resultIsReadOnly = true;
        }
        /// <summary>
        /// Wraps an existing message without copying it. Because it is marked read-only, the first
        /// edit copies it, so cloneFrom itself is never changed through this builder.
        /// </summary>
        internal Builder(ShopItems cloneFrom) {
          result = cloneFrom;
          resultIsReadOnly = true;
        }
        #endregion

        /// <summary>
        /// True while result is a shared or already-built message that must not be edited in place.
        /// False once result is a private copy this builder owns.
        /// </summary>
        private bool resultIsReadOnly;
        private ShopItems result;

        /// <summary>
        /// Copy-on-write step that every mutator calls first: a frozen result is replaced by a new
        /// empty message and its contents are merged back in, so messages built earlier keep their
        /// values. The flag is cleared before MergeFrom because MergeFrom itself calls
        /// PrepareBuilder, which would otherwise re-enter this branch without end.
        /// </summary>
        private ShopItems PrepareBuilder() {
          if (resultIsReadOnly) {
            ShopItems original = result;
            result = new ShopItems();
            resultIsReadOnly = false;
            MergeFrom(original);
          }
          return result;
        }

        /// <summary>
        /// Delegates to the message, which checks each item in its list.
        /// </summary>
        public override bool IsInitialized {
          get { return result.IsInitialized; }
        }

        /// <summary>
        /// The base class reaches the message through this property, so any access through it also
        /// triggers the copy-on-write step.
        /// </summary>
        protected override ShopItems MessageBeingBuilt {
          get { return PrepareBuilder(); }
        }

        /// <summary>
        /// Points back at the shared default instance instead of emptying the list in place, so a
        /// message handed out earlier by BuildPartial is not touched.
        /// </summary>
        public override Builder Clear() {
          result = DefaultInstance;
          resultIsReadOnly = true;
          return this;
        }

        /// <summary>
        /// A frozen result can be shared by the clone because neither builder edits it in place. An
        /// owned, editable result is copied through a fresh builder's MergeFrom, so the two
        /// builders never edit the same list.
        /// </summary>
        public override Builder Clone() {
          if (resultIsReadOnly) {
            return new Builder(result);
          } else {
            return new Builder().MergeFrom(result);
          }
        }

        public override ShopItems DefaultInstanceForType {
          get { return ShopItems.DefaultInstance; }
        }

        /// <summary>
        /// Freezes result and returns it. With the flag now true, any later edit on this builder
        /// works on a new copy, so the returned message stays fixed. If nothing was edited, the
        /// already-frozen result is returned as is.
        /// </summary>
        public override ShopItems BuildPartial() {
          if (resultIsReadOnly) {
            return result;
          }
          resultIsReadOnly = true;
          return result.MakeReadOnly();
        }

        /// <summary>
        /// Messages of any other type are passed to the base class implementation.
        /// </summary>
        public override Builder MergeFrom(pb::IMessageLite other) {
          if (other is ShopItems) {
            return MergeFrom((ShopItems) other);
          } else {
            base.MergeFrom(other);
            return this;
          }
        }

        /// <summary>
        /// Repeated-field merge: items from other are appended after the existing ones, not matched
        /// or replaced. Example: a builder holding [A] merged with a message holding [B, C] ends
        /// with [A, B, C]. The reference check skips the shared default instance, whose list is
        /// empty.
        /// </summary>
        public override Builder MergeFrom(ShopItems other) {
          if ((object) other == (object) ShopItems.DefaultInstance) return this;
          PrepareBuilder();
          if (other.shopItem_.Count != 0) {
            result.shopItem_.Add(other.shopItem_);
          }
          return this;
        }

        public override Builder MergeFrom(pb::ICodedInputStream input) {
          // Parses with no extensions registered.
          return MergeFrom(input, pb::ExtensionRegistry.Empty);
        }

        /// <summary>
        /// Reads tag by tag until the stream reports no more tags or an end-group tag. Each
        /// recognised field is appended to the list, and anything else goes to ParseUnknownField.
        /// </summary>
        public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
          PrepareBuilder();
          uint tag;
          string field_name;
          while (input.ReadTag(out tag, out field_name)) {
            // A zero tag with a name means the reader identified the field by name. The name is
            // mapped to its numeric tag through the sorted name table, and an unknown name is
            // skipped through ParseUnknownField.
            if (tag == 0 && field_name != null) {
              // BinarySearch needs the names array sorted by ordinal comparison. Position i of the
              // names array corresponds to position i of _shopItemsFieldTags.
              int field_ordinal = global::System.Array.BinarySearch(_shopItemsFieldNames, field_name, global::System.StringComparer.Ordinal);
              if (field_ordinal >= 0) {
                tag = _shopItemsFieldTags[field_ordinal];
              } else {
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
                // An end-group tag ends this message when it was embedded as a group, and
                // returning here hands control back to the enclosing parse loop.
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return this;
                }
                ParseUnknownField(input, extensionRegistry, tag, field_name);
                break;
              }
              // Tag 10 is field 1 with wire type 2 (1 << 3 | 2 = 10), the length-delimited
              // encoding of an embedded message. Parsed items are appended, so repeated
              // occurrences accumulate in arrival order.
              case 10: {
                input.ReadMessageArray(tag, field_name, result.shopItem_, ShopItem.DefaultInstance, extensionRegistry);
                break;
              }
            }
          }
          return this;
        }

        #region Properties
        #region ShopItem
        /// <summary>
        /// Calls PrepareBuilder so the returned list is this builder's own editable copy. Callers
        /// may edit it directly, and those edits become part of the next build.
        /// </summary>
        public pbc::IPopsicleList<ShopItem> ShopItemList {
          get { return PrepareBuilder().shopItem_; }
        }
        /// <summary>
        /// Reads without copying and reflects the current result, frozen or not.
        /// </summary>
        public int ShopItemCount {
          get { return result.ShopItemCount; }
        }
        public ShopItem GetShopItem(int index) {
          return result.GetShopItem(index);
        }
        /// <summary>
        /// Replaces the item at an existing position rather than appending. The index must refer to
        /// an item already in the list.
        /// </summary>
        public Builder SetShopItem(int index, ShopItem value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.shopItem_[index] = value;
          return this;
        }
        /// <summary>
        /// The nested builder is built once here and its resulting message is stored, so the list
        /// holds a message, not the builder.
        /// </summary>
        public Builder SetShopItem(int index, ShopItem.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.shopItem_[index] = builderForValue.Build();
          return this;
        }
        /// <summary>
        /// Appends at the end. Null is rejected before the copy-on-write step runs.
        /// </summary>
        public Builder AddShopItem(ShopItem value) {
          pb::ThrowHelper.ThrowIfNull(value, "value");
          PrepareBuilder();
          result.shopItem_.Add(value);
          return this;
        }
        public Builder AddShopItem(ShopItem.Builder builderForValue) {
          pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
          PrepareBuilder();
          result.shopItem_.Add(builderForValue.Build());
          return this;
        }
        /// <summary>
        /// Appends every element of values in enumeration order, after any existing items.
        /// </summary>
        public Builder AddRangeShopItem(scg::IEnumerable<global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItem> values) {
          PrepareBuilder();
          result.shopItem_.Add(values);
          return this;
        }
        /// <summary>
        /// Empties this builder's own copy. A previously built message keeps its items because
        /// PrepareBuilder copies first.
        /// </summary>
        public Builder ClearShopItem() {
          PrepareBuilder();
          result.shopItem_.Clear();
          return this;
        }
        #endregion
        #endregion
      }
      #endregion

      #region Fields
      /// <summary>
      /// Field number 1 on the wire. Combined with wire type 2, it gives the tag 10 handled in
      /// parsing.
      /// </summary>
      public const int ShopItemFieldNumber = 1;
      /// <summary>
      /// Parallel lookup tables for name-based parsing. The names must stay sorted by ordinal for
      /// BinarySearch, and each name's position must match its tag's position.
      /// </summary>
      private static readonly string[] _shopItemsFieldNames = new string[] { "shopItem" };
      private static readonly uint[] _shopItemsFieldTags = new uint[] { 10 };
      #endregion

      #region Constructors
      /// <summary>
      /// Single frozen empty instance, shared by every builder that has not been edited yet and
      /// restored by Clear.
      /// </summary>
      static readonly ShopItems defaultInstance;
      /// <summary>
      /// Private, so new instances come only from builders, parsing and the static constructor.
      /// </summary>
      private ShopItems() { }
      public static ShopItems DefaultInstance {
        get { return defaultInstance; }
      }
      public override ShopItems DefaultInstanceForType {
        get { return DefaultInstance; }
      }
      protected override ShopItems ThisMessage {
        get { return this; }
      }

      /// <summary>
      /// Creates and freezes the empty default. Reading the Proto.ShooterResponse descriptor makes
      /// that type's static initialisation run, and the comparison result itself is discarded.
      /// </summary>
      static ShopItems() {
        ShooterResponse.Types.ShopItems element = new ShooterResponse.Types.ShopItems();
        defaultInstance = element.MakeReadOnly();
        object.ReferenceEquals(global::com.veltevia.gameserver.shooter.Proto.ShooterResponse.Descriptor, null);
      }

      #endregion

      #region Properties
      #region ShopItem
      /// <summary>
      /// Stays mutable until MakeReadOnly freezes it, and builders edit it only on an instance they
      /// own.
      /// </summary>
      private pbc::PopsicleList<ShopItem> shopItem_ = new pbc::PopsicleList<ShopItem>();
      public scg::IList<ShopItem> ShopItemList {
        get { return shopItem_; }
      }
      public int ShopItemCount {
        get { return shopItem_.Count; }
      }
      public ShopItem GetShopItem(int index) {
        return shopItem_[index];
      }
      #endregion

      /// <summary>
      /// True when every item reports itself initialised, so an empty list gives true.
      /// </summary>
      public override bool IsInitialized {
        get {
          foreach (ShopItem element in ShopItemList) {
            if (!element.IsInitialized) return false;
          }
          return true;
        }
      }

      #endregion

      #region Methods
      #region Serialization
      /// <summary>
      /// CalcSerializedSize runs first so the cached size is filled before writing. Field 1 is
      /// written only when the list has items, so an empty list produces no bytes.
      /// </summary>
      public override void WriteTo(pb::ICodedOutputStream output) {
        CalcSerializedSize();
        string[] field_names = _shopItemsFieldNames;
        if (shopItem_.Count > 0) {
          output.WriteMessageArray(1, field_names[0], shopItem_);
        }
      }

      /// <summary>
      /// The value -1 means the size is not yet computed, and any other value is reused as the
      /// cached size.
      /// </summary>
      int memoizedSerializedSize = -1;
      public override int SerializedSize {
        get {
          int size = memoizedSerializedSize;
          if (size != -1) return size;

          return CalcSerializedSize();
        }
      }

      /// <summary>
      /// Sums the encoded size of each item as field 1, counting the tag, the length prefix and the
      /// body. Example: two items with 5 and 7 body bytes give (1 + 1 + 5) + (1 + 1 + 7) = 16,
      /// since tag 10 and lengths below 128 each take one byte. The total is cached, so later calls
      /// skip the loop.
      /// </summary>
      private int CalcSerializedSize() {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (ShopItem element in ShopItemList) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
        memoizedSerializedSize = size;
        return size;
      }
      #endregion

      #region Hash/Equality
      /// <summary>
      /// Starts from the type's hash and XORs in each item's hash, so the result does not depend on
      /// item order.
      /// </summary>
      public override int GetHashCode() {
        int hash = GetType().GetHashCode();
        foreach(ShopItem i in shopItem_){
          hash ^= i.GetHashCode();
        }
        return hash;
      }

      /// <summary>
      /// Equal only to another ShopItems with the same number of items, equal position by position,
      /// so order matters here.
      /// </summary>
      public override bool Equals(object obj) {
        ShopItems other = obj as ShopItems;
        if (other == null) return false;
        if (shopItem_.Count != other.shopItem_.Count) return false;
        for (int ix=0; ix < shopItem_.Count; ix++) {
          if (!shopItem_[ix].Equals(other.shopItem_[ix])) return false;
        }
        return true;
      }

      #endregion
      
      /// <summary>
      /// Writes the list in text form under the field name "shopItem".
      /// </summary>
      public override void PrintTo(global::System.IO.TextWriter writer) {
        PrintField("shopItem", shopItem_, writer);
      }
      #endregion
      
      #region Static Methods
      /// <summary>
      /// Every ParseFrom overload creates a fresh builder, merges the input into it and finishes
      /// with BuildParsed. The overloads differ only in the input source and in whether an
      /// extension registry is passed.
      /// </summary>
      public static ShopItems ParseFrom(pb::ByteString data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static ShopItems ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static ShopItems ParseFrom(byte[] data) {
        return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
      }
      public static ShopItems ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
      }
      public static ShopItems ParseFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static ShopItems ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// Reads a length prefix first and then that many bytes as one message, so several messages
      /// can follow one another on a single stream.
      /// </summary>
      public static ShopItems ParseDelimitedFrom(global::System.IO.Stream input) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
      }
      public static ShopItems ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
      }
      public static ShopItems ParseFrom(pb::ICodedInputStream input) {
        return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
      }
      public static ShopItems ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
      }
      /// <summary>
      /// Freezes the list and returns the same instance. It is called by the static constructor and
      /// by BuildPartial.
      /// </summary>
      private ShopItems MakeReadOnly() {
        shopItem_.MakeReadOnly();
        return this;
      }
      #endregion

      #region Builder Methods
      public static Builder CreateBuilder() { return new Builder(); }
      /// <summary>
      /// The returned builder shares this message until its first edit copies it.
      /// </summary>
      public override Builder ToBuilder() { return CreateBuilder(this); }
      public override Builder CreateBuilderForType() { return new Builder(); }
      public static Builder CreateBuilder(ShopItems prototype) {
        return new Builder(prototype);
      }
      #endregion
      }
    #endregion

    }
    #endregion

    #region Builders
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed partial class Builder : pb::GeneratedBuilderLite<ShooterResponse, Builder> {
      protected override Builder ThisBuilder {
        get { return this; }
      }
      #region Constructors
      /// <summary>
      /// Starts on the shared default ShooterResponse, and allocation waits until the first edit.
      /// </summary>
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      /// <summary>
      /// Holds cloneFrom without copying it, and the first edit makes a private copy.
      /// </summary>
      internal Builder(ShooterResponse cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      #endregion

      private bool resultIsReadOnly;
      private ShooterResponse result;

      /// <summary>
      /// Same copy-on-write step as in the ShopItems builder. The flag is cleared before MergeFrom
      /// so that call does not re-enter this branch.
      /// </summary>
      private ShooterResponse PrepareBuilder() {
        if (resultIsReadOnly) {
          ShooterResponse original = result;
          result = new ShooterResponse();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }

      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }

      protected override ShooterResponse MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }

      /// <summary>
      /// Returns to the shared default instance, so a previously built response is not altered.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }

      /// <summary>
      /// Shares a frozen result. An editable one is copied through MergeFrom, so the two builders
      /// never edit the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override ShooterResponse DefaultInstanceForType {
        get { return ShooterResponse.DefaultInstance; }
      }

      /// <summary>
      /// Freezes and returns result, and later edits on this builder work on a new copy.
      /// </summary>
      public override ShooterResponse BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }

      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ShooterResponse) {
          return MergeFrom((ShooterResponse) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }

      /// <summary>
      /// Field-wise merge. Scalar fields present in other (Session, Code, RewardRank) overwrite
      /// this builder's values. Message fields present in other are merged into the existing nested
      /// messages through the Merge methods. Fields absent from other are left unchanged.
      /// </summary>
      public override Builder MergeFrom(ShooterResponse other) {
        if ((object) other == (object) ShooterResponse.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasSession) {
          Session = other.Session;
        }
        if (other.HasCode) {
          Code = other.Code;
        }
        if (other.HasPlayer) {
          MergePlayer(other.Player);
        }
        if (other.HasEnemies) {
          MergeEnemies(other.Enemies);
        }
        if (other.HasConsume) {
          MergeConsume(other.Consume);
        }
        if (other.HasRewards) {
          MergeRewards(other.Rewards);
        }
        if (other.HasRewardRank) {
          RewardRank = other.RewardRank;
        }
        if (other.HasRewardInfos) {
          MergeRewardInfos(other.RewardInfos);
        }
        if (other.HasShopItems) {
          MergeShopItems(other.ShopItems);
        }
        return this;
      }

      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }

      /// <summary>
      /// Same tag loop as in the ShopItems builder. Each tag is field number &lt;&lt; 3 | wire
      /// type: 10, 26, 34, 42, 50, 66 and 74 are length-delimited fields 1, 3, 4, 5, 6, 8 and 9,
      /// while 16 and 56 are varint fields 2 and 7.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // Name-based keys are mapped to numeric tags through the sorted
          // _shooterResponseFieldNames table, and unknown names are skipped.
          if (tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_shooterResponseFieldNames, field_name, global::System.StringComparer.Ordinal);
            if (field_ordinal >= 0) {
              tag = _shooterResponseFieldTags[field_ordinal];
            } else {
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
              // ReadString returns whether a value was read, and that result becomes the presence
              // flag.
              result.hasSession = input.ReadString(ref result.session_);
              break;
            }
            case 16: {
              result.hasCode = input.ReadUInt32(ref result.code_);
              break;
            }
            case 26: {
              // If Player is already set, the sub-builder is seeded with it before reading, so a
              // Player field that appears twice on the wire is merged rather than replaced. The
              // result is stored through the Player setter.
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder();
              if (result.hasPlayer) {
                subBuilder.MergeFrom(Player);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Player = subBuilder.BuildPartial();
              break;
            }
            case 34: {
              // Same seed-then-read merge as for Player, applied to Enemies.
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.CreateBuilder();
              if (result.hasEnemies) {
                subBuilder.MergeFrom(Enemies);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Enemies = subBuilder.BuildPartial();
              break;
            }
            case 42: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.CreateBuilder();
              if (result.hasConsume) {
                subBuilder.MergeFrom(Consume);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Consume = subBuilder.BuildPartial();
              break;
            }
            case 50: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Rewards.CreateBuilder();
              if (result.hasRewards) {
                subBuilder.MergeFrom(Rewards);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Rewards = subBuilder.BuildPartial();
              break;
            }
            case 56: {
              result.hasRewardRank = input.ReadInt64(ref result.rewardRank_);
              break;
            }
            case 66: {
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.RewardInfos.CreateBuilder();
              if (result.hasRewardInfos) {
                subBuilder.MergeFrom(RewardInfos);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              RewardInfos = subBuilder.BuildPartial();
              break;
            }
            case 74: {
              // Seeding with the existing ShopItems means a second occurrence of this field
              // appends its items after the first one's.
              global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.Builder subBuilder = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShopItems.CreateBuilder();
              if (result.hasShopItems) {
                subBuilder.MergeFrom(ShopItems);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ShopItems = subBuilder.BuildPartial();
              break;
            }
          }
        }
        return this;
      }

      #region Properties

      #region Session
      public bool HasSession {
        get { return result.hasSession; }
      }
      public string Session {
        get { return result.Session; }
        set { SetSession(value); }
      }
      /// <summary>
      /// Null is rejected. An empty string is accepted and still marks Session present.
      /// </summary>
      public Builder SetSession(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasSession = true;
        result.session_ = value;
        return this;
      }
      /// <summary>
      /// Restores the empty-string default and clears presence.
      /// </summary>
      public Builder ClearSession() {
        PrepareBuilder();
        result.hasSession = false;
        result.session_ = "";
        return this;
      }
      #endregion

      #region Code
      public bool HasCode {
        get { return result.hasCode; }
      }
      /// <summary>
      /// uint is not CLS-compliant, so the members exposing it carry CLSCompliant(false).
      /// </summary>
      [global::System.CLSCompliant(false)]
      public uint Code {
        get { return result.Code; }
        set { SetCode(value); }
      }
      [global::System.CLSCompliant(false)]
      public Builder SetCode(uint value) {
        PrepareBuilder();
        result.hasCode = true;
        result.code_ = value;
        return this;
      }
      public Builder ClearCode() {
        PrepareBuilder();
        result.hasCode = false;
        result.code_ = 0;
        return this;
      }
      #endregion

      #region Player
      public bool HasPlayer {
        get { return result.hasPlayer; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser Player {
        get { return result.Player; }
        set { SetPlayer(value); }
      }
      /// <summary>
      /// Replaces any existing Player entirely. Compare MergePlayer, which combines the two
      /// messages.
      /// </summary>
      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPlayer = true;
        result.player_ = value;
        return this;
      }
      /// <summary>
      /// Builds the nested builder once here and stores the resulting message.
      /// </summary>
      public Builder SetPlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasPlayer = true;
        result.player_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// If a non-default Player is already present, value is merged into it through a ShooterUser
      /// builder. Otherwise value is stored as is. Either way, Player is marked present afterwards.
      /// </summary>
      public Builder MergePlayer(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasPlayer &&
            result.player_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.DefaultInstance) {
            result.player_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterUser.CreateBuilder(result.player_).MergeFrom(value).BuildPartial();
        } else {
          result.player_ = value;
        }
        result.hasPlayer = true;
        return this;
      }
      /// <summary>
      /// Clears presence and drops the stored message reference instead of resetting it to a
      /// default instance.
      /// </summary>
      public Builder ClearPlayer() {
        PrepareBuilder();
        result.hasPlayer = false;
        result.player_ = null;
        return this;
      }
      #endregion

      #region Enemies
      public bool HasEnemies {
        get { return result.hasEnemies; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies Enemies {
        get { return result.Enemies; }
        set { SetEnemies(value); }
      }
      public Builder SetEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasEnemies = true;
        result.enemies_ = value;
        return this;
      }
      public Builder SetEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasEnemies = true;
        result.enemies_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to Enemies.
      /// </summary>
      public Builder MergeEnemies(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasEnemies &&
            result.enemies_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.DefaultInstance) {
            result.enemies_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.ShooterEnemies.CreateBuilder(result.enemies_).MergeFrom(value).BuildPartial();
        } else {
          result.enemies_ = value;
        }
        result.hasEnemies = true;
        return this;
      }
      public Builder ClearEnemies() {
        PrepareBuilder();
        result.hasEnemies = false;
        result.enemies_ = null;
        return this;
      }
      #endregion

      #region Consume
      public bool HasConsume {
        get { return result.hasConsume; }
      }
      public global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume Consume {
        get { return result.Consume; }
        set { SetConsume(value); }
      }
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = value;
        return this;
      }
      public Builder SetConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasConsume = true;
        result.consume_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge rule as MergePlayer, applied to Consume.
      /// </summary>
      public Builder MergeConsume(global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasConsume &&
            result.consume_ != global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.DefaultInstance) {
            result.consume_ = global::com.veltevia.gameserver.shooter.ShooterResponse.Types.Consume.CreateBuilder(result.consume_).MergeFrom(value).BuildPartial();
        } else {
          result.consume_ = value;
        }
        result.hasConsume = true;
        return this;
      }
      /// <summary>
      /// Drops the stored Consume reference and clears its presence flag.
      /// </summary>
      public Builder ClearConsume() {
        PrepareBuilder();
        result.hasConsume = false;
        result.consume_ = null;
        return this;
      }
      #endregion
      #endregion
    }
    #endregion
  }
  #endregion

}
