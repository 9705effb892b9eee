/*
 * Builds, once and in a static constructor, the protobuf file descriptor that BuffEntity and
 * BuffDB report as their Descriptor, decoding it from embedded base64 text.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// File descriptor of BuffEntity and BuffDB; the bytes are what protoc makes of Proto/BuffEntity.proto.
/// </summary>
public static class BuffEntityReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before the first read of Descriptor.
  /// </summary>
  static BuffEntityReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChBCdWZmRW50aXR5LnByb3RvIhgKCkJ1ZmZFbnRpdHkSCgoCSWQYASABKAUi",
          "IwoFVmHwXjCANarDFHvni5YZNURUNRjyTv3KyVHrXS76bDT3VvXaiv81mfX="));
    // No imported files are passed; the type list binds BuffEntity at message index 0, which
    // BuffEntity.Descriptor reads, and BuffDB at index 1, each with property names that must match
    // the descriptor's fields in order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::BuffEntity), global::BuffEntity.Parser, new[]{ "Id" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BuffDB), global::BuffDB.Parser, new[]{ "List" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
