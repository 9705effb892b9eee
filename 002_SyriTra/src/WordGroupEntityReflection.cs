#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// File descriptor of WordGroupEntity and WordGroupDB; the bytes are what protoc makes of Proto/WordGroupEntity.proto.
/// </summary>
public static class WordGroupEntityReflection {

  #region Descriptor
  /// <summary>
  /// The static constructor runs before the first read, so the field is already set when this
  /// returns it.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static WordGroupEntityReflection() {
    // The base64 pieces are joined and decoded into the descriptor bytes. Editing any piece by
    // hand corrupts the descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChVXb3JkR3JvdXBFbnRpdHkucHJvdG8ivgEKD1dvcmRHcm91cEVudGl0eRIK",
          "CgJJZBgBIAEoBRIMCgROYW1lGAIgASgJEg8KB1dvcmRJZHMYAyABKAkSEgoK",
          "RWZmZWN0VHlwZRgEIAEoBRIPCgdMZXZlbElkGAUgASgFEhIKCkdlbldvcmRJ",
          "ZHMYBiABKAkSFQoNR2VuV29yZHNUeXBlcxgHIAEoCRIbChNHZW5Xb3Jkc1Rl",
          "bXBsYXRlSWRzGAggASgJEhMKC0dlbkRyb3BQb3NzGAkgASgJIi0KC1dvcmRH",
          "cm91cERCEh4KBGxpc3QYASADKAsyEC5Xb3JkR3JvdXBFbnRpdHliBnByb3Rv",
          "Mw=="));
    // No dependency descriptors are passed. Each property-name array must stay in the message's
    // field order, so WordGroupEntity's nine names have to line up with the descriptor's fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::WordGroupEntity), global::WordGroupEntity.Parser, new[]{ "Id", "Name", "WordIds", "EffectType", "LevelId", "GenWordIds", "GenWordsTypes", "GenWordsTemplateIds", "GenDropPoss" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::WordGroupDB), global::WordGroupDB.Parser, new[]{ "List" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
