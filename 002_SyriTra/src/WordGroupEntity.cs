/*
 * Represents one word-group row as a proto3 message of nine scalar fields: Id, EffectType and
 * LevelId as int32 and the other six as strings. It also has the usual protobuf members for
 * copying, comparing, sizing, writing and reading. Each field follows the proto3 default rule: 0
 * or an empty string counts as unset, so WriteTo and CalculateSize skip it, GetHashCode ignores
 * it, and MergeFrom(WordGroupEntity) does not copy it over. CalculateSize and WriteTo must agree
 * field by field, because a container such as WordGroupDB writes each entity's length before its
 * bytes. Tags the reader does not know are held in _unknownFields and written after the known
 * fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class WordGroupEntity : pb::IMessage<WordGroupEntity>
{
  private static readonly pb::MessageParser<WordGroupEntity> _parser = new pb::MessageParser<WordGroupEntity>(() => new WordGroupEntity());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<WordGroupEntity> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 of the reflection file descriptor; the container WordGroupDB sits at index 1.
    get { return global::WordGroupEntityReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupEntity() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupEntity(WordGroupEntity other) : this() {
    // .NET strings are immutable, so sharing their references still gives the copy independent
    // values; only the unknown-field set is cloned separately.
    id_ = other.id_;
    name_ = other.name_;
    wordIds_ = other.wordIds_;
    effectType_ = other.effectType_;
    levelId_ = other.levelId_;
    genWordIds_ = other.genWordIds_;
    genWordsTypes_ = other.genWordsTypes_;
    genWordsTemplateIds_ = other.genWordsTemplateIds_;
    genDropPoss_ = other.genDropPoss_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupEntity Clone() {
    return new WordGroupEntity(this);
  }

  /// <summary>
  /// Field numbers 1 to 9 are all below 16, so each tag fits in one byte; that byte is the 1 added
  /// for each field in CalculateSize.
  /// </summary>
  public const int IdFieldNumber = 1;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  public const int NameFieldNumber = 2;
  /// <summary>
  /// Starts as an empty string rather than null, so the Length checks elsewhere need no null guard.
  /// </summary>
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, keeping the never-null rule that
      // Equals, GetHashCode, WriteTo and MergeFrom depend on.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int WordIdsFieldNumber = 3;
  private string wordIds_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string WordIds {
    get { return wordIds_; }
    set {
      wordIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int EffectTypeFieldNumber = 4;
  private int effectType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int EffectType {
    get { return effectType_; }
    set {
      effectType_ = value;
    }
  }

  public const int LevelIdFieldNumber = 5;
  private int levelId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int LevelId {
    get { return levelId_; }
    set {
      levelId_ = value;
    }
  }

  public const int GenWordIdsFieldNumber = 6;
  private string genWordIds_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GenWordIds {
    get { return genWordIds_; }
    set {
      genWordIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int GenWordsTypesFieldNumber = 7;
  private string genWordsTypes_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GenWordsTypes {
    get { return genWordsTypes_; }
    set {
      genWordsTypes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int GenWordsTemplateIdsFieldNumber = 8;
  private string genWordsTemplateIds_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GenWordsTemplateIds {
    get { return genWordsTemplateIds_; }
    set {
      genWordsTemplateIds_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int GenDropPossFieldNumber = 9;
  private string genDropPoss_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GenDropPoss {
    get { return genDropPoss_; }
    set {
      genDropPoss_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as WordGroupEntity);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(WordGroupEntity other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    // String == compares contents, not references, so a copy made by the copy constructor or
    // parsed from bytes compares equal.
    if (Name != other.Name) return false;
    if (WordIds != other.WordIds) return false;
    if (EffectType != other.EffectType) return false;
    if (LevelId != other.LevelId) return false;
    if (GenWordIds != other.GenWordIds) return false;
    if (GenWordsTypes != other.GenWordsTypes) return false;
    if (GenWordsTemplateIds != other.GenWordsTemplateIds) return false;
    if (GenDropPoss != other.GenDropPoss) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping default values means an unset field and one set to 0 or "" give the same hash; this
    // matches Equals, which cannot tell them apart either.
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (WordIds.Length != 0) hash ^= WordIds.GetHashCode();
    if (EffectType != 0) hash ^= EffectType.GetHashCode();
    if (LevelId != 0) hash ^= LevelId.GetHashCode();
    if (GenWordIds.Length != 0) hash ^= GenWordIds.GetHashCode();
    if (GenWordsTypes.Length != 0) hash ^= GenWordsTypes.GetHashCode();
    if (GenWordsTemplateIds.Length != 0) hash ^= GenWordsTemplateIds.GetHashCode();
    if (GenDropPoss.Length != 0) hash ^= GenDropPoss.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 8 is field 1 with wire type 0 (varint); the string fields use wire type 2, for example
    // 18 = 2<<3 | 2 for Name.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    // An empty field is not written at all, and a reader then sees the default, so the round trip
    // still gives an equal message.
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (WordIds.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(WordIds);
    }
    if (EffectType != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(EffectType);
    }
    if (LevelId != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(LevelId);
    }
    if (GenWordIds.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(GenWordIds);
    }
    if (GenWordsTypes.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(GenWordsTypes);
    }
    if (GenWordsTemplateIds.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(GenWordsTemplateIds);
    }
    if (GenDropPoss.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(GenDropPoss);
    }
    // Unknown fields come last, after the known fields in ascending field-number order.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      // For example, Id = 5 takes 1 tag byte plus 1 varint byte, 2 in all; a negative int32 is
      // sign-extended to 10 varint bytes, so it takes 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Name.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix, so Name =
      // "abc" adds 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (WordIds.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(WordIds);
    }
    if (EffectType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(EffectType);
    }
    if (LevelId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LevelId);
    }
    if (GenWordIds.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GenWordIds);
    }
    if (GenWordsTypes.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GenWordsTypes);
    }
    if (GenWordsTemplateIds.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GenWordsTemplateIds);
    }
    if (GenDropPoss.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GenDropPoss);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(WordGroupEntity other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge cannot reset a field to 0 or an empty string;
    // to reset one, assign it directly.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.WordIds.Length != 0) {
      WordIds = other.WordIds;
    }
    if (other.EffectType != 0) {
      EffectType = other.EffectType;
    }
    if (other.LevelId != 0) {
      LevelId = other.LevelId;
    }
    if (other.GenWordIds.Length != 0) {
      GenWordIds = other.GenWordIds;
    }
    if (other.GenWordsTypes.Length != 0) {
      GenWordsTypes = other.GenWordsTypes;
    }
    if (other.GenWordsTemplateIds.Length != 0) {
      GenWordsTemplateIds = other.GenWordsTemplateIds;
    }
    if (other.GenDropPoss.Length != 0) {
      GenDropPoss = other.GenDropPoss;
    }
    // Unknown fields from both messages are combined, not replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Tags that match no case below, including a known field number sent with an unexpected
          // wire type, are stored as unknown and survive re-serialization.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a field appears more than once in the stream, each read overwrites the last, so the
          // final occurrence wins.
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          WordIds = input.ReadString();
          break;
        }
        case 32: {
          EffectType = input.ReadInt32();
          break;
        }
        case 40: {
          LevelId = input.ReadInt32();
          break;
        }
        case 50: {
          GenWordIds = input.ReadString();
          break;
        }
        case 58: {
          GenWordsTypes = input.ReadString();
          break;
        }
        case 66: {
          GenWordsTemplateIds = input.ReadString();
          break;
        }
        case 74: {
          GenDropPoss = input.ReadString();
          break;
        }
      }
    }
  }

}
