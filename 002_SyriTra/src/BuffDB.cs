/*
 * Protobuf message type that holds a repeated list of BuffEntity records under field 1, with its
 * parser, descriptor lookup, copying, equality, hashing, size calculation and serialization.
 * Reading goes through MergeFrom(CodedInputStream), which appends each tag-10 entry to the list
 * and keeps any other tag as an unknown field. WriteTo and CalculateSize handle the list first and
 * then those unknown fields, so unrecognised data survives a read-write round trip. The shared
 * static parser builds a fresh empty instance before merging input into it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class BuffDB : pb::IMessage<BuffDB>
{
  /// <summary>
  /// One parser is shared by all callers; its factory creates an empty message, which ParseFrom
  /// then fills through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<BuffDB> _parser = new pb::MessageParser<BuffDB>(() => new BuffDB());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<BuffDB> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::BuffEntityReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BuffDB() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BuffDB(BuffDB other) : this() {
    // The list is cloned rather than shared, so changes to the copy's list leave the source's list
    // object untouched.
    list_ = other.list_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BuffDB Clone() {
    return new BuffDB(this);
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field number 1 shifted left three bits (8) plus wire type 2 for length-delimited
  /// data, and each element is decoded with BuffEntity.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::BuffEntity> _repeated_list_codec
      = pb::FieldCodec.ForMessage(10, global::BuffEntity.Parser);
  private readonly pbc::RepeatedField<global::BuffEntity> list_ = new pbc::RepeatedField<global::BuffEntity>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BuffEntity> List {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as BuffDB);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(BuffDB other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Lists compare element by element in order, and the unknown fields must match as well.
    if(!list_.Equals(other.list_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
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
    list_.WriteTo(output, _repeated_list_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += list_.CalculateSize(_repeated_list_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(BuffDB other) {
    if (other == null) {
      return;
    }
    // Merging appends the other message's entries instead of replacing them, so merging a message
    // with two entries into one with three leaves five.
    list_.Add(other.list_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags other than 10 are kept in the unknown field set rather than dropped, and WriteTo
          // writes them back out.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          list_.AddEntriesFrom(input, _repeated_list_codec);
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
