/*
 * Builds, once, the protobuf file descriptor shared by WeaponsEntity and WeaponsDB in the
 * ProtobufBuffers namespace: the static constructor decodes the embedded base64 text into
 * descriptor bytes and binds them to the two generated classes, after which Descriptor hands out
 * that same object on every read. WeaponsDB.Descriptor takes message index 1 from it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtobufBuffers {
  /// <summary>
  /// File descriptor of WeaponsEntity and WeaponsDB; the bytes are what protoc makes of Proto/WeaponsEntity.proto.
  /// </summary>
  public static class WeaponsEntityReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor, so every reader sees the one instance built there.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of the class, so the decoding cost is paid
    /// a single time.
    /// </summary>
    static WeaponsEntityReflection() {
      // The pieces are joined before decoding; how the text is split carries no meaning, but
      // changing any character changes the descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNXZWFwb25zRW50aXR5LnByb3RvIogHCg1XZWFwb25zRW50aXR5EgoKAklk",
            "GAEgASgFEgwKBE5hbWUYAiABKAkSFQoNQ3Jvc3NIYWlyUGF0aBgDIAEoCRIV",
            "Cg1Dcm9zc0hhaXJTaXplGAQgASgJEhkKEUNyb3NzSGFpck1heFNjYWxlGAUg",
            "ASgCEhwKFENyb3NzSGFpclpvb21JblNjYWxlGAYgASgCEh0KFUNyb3NzSGFp",
            "clpvb21PdXRTY2FsZRgHIAEoAhIcChRDcm9zc0hhaXJab29tT3V0V2FpdBgI",
            "IAEoAhIhChlDcm9zc0hhaXJEZXN0Wm9vbUluY3JlYXNlGAkgASgCEhIKCldl",
            "YXBvblBhdGgYCiABKAkSEgoKV2VhcG9uSWNvbhgLIAEoCRITCgtBdHRhY2tQ",
            "b3dlchgMIAEoAhIVCg1Dcm9zc0hhaXJUeXBlGA0gASgFEhIKCkF0dGFja1R5",
            "cGUYDiABKAUSGgoSUmFnRG9sbEZvcmNlRmFjdG9yGA8gASgCEhoKEklzUGxh",
            "eURpZUFuaW1hdGlvbhgQIAEoCBIRCglNb3ZlU3BlZWQYESABKAISEQoJQ2Fu",
            "UmVsb2FkGBIgASgIEhQKDE1heEJ1bGxldE51bRgTIAEoBRIYChBTd2l0Y2hX",
            "ZWFwb25UaW1lGBQgASgCEhIKClJlbG9hZFRpbWUYFSABKAISFwoPQ29udGlu",
            "dW91c0NvdW50GBYgASgFEhIKClNob290U3BlZWQYFyABKAISGwoTQ29udGlu",
            "dW91c1BhdXNlVGltZRgYIAEoAhIRCglTa2lsbFRpbWUYGSABKAISJAocTm9C",
            "dWxsZXRDaGFuZ2VXZWFwb25XYWl0VGltZRgaIAEoAhIZChFOb0J1bGxldEF1",
            "ZGlvUGF0aBgbIAEoCRIQCghVbml0TGlzdBgcIAEoCRIdChVIaXRIb3N0UGxh",
            "eWVyVW5pdExpc3QYHSABKAkSGQoRQXNzb2NpYXRlQnVsbGV0SWQYHiABKAUS",
            "FgoORGVsYXlTaG9vdFRpbWUYHyABKAkSFwoPTXV6emxlSGFuZ1BvaW50GCAg",
            "ASgJEhAKCFNob290TnVtGCEgASgJEhMKC1NwcmVhZEFuZ2xlGCIgASgCEhsK",
            "E1NwcmVhZEFuZ2xlSW5jcmVhc2UYIyABKAISFQoNU3ByZWFkU3RhcnRlZBgk",
            "IAEoAhIWCg5NYXhTcHJlYWRBbmdsZRglIAEoAiIpCglXZWFwb25zREISHAoE",
            "bGlzdBgBIAMoCzIOLldlYXBvbnNFbnRpdHlCEqoCD1Byb3RvYnVmQnVmZmVy",
            "c2IGcHJvdG8z"));
      // No imported files are passed; index 0 binds WeaponsEntity with its 37 property names and
      // index 1 binds WeaponsDB's List, and each names list must match its message's fields one
      // for one and in order, so a field added to the descriptor bytes needs its name added here
      // too; the trailing nulls mean no oneofs, nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtobufBuffers.WeaponsEntity), global::ProtobufBuffers.WeaponsEntity.Parser, new[]{ "Id", "Name", "CrossHairPath", "CrossHairSize", "CrossHairMaxScale", "CrossHairZoomInScale", "CrossHairZoomOutScale", "CrossHairZoomOutWait", "CrossHairDestZoomIncrease", "WeaponPath", "WeaponIcon", "AttackPower", "CrossHairType", "AttackType", "RagDollForceFactor", "IsPlayDieAnimation", "MoveSpeed", "CanReload", "MaxBulletNum", "SwitchWeaponTime", "ReloadTime", "ContinuousCount", "ShootSpeed", "ContinuousPauseTime", "SkillTime", "NoBulletChangeWeaponWaitTime", "NoBulletAudioPath", "UnitList", "HitHostPlayerUnitList", "AssociateBulletId", "DelayShootTime", "MuzzleHangPoint", "ShootNum", "SpreadAngle", "SpreadAngleIncrease", "SpreadStarted", "MaxSpreadAngle" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtobufBuffers.WeaponsDB), global::ProtobufBuffers.WeaponsDB.Parser, new[]{ "List" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
