/*
 * Protobuf message for one buff row holding a single int32 Id: it writes field 1 only when Id is
 * nonzero, reads it back while skipping any other field, and compares, hashes and clones by Id
 * alone.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
/// <summary>
/// One buff row (BuffEntity.proto): only the Id, since nothing reads the buff table.
/// </summary>
public sealed class BuffEntity : pb::IMessage<BuffEntity>
{
  public static pb::MessageParser<BuffEntity> Parser { get; } = new pb::MessageParser<BuffEntity>(() => new BuffEntity());
  public static pbr::MessageDescriptor Descriptor => global::BuffEntityReflection.Descriptor.MessageTypes[0];
  pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
  public int Id { get; set; }

  public BuffEntity Clone() => new BuffEntity { Id = Id };
  public bool Equals(BuffEntity other) => other != null && other.Id == Id;
  public override bool Equals(object other) => Equals(other as BuffEntity);
  public override int GetHashCode() => Id;
  public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
  public void MergeFrom(BuffEntity other) { if (other != null && other.Id != 0) Id = other.Id; }
  /// <summary>
  /// Tag byte plus varint: Id 5 takes 1 + 1 = 2 bytes, Id 300 takes 1 + 2 = 3, and a zero Id takes
  /// none.
  /// </summary>
  public int CalculateSize() => Id != 0 ? 1 + pb::CodedOutputStream.ComputeInt32Size(Id) : 0;

  public void WriteTo(pb::CodedOutputStream output)
  {
    if (Id != 0) { output.WriteRawTag(8); output.WriteInt32(Id); }
  }

  public void MergeFrom(pb::CodedInputStream input)
  {
    uint tag;
    while ((tag = input.ReadTag()) != 0)
    {
      // Tag 8 is field 1 with the varint wire type, (1 << 3) | 0.
      if (tag == 8) Id = input.ReadInt32(); else input.SkipLastField();
    }
  }
}
