using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// Holds the protobuf descriptor for LevelEntity.proto, which describes the LevelEntity and LevelDB
/// message types.
/// </summary>
static public class LevelEntityReflection {

  #region Descriptor
  /// <summary>File descriptor for LevelEntity.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The static constructor runs once, before the first access to Descriptor, so the field is never
  /// read unset.
  /// </summary>
  static LevelEntityReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChFMZXZlbEVudGl0eS5wcm90byLHAQoLTGV2ZWxFbnRpdHkSCgoCSWQYASAB",
          "KAUSDAoETmFtZRgCIAEoCRIPCgdTZWN0aW9uGAMgASgJEg0KBVNjZW5lGAQg",
          "ASgJEg4KBkZsb3dJRBgFIAEoCRINCgVBd2FyZBgGIAEoCRIQCghFdmFsdWF0",
          "ZRgHIAEoCRINCgVQb3dlchgIIAEoBRIXCg9OZWVkVW5Mb2NrTGV2ZWwYCSAB",
          "KAkSEAoITmVlZFN0YXIYCiABKAUSEwoLQmxvb2RGYWN0b3IYCyABKAIiJQoH",
          "TGV2ZWxEQhIaCgRsaXN0GAEgAygLMgwuTGV2ZWxFbnRpdHliBnByb3RvMw=="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::LevelEntity), global::LevelEntity.Parser, new[]{ "Id", "Name", "Section", "Scene", "FlowID", "Award", "Evaluate", "Power", "NeedUnLockLevel", "NeedStar", "BloodFactor" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::LevelDB), global::LevelDB.Parser, new[]{ "List" }, null, null, null)
        }));
  }
  #endregion

}
