/*
 * Defines two protobuf message types: DropEntity, which holds an int Id and eight string fields,
 * and DropDB, which holds a repeated list of DropEntity. Both serialize and parse through the same
 * tags: CalculateSize and WriteTo walk the fields in ascending field-number order, and
 * MergeFrom(CodedInputStream) switches on those same tags. A field left at its default (0 or an
 * empty string) is not written and is not counted in the size. Tags the reader does not recognise
 * are kept in _unknownFields, and WriteTo emits them again. Each Descriptor is taken by index from
 * DropEntityReflection, so DropEntity and DropDB depend on their positions 0 and 1 there.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class DropEntity : pb::IMessage<DropEntity> {
  /// <summary>
  /// Parser builds an empty DropEntity through this factory and then fills it from the input
  /// stream, so parsing ends up in MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<DropEntity> _parser = new pb::MessageParser<DropEntity>(() => new DropEntity());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in. Every method that touches it checks
  /// for null or passes it to a null-tolerant UnknownFieldSet helper.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Each field number combines with a wire type as (number &lt;&lt; 3) | type to give the tags
  /// used below. Id is a varint, so it uses tag 8, and string field 2 uses tag 18.
  /// </summary>
  public const int IdFieldNumber = 1;
  private int id_;
  public const int AssociateCurrencyIdsFieldNumber = 2;
  /// <summary>
  /// String fields start empty rather than null, and the setters reject null. That is why the
  /// Length checks in GetHashCode, WriteTo, CalculateSize and MergeFrom never meet a null.
  /// </summary>
  private string associateCurrencyIds_ = "";
  public const int CurrencyNumsFieldNumber = 3;
  private string currencyNums_ = "";
  public const int CurrencyWeightsFieldNumber = 4;
  private string currencyWeights_ = "";
  public const int AssociateItemIdsFieldNumber = 5;
  private string associateItemIds_ = "";
  public const int ItemNumsFieldNumber = 6;
  private string itemNums_ = "";
  public const int ItemWeightsFieldNumber = 7;
  private string itemWeights_ = "";
  public const int AssociateBuffIdsFieldNumber = 8;
  private string associateBuffIds_ = "";
  public const int BuffWeightsFieldNumber = 9;
  private string buffWeights_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DropEntity> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is this message's position among the reflection descriptor's message types. DropDB
    // reads index 1, so the two indexes must follow the declaration order in that descriptor.
    get { return global::DropEntityReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropEntity() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropEntity(DropEntity other) : this() {
    id_ = other.id_;
    associateCurrencyIds_ = other.associateCurrencyIds_;
    currencyNums_ = other.currencyNums_;
    currencyWeights_ = other.currencyWeights_;
    associateItemIds_ = other.associateItemIds_;
    itemNums_ = other.itemNums_;
    itemWeights_ = other.itemWeights_;
    associateBuffIds_ = other.associateBuffIds_;
    buffWeights_ = other.buffWeights_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropEntity Clone() {
    return new DropEntity(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AssociateCurrencyIds {
    get { return associateCurrencyIds_; }
    set {
      // CheckNotNull throws ArgumentNullException for null. An empty string is accepted and counts
      // as the default, so it is neither written nor merged over another value.
      associateCurrencyIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrencyNums {
    get { return currencyNums_; }
    set {
      currencyNums_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CurrencyWeights {
    get { return currencyWeights_; }
    set {
      currencyWeights_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AssociateItemIds {
    get { return associateItemIds_; }
    set {
      associateItemIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ItemNums {
    get { return itemNums_; }
    set {
      itemNums_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ItemWeights {
    get { return itemWeights_; }
    set {
      itemWeights_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AssociateBuffIds {
    get { return associateBuffIds_; }
    set {
      associateBuffIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string BuffWeights {
    get { return buffWeights_; }
    set {
      buffWeights_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DropEntity);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DropEntity other) {
    // Null never equals an instance. Comparing with itself short-circuits before any field is
    // compared.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    // String != compares ordinally, so values that differ only in case or whitespace make the
    // messages unequal.
    if (AssociateCurrencyIds != other.AssociateCurrencyIds) return false;
    if (CurrencyNums != other.CurrencyNums) return false;
    if (CurrencyWeights != other.CurrencyWeights) return false;
    if (AssociateItemIds != other.AssociateItemIds) return false;
    if (ItemNums != other.ItemNums) return false;
    if (ItemWeights != other.ItemWeights) return false;
    if (AssociateBuffIds != other.AssociateBuffIds) return false;
    if (BuffWeights != other.BuffWeights) return false;
    // The static object.Equals returns true when both unknown field sets are null, so two messages
    // that never saw unknown tags compare equal here.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Fields at their default add nothing to the XOR. For example, a message with Id 0 and every
    // string empty hashes to 1, the same as any other message in that state.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (AssociateCurrencyIds.Length != 0) hash ^= AssociateCurrencyIds.GetHashCode();
    if (CurrencyNums.Length != 0) hash ^= CurrencyNums.GetHashCode();
    if (CurrencyWeights.Length != 0) hash ^= CurrencyWeights.GetHashCode();
    if (AssociateItemIds.Length != 0) hash ^= AssociateItemIds.GetHashCode();
    if (ItemNums.Length != 0) hash ^= ItemNums.GetHashCode();
    if (ItemWeights.Length != 0) hash ^= ItemWeights.GetHashCode();
    if (AssociateBuffIds.Length != 0) hash ^= AssociateBuffIds.GetHashCode();
    if (BuffWeights.Length != 0) hash ^= BuffWeights.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writing a field only when it is non-default matches CalculateSize check for check. If the
    // two drifted, the size computed before writing would disagree with the bytes produced.
    if (Id != 0) {
      // 8 = (1 << 3) | 0: field 1, varint wire type, followed by the Id value.
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (AssociateCurrencyIds.Length != 0) {
      // 18 = (2 << 3) | 2: field 2, length-delimited wire type. WriteString adds the UTF-8 byte
      // length ahead of the bytes.
      output.WriteRawTag(18);
      output.WriteString(AssociateCurrencyIds);
    }
    if (CurrencyNums.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(CurrencyNums);
    }
    if (CurrencyWeights.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(CurrencyWeights);
    }
    if (AssociateItemIds.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(AssociateItemIds);
    }
    if (ItemNums.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(ItemNums);
    }
    if (ItemWeights.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(ItemWeights);
    }
    if (AssociateBuffIds.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(AssociateBuffIds);
    }
    if (BuffWeights.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(BuffWeights);
    }
    // Unknown fields go after all known fields, keeping whatever tags and order they were read
    // with.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      // Every tag here is below 128 and so takes 1 byte. For example, Id 5 gives 1 + 1 = 2 bytes,
      // while a negative Id is encoded as a 10-byte varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (AssociateCurrencyIds.Length != 0) {
      // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For "1,2" that is 1 + 3,
      // so this field adds 5 bytes in total.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssociateCurrencyIds);
    }
    if (CurrencyNums.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrencyNums);
    }
    if (CurrencyWeights.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrencyWeights);
    }
    if (AssociateItemIds.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssociateItemIds);
    }
    if (ItemNums.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemNums);
    }
    if (ItemWeights.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemWeights);
    }
    if (AssociateBuffIds.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AssociateBuffIds);
    }
    if (BuffWeights.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BuffWeights);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(DropEntity other) {
    // Merging null leaves the message unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite existing ones. A merge can therefore never reset Id to 0
    // or a string back to empty.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.AssociateCurrencyIds.Length != 0) {
      AssociateCurrencyIds = other.AssociateCurrencyIds;
    }
    if (other.CurrencyNums.Length != 0) {
      CurrencyNums = other.CurrencyNums;
    }
    if (other.CurrencyWeights.Length != 0) {
      CurrencyWeights = other.CurrencyWeights;
    }
    if (other.AssociateItemIds.Length != 0) {
      AssociateItemIds = other.AssociateItemIds;
    }
    if (other.ItemNums.Length != 0) {
      ItemNums = other.ItemNums;
    }
    if (other.ItemWeights.Length != 0) {
      ItemWeights = other.ItemWeights;
    }
    if (other.AssociateBuffIds.Length != 0) {
      AssociateBuffIds = other.AssociateBuffIds;
    }
    if (other.BuffWeights.Length != 0) {
      BuffWeights = other.BuffWeights;
    }
    // Unknown fields from the other message are added to this message's set, creating the set if
    // it was null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that repeats in the
    // stream is read again, and the last value wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below goes here, including a known field number arriving with an
          // unexpected wire type. It is stored so it survives a rewrite.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // Goes through the property setter. For the strings this also applies the null check,
          // although ReadString does not return null.
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          AssociateCurrencyIds = input.ReadString();
          break;
        }
        case 26: {
          CurrencyNums = input.ReadString();
          break;
        }
        case 34: {
          CurrencyWeights = input.ReadString();
          break;
        }
        case 42: {
          AssociateItemIds = input.ReadString();
          break;
        }
        case 50: {
          ItemNums = input.ReadString();
          break;
        }
        case 58: {
          ItemWeights = input.ReadString();
          break;
        }
        case 66: {
          AssociateBuffIds = input.ReadString();
          break;
        }
        case 74: {
          BuffWeights = input.ReadString();
          break;
        }
      }
    }
  }

}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class DropDB : pb::IMessage<DropDB> {
  private static readonly pb::MessageParser<DropDB> _parser = new pb::MessageParser<DropDB>(() => new DropDB());
  private pb::UnknownFieldSet _unknownFields;
  public const int ListFieldNumber = 1;
  /// <summary>
  /// Tag 10 = (1 &lt;&lt; 3) | 2: each list entry is a length-delimited DropEntity, read with
  /// DropEntity.Parser and written with its WriteTo.
  /// </summary>
  private static readonly pb::FieldCodec<global::DropEntity> _repeated_list_codec
      = pb::FieldCodec.ForMessage(10, global::DropEntity.Parser);
  /// <summary>
  /// Readonly, and returned directly by List, so callers change the list in place rather than
  /// replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::DropEntity> list_ = new pbc::RepeatedField<global::DropEntity>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DropDB> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::DropEntityReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropDB() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropDB(DropDB other) : this() {
    // RepeatedField.Clone builds a new list, so adding to or removing from the clone does not
    // change the source list.
    list_ = other.list_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DropDB Clone() {
    return new DropDB(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::DropEntity> List {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as DropDB);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(DropDB other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares the counts and then the elements pairwise in order, using
    // DropEntity.Equals.
    if(!list_.Equals(other.list_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The list hash is always folded in, even when the list is empty, because a repeated field has
    // no skipped default.
    hash ^= list_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each element is written as tag 10, a length, and that DropEntity's bytes. An empty list
    // writes nothing.
    list_.WriteTo(output, _repeated_list_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Adds the tag, length-prefix and body size of every element, mirroring what list_.WriteTo
    // emits.
    size += list_.CalculateSize(_repeated_list_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(DropDB other) {
    if (other == null) {
      return;
    }
    // Appends the other message's entries after the existing ones instead of replacing them.
    // Duplicates are kept, and no entries are combined by Id.
    list_.Add(other.list_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Each occurrence of tag 10 appends one parsed DropEntity, so entries keep the order in
          // which they appear in the stream.
          list_.AddEntriesFrom(input, _repeated_list_codec);
          break;
        }
      }
    }
  }

}

#endregion

#endregion Designer generated code
