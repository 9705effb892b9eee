#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the Protobuf file descriptor that describes BulletsEntity and BulletsDB, used for
/// reflection and JSON formatting.
/// </summary>
public static class BulletsEntityReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The static constructor builds the descriptor once, on first access to this type, before any
  /// descriptor lookup can return it.
  /// </summary>
  static BulletsEntityReflection() {
    // Serialized descriptor bytes, Base64 encoded; they must match the generated message classes
    // exactly, so they are regenerated from the schema rather than edited by hand.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChNCdWxsZXRzRW50aXR5LnByb3RvIsYGCg1CdWxsZXRzRW50aXR5EgoKAklk",
            "GAEgASgFEgwKBE5hbWUYAiABKAkSFwoPSGl0YWJsZU9iamVjdElkGAMgASgF",
            "EhsKE1dhcm5pbmdPYmpIYW5nUG9pbnQYBCABKAkSFAoMV2FybmluZ1Jhbmdl",
            "GAUgASgCEhcKD0ZhbGxQb2ludFJhbmdlWBgGIAEoAhIaChJGYWxsUG9pbnRS",
            "YW5nZVpFbmQYByABKAISHAoURmFsbFBvaW50UmFuZ2VaU3RhcnQYCCABKAIS",
            "EgoKQnVsbGV0VHlwZRgJIAEoBRIRCglBc3NldFBhdGgYCiABKAkSEwoLQXR0",
            "YWNrUG93ZXIYCyABKAISEgoKRGFtYWdlVHlwZRgMIAEoBRIOCgZSYWRpdXMY",
            "DSABKAISEwoLRGFtYWdlUmFuZ2UYDiABKAISDwoHVGlwTmFtZRgPIAEoCRIb",
            "ChNIaXRFZmZlY3ROb3JtYWxQYXRoGBAgASgJEhkKEUhpdEVmZmVjdExpZmVU",
            "aW1lGBEgASgCEhcKD0hpdEVmZmVjdE9mZnNldBgSIAEoAhIdChVIaXRFZmZl",
            "Y3RXaXRoRGVhZFBhdGgYEyABKAkSIQoZSGl0RWZmZWN0V2l0aE5vSGVsbWV0",
            "UGF0aBgUIAEoCRIfChdIaXRFZmZlY3RXaXRoSGVsbWV0UGF0aBgVIAEoCRIW",
            "Cg5QaG9uZVNoYWtlVGltZRgWIAEoAhIbChNQaG9uZVNoYWtlQW1wbGl0dWRl",
            "GBcgASgFEhUKDUlzQ2FuSGVhZFNob3QYGCABKAgSEQoJSGl0TGF5ZXJzGBkg",
            "ASgJEhAKCExpZnRUaW1lGBogASgCEhgKEERpc3RhbmNlVG9IZWlnaHQYGyAB",
            "KAkSEwoLU2VsZWN0UmFuZ2UYHCABKAkSEgoKWEZseU9mZnNldBgdIAEoAhIR",
            "CglNYXhIZWlnaHQYHiABKAkSDQoFU3BlZWQYHyABKAISEAoIRmx5QXVkaW8Y",
            "ICABKAkSHwoXR3Jhdml0eURvd25BY2NlbGVyYXRpb24YISABKAISGgoSQ29y",
            "cmVjdGlvbkRpc3RhbmNlGCIgASgCEh0KFUluaGVyaXRXZWFwb25WZWxvY2l0",
            "eRgjIAEoCCIpCglCdWxsZXRzREISHAoEbGlzdBgBIAMoCzIOLkJ1bGxldHNF",
            "bnRpdHliBnByb3RvMw=="));
    // The order of GeneratedClrTypeInfo entries must follow the message order in the descriptor:
    // BulletsEntity at index 0, BulletsDB at index 1. The property-name arrays must list the
    // fields in declaration order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::BulletsEntity), global::BulletsEntity.Parser, new[]{ "Id", "Name", "HitableObjectId", "WarningObjHangPoint", "WarningRange", "FallPointRangeX", "FallPointRangeZEnd", "FallPointRangeZStart", "BulletType", "AssetPath", "AttackPower", "DamageType", "Radius", "DamageRange", "TipName", "HitEffectNormalPath", "HitEffectLifeTime", "HitEffectOffset", "HitEffectWithDeadPath", "HitEffectWithNoHelmetPath", "HitEffectWithHelmetPath", "PhoneShakeTime", "PhoneShakeAmplitude", "IsCanHeadShot", "HitLayers", "LiftTime", "DistanceToHeight", "SelectRange", "XFlyOffset", "MaxHeight", "Speed", "FlyAudio", "GravityDownAcceleration", "CorrectionDistance", "InheritWeaponVelocity" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BulletsDB), global::BulletsDB.Parser, new[]{ "List" }, null, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code
