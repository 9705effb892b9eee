#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the descriptor for the enemy table schema, built once when the type is first used.
/// </summary>
public static class EnemyEntityReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;
  static EnemyEntityReflection() {
    // The serialized schema is embedded as base64. Changing it by hand without matching the
    // EnemyEntity and EnemyDB code breaks reflection.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChFFbmVteUVudGl0eS5wcm90byKFAwoLRW5lbXlFbnRpdHkSCgoCSWQYASAB",
          "KAUSDAoETmFtZRgCIAEoCRIRCglFbmVteURlc2MYAyABKAkSFgoOUm9sZVBy",
          "ZWZhYlBhdGgYBCABKAkSCgoCSFAYBSABKAUSEQoJV2Fsa1NwZWVkGAYgASgC",
          "EhEKCVJvbGxTcGVlZBgHIAEoAhIQCghSdW5TcGVlZBgIIAEoAhIRCglSYW5n",
          "ZVZpZXcYCSABKAUSGQoRQXR0YWNrUHJlcGFyZVRpbWUYCiABKAISFgoOQXR0",
          "YWNrSW50ZXJ2YWwYCyABKAISGAoQQXR0YWNrU2tpbGxBcnJheRgMIAEoCRIR",
          "CglIdXJ0QXVkaW8YDSABKAkSHgoWQXR0YWNrQW5pUmVsYXRlQWxsVGltZRgO",
          "IAEoAhIQCghEaWVBdWRpbxgPIAEoCRIQCghXZWFwb25JZBgQIAEoCRIPCgdE",
          "cm9wSWRzGBEgASgFEhIKCkh1cnRFZmZlY3QYEiABKAkSEQoJRGllRWZmZWN0",
          "GBMgASgJIiUKB0VuZW15REISGgoEbGlzdBgBIAMoCzIMLkVuZW15RW50aXR5",
          "YgZwcm90bzM="));
    // The schema has no imported files, hence the empty dependency array. The property name lists
    // must follow the field order of each message.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::EnemyEntity), global::EnemyEntity.Parser, new[]{ "Id", "Name", "EnemyDesc", "RolePrefabPath", "HP", "WalkSpeed", "RollSpeed", "RunSpeed", "RangeView", "AttackPrepareTime", "AttackInterval", "AttackSkillArray", "HurtAudio", "AttackAniRelateAllTime", "DieAudio", "WeaponId", "DropIds", "HurtEffect", "DieEffect" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::EnemyDB), global::EnemyDB.Parser, new[]{ "List" }, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
