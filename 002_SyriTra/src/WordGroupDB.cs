/*
 * Wraps a list of WordGroupEntity rows as one protobuf message whose only known field, number 1,
 * is repeated, so a buffer holding many rows is parsed through Parser into one WordGroupDB and
 * read through List. CalculateSize and WriteTo walk the list with one shared codec.
 * MergeFrom(CodedInputStream) appends one entity for each field-1 record and keeps any other tag
 * in _unknownFields, so a later WriteTo writes it out again.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class WordGroupDB : pb::IMessage<WordGroupDB>
{
  private static readonly pb::MessageParser<WordGroupDB> _parser = new pb::MessageParser<WordGroupDB>(() => new WordGroupDB());
  /// <summary>
  /// Stays null until a tag this class does not handle is read; the hash, size and write paths
  /// check for that null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<WordGroupDB> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 in the file descriptor's message list; WordGroupEntity takes index 0.
    get { return global::WordGroupEntityReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupDB() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupDB(WordGroupDB other) : this() {
    // Clone copies each entity in the list as well, so editing the clone's entries does not reach
    // the source.
    list_ = other.list_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public WordGroupDB Clone() {
    return new WordGroupDB(this);
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (length-delimited), so each entity is written as its own
  /// tagged, length-prefixed record.
  /// </summary>
  private static readonly pb::FieldCodec<global::WordGroupEntity> _repeated_list_codec
      = pb::FieldCodec.ForMessage(10, global::WordGroupEntity.Parser);
  /// <summary>
  /// Readonly and handed out live through List, so callers add and remove entries in place; the
  /// collection itself is never replaced.
  /// </summary>
  private readonly pbc::RepeatedField<global::WordGroupEntity> list_ = new pbc::RepeatedField<global::WordGroupEntity>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::WordGroupEntity> List {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as WordGroupDB);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(WordGroupDB other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares entries pairwise in order, so the same entities in a
    // different order are not equal.
    if(!list_.Equals(other.list_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= list_.GetHashCode();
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
    list_.WriteTo(output, _repeated_list_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    size += list_.CalculateSize(_repeated_list_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(WordGroupDB other) {
    if (other == null) {
      return;
    }
    // Appends the other message's entries after the current ones without removing duplicates, so
    // merging the same source twice doubles them.
    list_.Add(other.list_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag other than 10 is kept rather than dropped, so re-serializing the message
          // preserves it.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Each tag-10 record adds one entity, so a stream with three such records gives three
          // entries in read order.
          list_.AddEntriesFrom(input, _repeated_list_codec);
          break;
        }
      }
    }
  }
}
