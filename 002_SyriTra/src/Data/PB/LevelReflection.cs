#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Data.PB {

  /// <summary>Holder for reflection information generated from level.proto</summary>
  public static partial class LevelReflection {

    #region Descriptor
    /// <summary>File descriptor for level.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Never null once the static constructor has finished.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first access to Descriptor. If parsing throws here, the class fails
    /// with TypeInitializationException and stays unusable for the rest of the process.
    /// </summary>
    static LevelReflection() {
      // The concatenated text is one serialized descriptor, so editing any fragment breaks
      // parsing.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgtsZXZlbC5wcm90bxIHRGF0YS5QQiKrBQoJTGV2ZWxHcmlkEgoKAklkGAEg",
            "ASgFEgwKBE5hbWUYAiABKAkSDQoFV2lkdGgYAyABKAUSDgoGSGVpZ2h0GAQg",
            "ASgFEisKB0dyaWRQb3MYBSABKAsyGi5EYXRhLlBCLkxldmVsR3JpZC5WZWN0",
            "b3IyEh0KFUJhY2tncm91bmRnU3ByaXRlUGF0aBgGIAEoCRIXCg9CYWNrZ3Jv",
            "dW5kV2lkdGgYCCABKAISGAoQQmFja2dyb3VuZEhlaWdodBgJIAEoAhI2Cg5T",
            "dGF0aWNUaWxlTGlzdBgKIAMoCzIeLkRhdGEuUEIuTGV2ZWxHcmlkLk9uZVRp",
            "bGVEYXRhEjcKD0R5bmFtaWNUaWxlTGlzdBgLIAMoCzIeLkRhdGEuUEIuTGV2",
            "ZWxHcmlkLk9uZVRpbGVEYXRhEhYKDkJhY2tncm91bmRQb3NYGAwgASgCEhYK",
            "DkJhY2tncm91bmRQb3NZGA0gASgCGh8KB1ZlY3RvcjISCQoBWBgBIAEoBRIJ",
            "CgFZGAIgASgFGq0BCgtPbmVUaWxlRGF0YRIKCgJJZBgBIAEoBRIrCgdHcmlk",
            "UG9zGAIgASgLMhouRGF0YS5QQi5MZXZlbEdyaWQuVmVjdG9yMhIUCgxTb3J0",
            "aW5nTGF5ZXIYAyABKAUSKQoEVHlwZRgEIAEoDjIbLkRhdGEuUEIuTGV2ZWxH",
            "cmlkLldvcmRUeXBlEhAKCEVudGl0eUlkGAUgASgFEhIKClRlbXBsYXRlSWQY",
            "BiABKAUidAoIV29yZFR5cGUSCAoETm9uZRAAEgcKA05wYxABEgsKB01vbnN0",
            "ZXIQAhIKCgZQbGF5ZXIQAxIKCgZQb3J0YWwQBBIJCgVIb3JzZRAFEgoKBldl",
            "YXBvbhAGEggKBEl0ZW0QBxIPCgtPbmx5Q2FuUHVzaBAIYgZwcm90bzM="));
      // Reflection pairs each name array with the descriptor's fields by position. Keep every list
      // in descriptor order: the twelve LevelGrid properties, the nested types Vector2 then
      // OneTileData, and the single enum WordType. The empty dependency array means this schema
      // imports no other files.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Data.PB.LevelGrid), global::Data.PB.LevelGrid.Parser, new[]{ "Id", "Name", "Width", "Height", "GridPos", "BackgroundgSpritePath", "BackgroundWidth", "BackgroundHeight", "StaticTileList", "DynamicTileList", "BackgroundPosX", "BackgroundPosY" }, null, new[]{ typeof(global::Data.PB.LevelGrid.Types.WordType) }, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Data.PB.LevelGrid.Types.Vector2), global::Data.PB.LevelGrid.Types.Vector2.Parser, new[]{ "X", "Y" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Data.PB.LevelGrid.Types.OneTileData), global::Data.PB.LevelGrid.Types.OneTileData.Parser, new[]{ "Id", "GridPos", "SortingLayer", "Type", "EntityId", "TemplateId" }, null, null, null)})
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
