/*
 * Protobuf container for the weapons table: its List holds WeaponsEntity rows written and read as
 * repeated field 1, so a parsed file yields the rows in the order they were written.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace ProtobufBuffers {
  /// <summary>
  /// Container of the weapons table (WeaponsEntity.proto): every WeaponsEntity row in field 1.
  /// </summary>
  public sealed class WeaponsDB : pb::IMessage<WeaponsDB>
  {
    /// <summary>
    /// Tag 10 is field 1 with the length-delimited wire type, (1 &lt;&lt; 3) | 2, since each row is
    /// an embedded message.
    /// </summary>
    private static readonly pb::FieldCodec<WeaponsEntity> _repeated_list_codec = pb::FieldCodec.ForMessage(10, WeaponsEntity.Parser);
    public static pb::MessageParser<WeaponsDB> Parser { get; } = new pb::MessageParser<WeaponsDB>(() => new WeaponsDB());
    public static pbr::MessageDescriptor Descriptor => WeaponsEntityReflection.Descriptor.MessageTypes[1];
    pbr::MessageDescriptor pb::IMessage.Descriptor => Descriptor;
    public pbc::RepeatedField<WeaponsEntity> List { get; } = new pbc::RepeatedField<WeaponsEntity>();

    /// <summary>
    /// RepeatedField.Clone deep-copies the rows, so editing the copy leaves this table's rows
    /// unchanged.
    /// </summary>
    public WeaponsDB Clone() { var copy = new WeaponsDB(); copy.List.Add(List.Clone()); return copy; }
    public bool Equals(WeaponsDB other) => other != null && List.Equals(other.List);
    public override bool Equals(object other) => Equals(other as WeaponsDB);
    public override int GetHashCode() => List.GetHashCode();
    public override string ToString() => pb::JsonFormatter.ToDiagnosticString(this);
    /// <summary>
    /// Merging appends: a table of 3 rows merged with one of 2 holds 5, duplicates kept.
    /// </summary>
    public void MergeFrom(WeaponsDB other) { if (other != null) List.Add(other.List); }
    public void WriteTo(pb::CodedOutputStream output) => List.WriteTo(output, _repeated_list_codec);
    public int CalculateSize() => List.CalculateSize(_repeated_list_codec);

    public void MergeFrom(pb::CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        if (tag == 10) List.AddEntriesFrom(input, _repeated_list_codec); else input.SkipLastField();
      }
    }
  }
}
