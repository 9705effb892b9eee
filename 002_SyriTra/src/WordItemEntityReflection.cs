/*
 * Builds, once, the protobuf file descriptor for WordItemEntity and WordItemDB and binds each
 * message to its CLR type, parser and property names. The static constructor decodes the
 * descriptor bytes from base64 before FromGeneratedCode links them. The empty descriptor array
 * means this file depends on no other proto file.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public static class WordItemEntityReflection {

  #region Descriptor
  /// <summary>
  /// Set only by the static constructor, which runs before the first access to Descriptor, so the
  /// getter never sees null.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  static WordItemEntityReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChRXb3JkSXRlbUVudGl0eS5wcm90byKPAgoOV29yZEl0ZW1FbnRpdHkSCgoC",
          "SWQYASABKAUSEAoISWNvblBhdGgYAiABKAkSEAoISXRlbVR5cGUYAyABKAUS",
          "EAoISXRlbU5hbWUYBCABKAkSDgoGV29yZElEGAUgASgFEg8KB0l0ZW1FZmYY",
          "BiABKAUSGQoRU3VwZXJwb3NpdGlvblR5cGUYByABKAUSFwoPU3VwZXJwb3Np",
          "dGlvblVQGAggASgFEg4KBlVzZU51bRgJIAEoBRIRCglEZWxheVRpbWUYCiAB",
          "KAUSEAoIU3RhcnRQb3MYCyABKAkSDgoGRW5kUG9zGAwgASgJEg8KB0xldmVs",
          "SUQYDSABKAUSEAoIV29yZFR5cGUYDiABKAUiKwoKV29yZEl0ZW1EQhIdCgRs",
          "aXN0GAEgAygLMg8uV29yZEl0ZW1FbnRpdHliBnByb3RvMw=="));
    // The GeneratedClrTypeInfo entries must follow the descriptor's message order, and each name
    // array must list properties in field-number order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::SyriTra.WordItemEntity), global::SyriTra.WordItemEntity.Parser, new[]{ "Id", "IconPath", "ItemType", "ItemName", "WordID", "ItemEff", "SuperpositionType", "SuperpositionUP", "UseNum", "DelayTime", "StartPos", "EndPos", "LevelID", "WordType" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SyriTra.WordItemDB), global::SyriTra.WordItemDB.Parser, new[]{ "List" }, null, null, null)
        }));
  }
  #endregion
}
