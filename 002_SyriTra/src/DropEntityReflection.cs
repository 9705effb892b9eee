/*
 * Builds the protobuf file descriptor for DropEntity and DropDB once, in a static constructor, by
 * decoding the embedded base64 text and binding it to the two generated classes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// File descriptor of DropEntity and DropDB; the bytes are what protoc makes of Proto/DropEntity.proto.
/// </summary>
public static class DropEntityReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static DropEntityReflection() {
    // The pieces are joined before decoding, so where the text is split carries no meaning, while
    // changing any character changes the descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChBEcm9wRW50aXR5LnByb3RvItUBCgpEcm9wRW50aXR5EgoKAklkGAEgASgF",
          "EhwKFEFzc29jaWF0ZUN1cnJlbmN5SWRzGAIgASgJEhQKDEN1cnJlbmN5TnVt",
          "cxgDIAEoCRIXCg9DdXJyZW5jeVdlaWdodHMYBCABKAkSGAoQQXNzb2NpYXRl",
          "SXRlbUlkcxgFIAEoCRIQCghJdGVtTnVtcxgGIAEoCRITCgtJdGVtV2VpZ2h0",
          "cxgHIAEoCRIYChBBc3NvY2lhdGVCdWZmSWRzGAggASgJEhMKC0J1ZmZXZWln",
          "aHRzGAkgASgJIiMKBkRyb3BEQhIZCgRsaXN0GAEgAygLMgsuRHJvcEVudGl0",
          "eWIGcHJvdG8z"));
    // Index 0 binds DropEntity with its nine property names, which must match the descriptor's
    // fields one for one and in order, and index 1 binds DropDB's List; the nulls mean no oneofs,
    // nested enums, extensions or nested types.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::DropEntity), global::DropEntity.Parser, new[]{ "Id", "AssociateCurrencyIds", "CurrencyNums", "CurrencyWeights", "AssociateItemIds", "ItemNums", "ItemWeights", "AssociateBuffIds", "BuffWeights" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DropDB), global::DropDB.Parser, new[]{ "List" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
