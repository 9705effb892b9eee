/*
 * Holds one weapon's configuration as a Protocol Buffers message of 37 scalar fields (ints,
 * floats, bools and strings) and converts it to and from the protobuf binary wire format. Data
 * comes in through Parser or MergeFrom(CodedInputStream), which decodes each tag into the matching
 * property and keeps any unrecognised field in _unknownFields. Data goes out through WriteTo, and
 * CalculateSize must predict its byte count exactly. Every field follows proto3 default rules: 0,
 * 0F, false or an empty string counts as unset, so such values are never written, hashed or
 * merged. The copy constructor, Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom
 * overloads each walk the same field list, so a field added to one must be added to all of them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
namespace ProtobufBuffers {

  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class WeaponsEntity : pb::IMessage<WeaponsEntity>
  {
    /// <summary>
    /// Shared, stateless parser whose factory hands out a fresh default instance for each parse;
    /// the bytes are then applied to that instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<WeaponsEntity> _parser = new pb::MessageParser<WeaponsEntity>(() => new WeaponsEntity());
    /// <summary>
    /// Fields read from input whose tag matches none of the switch cases are kept here verbatim, so
    /// WriteTo can emit them again. It stays null until the first unknown field arrives, and each
    /// method that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, for example WeaponsEntity.Parser.ParseFrom(bytes), which returns a
    /// new instance and leaves any existing ones untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<WeaponsEntity> Parser { get { return _parser; } }

    /// <summary>
    /// Schema metadata for this message: the first message type in the file descriptor held by
    /// WeaponsEntityReflection. JsonFormatter and reflection-based tools use it to find field names
    /// and numbers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::ProtobufBuffers.WeaponsEntityReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Instance-level form of the descriptor that IMessage requires; it returns the same static
    /// descriptor, so all instances share one schema object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: 0, 0F, false, or "" for strings. That state serialises to
    /// zero bytes and hashes to 1.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponsEntity() {
    }

    /// <summary>
    /// Field-by-field copy. Strings are immutable in .NET, so sharing their references is enough.
    /// Only the unknown-field set needs a real clone, because it is mutable and would otherwise be
    /// shared between the two messages.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponsEntity(WeaponsEntity other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      crossHairPath_ = other.crossHairPath_;
      crossHairSize_ = other.crossHairSize_;
      crossHairMaxScale_ = other.crossHairMaxScale_;
      crossHairZoomInScale_ = other.crossHairZoomInScale_;
      crossHairZoomOutScale_ = other.crossHairZoomOutScale_;
      crossHairZoomOutWait_ = other.crossHairZoomOutWait_;
      crossHairDestZoomIncrease_ = other.crossHairDestZoomIncrease_;
      weaponPath_ = other.weaponPath_;
      weaponIcon_ = other.weaponIcon_;
      attackPower_ = other.attackPower_;
      crossHairType_ = other.crossHairType_;
      attackType_ = other.attackType_;
      ragDollForceFactor_ = other.ragDollForceFactor_;
      isPlayDieAnimation_ = other.isPlayDieAnimation_;
      moveSpeed_ = other.moveSpeed_;
      canReload_ = other.canReload_;
      maxBulletNum_ = other.maxBulletNum_;
      switchWeaponTime_ = other.switchWeaponTime_;
      reloadTime_ = other.reloadTime_;
      continuousCount_ = other.continuousCount_;
      shootSpeed_ = other.shootSpeed_;
      continuousPauseTime_ = other.continuousPauseTime_;
      skillTime_ = other.skillTime_;
      noBulletChangeWeaponWaitTime_ = other.noBulletChangeWeaponWaitTime_;
      noBulletAudioPath_ = other.noBulletAudioPath_;
      unitList_ = other.unitList_;
      hitHostPlayerUnitList_ = other.hitHostPlayerUnitList_;
      associateBulletId_ = other.associateBulletId_;
      delayShootTime_ = other.delayShootTime_;
      muzzleHangPoint_ = other.muzzleHangPoint_;
      shootNum_ = other.shootNum_;
      spreadAngle_ = other.spreadAngle_;
      spreadAngleIncrease_ = other.spreadAngleIncrease_;
      spreadStarted_ = other.spreadStarted_;
      maxSpreadAngle_ = other.maxSpreadAngle_;
      // UnknownFieldSet.Clone returns null for a null input, so a source with no unknown fields
      // gives a copy with none.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns an independent copy through the copy constructor. Changing a property on the clone
    /// never affects this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponsEntity Clone() {
      return new WeaponsEntity(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field 1, a varint-encoded int. The value 0 means unset and is skipped on the wire.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// String fields start as "" rather than null. Length checks such as Name.Length in the later
    /// methods rely on this and never guard against null.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // Assigning null throws ArgumentNullException, which keeps the rule that string fields are
        // never null.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CrossHairPath" field.</summary>
    public const int CrossHairPathFieldNumber = 3;
    /// <summary>
    /// Same string rules as Name: starts empty, rejects null, and is written only when non-empty.
    /// </summary>
    private string crossHairPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CrossHairPath {
      get { return crossHairPath_; }
      set {
        crossHairPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CrossHairSize" field.</summary>
    public const int CrossHairSizeFieldNumber = 4;
    private string crossHairSize_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CrossHairSize {
      get { return crossHairSize_; }
      set {
        crossHairSize_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CrossHairMaxScale" field.</summary>
    public const int CrossHairMaxScaleFieldNumber = 5;
    /// <summary>
    /// Float fields are written as fixed 4-byte values, not varints, so each costs its tag bytes
    /// plus exactly 4 bytes whenever it is non-zero.
    /// </summary>
    private float crossHairMaxScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CrossHairMaxScale {
      get { return crossHairMaxScale_; }
      set {
        crossHairMaxScale_ = value;
      }
    }

    /// <summary>Field number for the "CrossHairZoomInScale" field.</summary>
    public const int CrossHairZoomInScaleFieldNumber = 6;
    private float crossHairZoomInScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CrossHairZoomInScale {
      get { return crossHairZoomInScale_; }
      set {
        crossHairZoomInScale_ = value;
      }
    }

    /// <summary>Field number for the "CrossHairZoomOutScale" field.</summary>
    public const int CrossHairZoomOutScaleFieldNumber = 7;
    private float crossHairZoomOutScale_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CrossHairZoomOutScale {
      get { return crossHairZoomOutScale_; }
      set {
        crossHairZoomOutScale_ = value;
      }
    }

    /// <summary>Field number for the "CrossHairZoomOutWait" field.</summary>
    public const int CrossHairZoomOutWaitFieldNumber = 8;
    private float crossHairZoomOutWait_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CrossHairZoomOutWait {
      get { return crossHairZoomOutWait_; }
      set {
        crossHairZoomOutWait_ = value;
      }
    }

    /// <summary>Field number for the "CrossHairDestZoomIncrease" field.</summary>
    public const int CrossHairDestZoomIncreaseFieldNumber = 9;
    private float crossHairDestZoomIncrease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float CrossHairDestZoomIncrease {
      get { return crossHairDestZoomIncrease_; }
      set {
        crossHairDestZoomIncrease_ = value;
      }
    }

    /// <summary>Field number for the "WeaponPath" field.</summary>
    public const int WeaponPathFieldNumber = 10;
    private string weaponPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WeaponPath {
      get { return weaponPath_; }
      set {
        weaponPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "WeaponIcon" field.</summary>
    public const int WeaponIconFieldNumber = 11;
    private string weaponIcon_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string WeaponIcon {
      get { return weaponIcon_; }
      set {
        weaponIcon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AttackPower" field.</summary>
    public const int AttackPowerFieldNumber = 12;
    private float attackPower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float AttackPower {
      get { return attackPower_; }
      set {
        attackPower_ = value;
      }
    }

    /// <summary>Field number for the "CrossHairType" field.</summary>
    public const int CrossHairTypeFieldNumber = 13;
    /// <summary>
    /// Kept as a plain int, not an enum, so any value read from the wire is stored unchanged.
    /// </summary>
    private int crossHairType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CrossHairType {
      get { return crossHairType_; }
      set {
        crossHairType_ = value;
      }
    }

    /// <summary>Field number for the "AttackType" field.</summary>
    public const int AttackTypeFieldNumber = 14;
    private int attackType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackType {
      get { return attackType_; }
      set {
        attackType_ = value;
      }
    }

    /// <summary>Field number for the "RagDollForceFactor" field.</summary>
    public const int RagDollForceFactorFieldNumber = 15;
    private float ragDollForceFactor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float RagDollForceFactor {
      get { return ragDollForceFactor_; }
      set {
        ragDollForceFactor_ = value;
      }
    }

    /// <summary>Field number for the "IsPlayDieAnimation" field.</summary>
    public const int IsPlayDieAnimationFieldNumber = 16;
    /// <summary>
    /// Field 16, the first field whose tag needs two bytes on the wire. A false value is the
    /// default and is never written.
    /// </summary>
    private bool isPlayDieAnimation_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPlayDieAnimation {
      get { return isPlayDieAnimation_; }
      set {
        isPlayDieAnimation_ = value;
      }
    }

    /// <summary>Field number for the "MoveSpeed" field.</summary>
    public const int MoveSpeedFieldNumber = 17;
    private float moveSpeed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float MoveSpeed {
      get { return moveSpeed_; }
      set {
        moveSpeed_ = value;
      }
    }

    /// <summary>Field number for the "CanReload" field.</summary>
    public const int CanReloadFieldNumber = 18;
    private bool canReload_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CanReload {
      get { return canReload_; }
      set {
        canReload_ = value;
      }
    }

    /// <summary>Field number for the "MaxBulletNum" field.</summary>
    public const int MaxBulletNumFieldNumber = 19;
    /// <summary>
    /// Int fields use varint encoding, so their size depends on the value: 5 takes 1 byte, 300
    /// takes 2, and any negative value takes 10, because int32 is sign-extended to 64 bits.
    /// </summary>
    private int maxBulletNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxBulletNum {
      get { return maxBulletNum_; }
      set {
        maxBulletNum_ = value;
      }
    }

    /// <summary>Field number for the "SwitchWeaponTime" field.</summary>
    public const int SwitchWeaponTimeFieldNumber = 20;
    private float switchWeaponTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SwitchWeaponTime {
      get { return switchWeaponTime_; }
      set {
        switchWeaponTime_ = value;
      }
    }

    /// <summary>Field number for the "ReloadTime" field.</summary>
    public const int ReloadTimeFieldNumber = 21;
    private float reloadTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ReloadTime {
      get { return reloadTime_; }
      set {
        reloadTime_ = value;
      }
    }

    /// <summary>Field number for the "ContinuousCount" field.</summary>
    public const int ContinuousCountFieldNumber = 22;
    private int continuousCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ContinuousCount {
      get { return continuousCount_; }
      set {
        continuousCount_ = value;
      }
    }

    /// <summary>Field number for the "ShootSpeed" field.</summary>
    public const int ShootSpeedFieldNumber = 23;
    private float shootSpeed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ShootSpeed {
      get { return shootSpeed_; }
      set {
        shootSpeed_ = value;
      }
    }

    /// <summary>Field number for the "ContinuousPauseTime" field.</summary>
    public const int ContinuousPauseTimeFieldNumber = 24;
    private float continuousPauseTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ContinuousPauseTime {
      get { return continuousPauseTime_; }
      set {
        continuousPauseTime_ = value;
      }
    }

    /// <summary>Field number for the "SkillTime" field.</summary>
    public const int SkillTimeFieldNumber = 25;
    private float skillTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SkillTime {
      get { return skillTime_; }
      set {
        skillTime_ = value;
      }
    }

    /// <summary>Field number for the "NoBulletChangeWeaponWaitTime" field.</summary>
    public const int NoBulletChangeWeaponWaitTimeFieldNumber = 26;
    private float noBulletChangeWeaponWaitTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float NoBulletChangeWeaponWaitTime {
      get { return noBulletChangeWeaponWaitTime_; }
      set {
        noBulletChangeWeaponWaitTime_ = value;
      }
    }

    /// <summary>Field number for the "NoBulletAudioPath" field.</summary>
    public const int NoBulletAudioPathFieldNumber = 27;
    private string noBulletAudioPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NoBulletAudioPath {
      get { return noBulletAudioPath_; }
      set {
        noBulletAudioPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "UnitList" field.</summary>
    public const int UnitListFieldNumber = 28;
    /// <summary>
    /// Stored and sent as one opaque string. This class never splits or checks its contents; any
    /// structure inside it is up to the code that reads it.
    /// </summary>
    private string unitList_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string UnitList {
      get { return unitList_; }
      set {
        unitList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HitHostPlayerUnitList" field.</summary>
    public const int HitHostPlayerUnitListFieldNumber = 29;
    private string hitHostPlayerUnitList_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string HitHostPlayerUnitList {
      get { return hitHostPlayerUnitList_; }
      set {
        hitHostPlayerUnitList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AssociateBulletId" field.</summary>
    public const int AssociateBulletIdFieldNumber = 30;
    /// <summary>
    /// Plain int field 30. Its tag, 240, is above 127, so it costs two tag bytes.
    /// </summary>
    private int associateBulletId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AssociateBulletId {
      get { return associateBulletId_; }
      set {
        associateBulletId_ = value;
      }
    }

    /// <summary>Field number for the "DelayShootTime" field.</summary>
    public const int DelayShootTimeFieldNumber = 31;
    /// <summary>
    /// Held as a string, not a float, so Equals and GetHashCode compare its exact text rather than
    /// a numeric value.
    /// </summary>
    private string delayShootTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DelayShootTime {
      get { return delayShootTime_; }
      set {
        delayShootTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MuzzleHangPoint" field.</summary>
    public const int MuzzleHangPointFieldNumber = 32;
    private string muzzleHangPoint_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MuzzleHangPoint {
      get { return muzzleHangPoint_; }
      set {
        muzzleHangPoint_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ShootNum" field.</summary>
    public const int ShootNumFieldNumber = 33;
    /// <summary>
    /// Another string-typed field. Its tag from field number 33 upward starts with a second tag
    /// byte of 2 instead of 1.
    /// </summary>
    private string shootNum_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ShootNum {
      get { return shootNum_; }
      set {
        shootNum_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SpreadAngle" field.</summary>
    public const int SpreadAngleFieldNumber = 34;
    private float spreadAngle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SpreadAngle {
      get { return spreadAngle_; }
      set {
        spreadAngle_ = value;
      }
    }

    /// <summary>Field number for the "SpreadAngleIncrease" field.</summary>
    public const int SpreadAngleIncreaseFieldNumber = 35;
    private float spreadAngleIncrease_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SpreadAngleIncrease {
      get { return spreadAngleIncrease_; }
      set {
        spreadAngleIncrease_ = value;
      }
    }

    /// <summary>Field number for the "SpreadStarted" field.</summary>
    public const int SpreadStartedFieldNumber = 36;
    private float spreadStarted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float SpreadStarted {
      get { return spreadStarted_; }
      set {
        spreadStarted_ = value;
      }
    }

    /// <summary>Field number for the "MaxSpreadAngle" field.</summary>
    public const int MaxSpreadAngleFieldNumber = 37;
    /// <summary>
    /// Field 37, the highest field number. Its two-byte tag, 173 then 2, encodes 37 &lt;&lt; 3 | 5
    /// = 301.
    /// </summary>
    private float maxSpreadAngle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float MaxSpreadAngle {
      get { return maxSpreadAngle_; }
      set {
        maxSpreadAngle_ = value;
      }
    }

    /// <summary>
    /// Routes every object comparison to the typed overload. A non-WeaponsEntity argument becomes
    /// null through "as" and so compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as WeaponsEntity);
    }

    /// <summary>
    /// Two messages are equal when every field and the unknown-field set match. The check stops at
    /// the first difference, in field-number order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(WeaponsEntity other) {
      // A null argument is never equal, and it must be rejected before any other.Field access
      // would throw.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Shortcut for comparing an instance with itself, which skips all 37 field checks.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      // String != in C# compares content ordinally, so two distinct string objects holding the
      // same text count as equal.
      if (Name != other.Name) return false;
      if (CrossHairPath != other.CrossHairPath) return false;
      if (CrossHairSize != other.CrossHairSize) return false;
      // Floats are compared by their bit patterns, not with ==. So NaN equals a NaN with the same
      // bits, while 0F and -0F count as different, unlike with ==.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CrossHairMaxScale, other.CrossHairMaxScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CrossHairZoomInScale, other.CrossHairZoomInScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CrossHairZoomOutScale, other.CrossHairZoomOutScale)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CrossHairZoomOutWait, other.CrossHairZoomOutWait)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(CrossHairDestZoomIncrease, other.CrossHairDestZoomIncrease)) return false;
      if (WeaponPath != other.WeaponPath) return false;
      if (WeaponIcon != other.WeaponIcon) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(AttackPower, other.AttackPower)) return false;
      if (CrossHairType != other.CrossHairType) return false;
      if (AttackType != other.AttackType) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(RagDollForceFactor, other.RagDollForceFactor)) return false;
      if (IsPlayDieAnimation != other.IsPlayDieAnimation) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MoveSpeed, other.MoveSpeed)) return false;
      if (CanReload != other.CanReload) return false;
      if (MaxBulletNum != other.MaxBulletNum) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SwitchWeaponTime, other.SwitchWeaponTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ReloadTime, other.ReloadTime)) return false;
      if (ContinuousCount != other.ContinuousCount) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ShootSpeed, other.ShootSpeed)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(ContinuousPauseTime, other.ContinuousPauseTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SkillTime, other.SkillTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(NoBulletChangeWeaponWaitTime, other.NoBulletChangeWeaponWaitTime)) return false;
      if (NoBulletAudioPath != other.NoBulletAudioPath) return false;
      if (UnitList != other.UnitList) return false;
      if (HitHostPlayerUnitList != other.HitHostPlayerUnitList) return false;
      if (AssociateBulletId != other.AssociateBulletId) return false;
      if (DelayShootTime != other.DelayShootTime) return false;
      if (MuzzleHangPoint != other.MuzzleHangPoint) return false;
      if (ShootNum != other.ShootNum) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SpreadAngle, other.SpreadAngle)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SpreadAngleIncrease, other.SpreadAngleIncrease)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(SpreadStarted, other.SpreadStarted)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MaxSpreadAngle, other.MaxSpreadAngle)) return false;
      // Calls the static object.Equals(a, b): two null sets are equal, one null set is not, and
      // otherwise the sets compare their contents.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs together the hashes of the non-default fields, so it stays consistent with Equals.
    /// Default fields add nothing, and a message with only Id = 5 hashes to 1 ^ 5 = 4.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 rather than 0 means an all-default message hashes to 1.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (CrossHairPath.Length != 0) hash ^= CrossHairPath.GetHashCode();
      if (CrossHairSize.Length != 0) hash ^= CrossHairSize.GetHashCode();
      // Uses the same bitwise float comparer as Equals, so values that Equals treats as equal
      // always produce the same hash.
      if (CrossHairMaxScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CrossHairMaxScale);
      if (CrossHairZoomInScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CrossHairZoomInScale);
      if (CrossHairZoomOutScale != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CrossHairZoomOutScale);
      if (CrossHairZoomOutWait != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CrossHairZoomOutWait);
      if (CrossHairDestZoomIncrease != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(CrossHairDestZoomIncrease);
      if (WeaponPath.Length != 0) hash ^= WeaponPath.GetHashCode();
      if (WeaponIcon.Length != 0) hash ^= WeaponIcon.GetHashCode();
      if (AttackPower != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(AttackPower);
      if (CrossHairType != 0) hash ^= CrossHairType.GetHashCode();
      if (AttackType != 0) hash ^= AttackType.GetHashCode();
      if (RagDollForceFactor != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(RagDollForceFactor);
      if (IsPlayDieAnimation != false) hash ^= IsPlayDieAnimation.GetHashCode();
      if (MoveSpeed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MoveSpeed);
      if (CanReload != false) hash ^= CanReload.GetHashCode();
      if (MaxBulletNum != 0) hash ^= MaxBulletNum.GetHashCode();
      if (SwitchWeaponTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SwitchWeaponTime);
      if (ReloadTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ReloadTime);
      if (ContinuousCount != 0) hash ^= ContinuousCount.GetHashCode();
      if (ShootSpeed != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ShootSpeed);
      if (ContinuousPauseTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(ContinuousPauseTime);
      if (SkillTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SkillTime);
      if (NoBulletChangeWeaponWaitTime != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(NoBulletChangeWeaponWaitTime);
      if (NoBulletAudioPath.Length != 0) hash ^= NoBulletAudioPath.GetHashCode();
      if (UnitList.Length != 0) hash ^= UnitList.GetHashCode();
      if (HitHostPlayerUnitList.Length != 0) hash ^= HitHostPlayerUnitList.GetHashCode();
      if (AssociateBulletId != 0) hash ^= AssociateBulletId.GetHashCode();
      if (DelayShootTime.Length != 0) hash ^= DelayShootTime.GetHashCode();
      if (MuzzleHangPoint.Length != 0) hash ^= MuzzleHangPoint.GetHashCode();
      if (ShootNum.Length != 0) hash ^= ShootNum.GetHashCode();
      if (SpreadAngle != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SpreadAngle);
      if (SpreadAngleIncrease != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SpreadAngleIncrease);
      if (SpreadStarted != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(SpreadStarted);
      if (MaxSpreadAngle != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MaxSpreadAngle);
      // Unknown fields count toward the hash because Equals compares them too.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Returns the JSON diagnostic form, so the debugger display set on the class shows field names
    /// and values instead of the type name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes every non-default field in ascending field-number order, each as its tag bytes
    /// followed by the value, and then appends any kept unknown fields. The bytes written must
    /// total exactly what CalculateSize returns.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        // A tag is (field number << 3) | wire type. Here 8 = (1 << 3) | 0, marking field 1 as a
        // varint.
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        // 18 = (2 << 3) | 2: wire type 2 is length-delimited, so WriteString writes a length
        // prefix and then the UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (CrossHairPath.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CrossHairPath);
      }
      if (CrossHairSize.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(CrossHairSize);
      }
      // -0F also compares equal to 0F here, so it is skipped like 0F and parses back as 0F.
      if (CrossHairMaxScale != 0F) {
        // 45 = (5 << 3) | 5: wire type 5 is a fixed 32-bit value, which is why float fields always
        // take 4 bytes after the tag.
        output.WriteRawTag(45);
        output.WriteFloat(CrossHairMaxScale);
      }
      if (CrossHairZoomInScale != 0F) {
        output.WriteRawTag(53);
        output.WriteFloat(CrossHairZoomInScale);
      }
      if (CrossHairZoomOutScale != 0F) {
        output.WriteRawTag(61);
        output.WriteFloat(CrossHairZoomOutScale);
      }
      if (CrossHairZoomOutWait != 0F) {
        output.WriteRawTag(69);
        output.WriteFloat(CrossHairZoomOutWait);
      }
      if (CrossHairDestZoomIncrease != 0F) {
        output.WriteRawTag(77);
        output.WriteFloat(CrossHairDestZoomIncrease);
      }
      if (WeaponPath.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(WeaponPath);
      }
      if (WeaponIcon.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(WeaponIcon);
      }
      if (AttackPower != 0F) {
        // 101 = (12 << 3) | 5, a fixed32 float tag for field 12.
        output.WriteRawTag(101);
        output.WriteFloat(AttackPower);
      }
      if (CrossHairType != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(CrossHairType);
      }
      if (AttackType != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(AttackType);
      }
      if (RagDollForceFactor != 0F) {
        // 125 = (15 << 3) | 5 is the last tag value that fits in one varint byte.
        output.WriteRawTag(125);
        output.WriteFloat(RagDollForceFactor);
      }
      if (IsPlayDieAnimation != false) {
        // Field 16 gives tag 16 << 3 = 128, which needs two varint bytes: 0x80 (low seven bits 0
        // plus the continue bit), then 1.
        output.WriteRawTag(128, 1);
        output.WriteBool(IsPlayDieAnimation);
      }
      if (MoveSpeed != 0F) {
        // 17 << 3 | 5 = 141 = 128 + 13. The first byte is 13 with the continue bit set, which is
        // 141, and the second byte is 1.
        output.WriteRawTag(141, 1);
        output.WriteFloat(MoveSpeed);
      }
      if (CanReload != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(CanReload);
      }
      if (MaxBulletNum != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(MaxBulletNum);
      }
      if (SwitchWeaponTime != 0F) {
        output.WriteRawTag(165, 1);
        output.WriteFloat(SwitchWeaponTime);
      }
      if (ReloadTime != 0F) {
        output.WriteRawTag(173, 1);
        output.WriteFloat(ReloadTime);
      }
      if (ContinuousCount != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(ContinuousCount);
      }
      if (ShootSpeed != 0F) {
        output.WriteRawTag(189, 1);
        output.WriteFloat(ShootSpeed);
      }
      if (ContinuousPauseTime != 0F) {
        output.WriteRawTag(197, 1);
        output.WriteFloat(ContinuousPauseTime);
      }
      if (SkillTime != 0F) {
        output.WriteRawTag(205, 1);
        output.WriteFloat(SkillTime);
      }
      if (NoBulletChangeWeaponWaitTime != 0F) {
        output.WriteRawTag(213, 1);
        output.WriteFloat(NoBulletChangeWeaponWaitTime);
      }
      if (NoBulletAudioPath.Length != 0) {
        output.WriteRawTag(218, 1);
        output.WriteString(NoBulletAudioPath);
      }
      if (UnitList.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(UnitList);
      }
      if (HitHostPlayerUnitList.Length != 0) {
        output.WriteRawTag(234, 1);
        output.WriteString(HitHostPlayerUnitList);
      }
      if (AssociateBulletId != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(AssociateBulletId);
      }
      if (DelayShootTime.Length != 0) {
        output.WriteRawTag(250, 1);
        output.WriteString(DelayShootTime);
      }
      if (MuzzleHangPoint.Length != 0) {
        // 32 << 3 | 2 = 258 = 2 * 128 + 2. The first byte is 2 | 0x80 = 130 and the second is 2.
        output.WriteRawTag(130, 2);
        output.WriteString(MuzzleHangPoint);
      }
      if (ShootNum.Length != 0) {
        output.WriteRawTag(138, 2);
        output.WriteString(ShootNum);
      }
      if (SpreadAngle != 0F) {
        output.WriteRawTag(149, 2);
        output.WriteFloat(SpreadAngle);
      }
      if (SpreadAngleIncrease != 0F) {
        output.WriteRawTag(157, 2);
        output.WriteFloat(SpreadAngleIncrease);
      }
      if (SpreadStarted != 0F) {
        output.WriteRawTag(165, 2);
        output.WriteFloat(SpreadStarted);
      }
      if (MaxSpreadAngle != 0F) {
        // 37 << 3 | 5 = 301 = 2 * 128 + 45. The first byte is 45 | 0x80 = 173 and the second is 2.
        output.WriteRawTag(173, 2);
        output.WriteFloat(MaxSpreadAngle);
      }
      // Unknown fields are written last, after all known fields, so data this schema does not
      // recognise still survives a parse-and-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Predicts the exact encoded length without writing anything, by mirroring each branch of
    /// WriteTo as tag bytes plus value bytes. If the two disagree, length-prefixed output built
    /// from this size will be wrong.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // One tag byte plus the varint length of the value, for example 1 + 1 = 2 bytes when Id is
        // 5.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        // ComputeStringSize covers the length prefix and the UTF-8 bytes, so "AK" costs 1 + 2 = 3,
        // and with the tag the field costs 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (CrossHairPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CrossHairPath);
      }
      if (CrossHairSize.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CrossHairSize);
      }
      if (CrossHairMaxScale != 0F) {
        // One tag byte plus a fixed 4-byte float, matching wire type 5 in WriteTo.
        size += 1 + 4;
      }
      if (CrossHairZoomInScale != 0F) {
        size += 1 + 4;
      }
      if (CrossHairZoomOutScale != 0F) {
        size += 1 + 4;
      }
      if (CrossHairZoomOutWait != 0F) {
        size += 1 + 4;
      }
      if (CrossHairDestZoomIncrease != 0F) {
        size += 1 + 4;
      }
      if (WeaponPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WeaponPath);
      }
      if (WeaponIcon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(WeaponIcon);
      }
      if (AttackPower != 0F) {
        size += 1 + 4;
      }
      if (CrossHairType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CrossHairType);
      }
      if (AttackType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttackType);
      }
      if (RagDollForceFactor != 0F) {
        size += 1 + 4;
      }
      if (IsPlayDieAnimation != false) {
        // Fields 16 and above need a two-byte tag. A true bool is always encoded as a single
        // varint byte.
        size += 2 + 1;
      }
      if (MoveSpeed != 0F) {
        size += 2 + 4;
      }
      if (CanReload != false) {
        size += 2 + 1;
      }
      if (MaxBulletNum != 0) {
        // Two tag bytes plus the varint value, for example 2 + 10 = 12 bytes when MaxBulletNum is
        // -1.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxBulletNum);
      }
      if (SwitchWeaponTime != 0F) {
        size += 2 + 4;
      }
      if (ReloadTime != 0F) {
        size += 2 + 4;
      }
      if (ContinuousCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(ContinuousCount);
      }
      if (ShootSpeed != 0F) {
        size += 2 + 4;
      }
      if (ContinuousPauseTime != 0F) {
        size += 2 + 4;
      }
      if (SkillTime != 0F) {
        size += 2 + 4;
      }
      if (NoBulletChangeWeaponWaitTime != 0F) {
        size += 2 + 4;
      }
      if (NoBulletAudioPath.Length != 0) {
        // Two tag bytes, a length prefix and the UTF-8 bytes of the string.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(NoBulletAudioPath);
      }
      if (UnitList.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UnitList);
      }
      if (HitHostPlayerUnitList.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(HitHostPlayerUnitList);
      }
      if (AssociateBulletId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AssociateBulletId);
      }
      if (DelayShootTime.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(DelayShootTime);
      }
      if (MuzzleHangPoint.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MuzzleHangPoint);
      }
      if (ShootNum.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ShootNum);
      }
      if (SpreadAngle != 0F) {
        size += 2 + 4;
      }
      if (SpreadAngleIncrease != 0F) {
        size += 2 + 4;
      }
      if (SpreadStarted != 0F) {
        size += 2 + 4;
      }
      if (MaxSpreadAngle != 0F) {
        size += 2 + 4;
      }
      // Adds the exact bytes WriteTo will emit for the kept unknown fields.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the fields that are non-default in other, so a merge can set a value but never
    /// clear one. With this.Id = 5 and other.Id = 0, Id stays 5.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(WeaponsEntity other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        // Goes through the property setter, so string fields still pass the null check, though
        // values taken from other are never null.
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.CrossHairPath.Length != 0) {
        CrossHairPath = other.CrossHairPath;
      }
      if (other.CrossHairSize.Length != 0) {
        CrossHairSize = other.CrossHairSize;
      }
      if (other.CrossHairMaxScale != 0F) {
        CrossHairMaxScale = other.CrossHairMaxScale;
      }
      if (other.CrossHairZoomInScale != 0F) {
        CrossHairZoomInScale = other.CrossHairZoomInScale;
      }
      if (other.CrossHairZoomOutScale != 0F) {
        CrossHairZoomOutScale = other.CrossHairZoomOutScale;
      }
      if (other.CrossHairZoomOutWait != 0F) {
        CrossHairZoomOutWait = other.CrossHairZoomOutWait;
      }
      if (other.CrossHairDestZoomIncrease != 0F) {
        CrossHairDestZoomIncrease = other.CrossHairDestZoomIncrease;
      }
      if (other.WeaponPath.Length != 0) {
        WeaponPath = other.WeaponPath;
      }
      if (other.WeaponIcon.Length != 0) {
        WeaponIcon = other.WeaponIcon;
      }
      if (other.AttackPower != 0F) {
        AttackPower = other.AttackPower;
      }
      if (other.CrossHairType != 0) {
        CrossHairType = other.CrossHairType;
      }
      if (other.AttackType != 0) {
        AttackType = other.AttackType;
      }
      if (other.RagDollForceFactor != 0F) {
        RagDollForceFactor = other.RagDollForceFactor;
      }
      if (other.IsPlayDieAnimation != false) {
        IsPlayDieAnimation = other.IsPlayDieAnimation;
      }
      if (other.MoveSpeed != 0F) {
        MoveSpeed = other.MoveSpeed;
      }
      if (other.CanReload != false) {
        CanReload = other.CanReload;
      }
      if (other.MaxBulletNum != 0) {
        MaxBulletNum = other.MaxBulletNum;
      }
      if (other.SwitchWeaponTime != 0F) {
        SwitchWeaponTime = other.SwitchWeaponTime;
      }
      if (other.ReloadTime != 0F) {
        ReloadTime = other.ReloadTime;
      }
      if (other.ContinuousCount != 0) {
        ContinuousCount = other.ContinuousCount;
      }
      if (other.ShootSpeed != 0F) {
        ShootSpeed = other.ShootSpeed;
      }
      if (other.ContinuousPauseTime != 0F) {
        ContinuousPauseTime = other.ContinuousPauseTime;
      }
      if (other.SkillTime != 0F) {
        SkillTime = other.SkillTime;
      }
      if (other.NoBulletChangeWeaponWaitTime != 0F) {
        NoBulletChangeWeaponWaitTime = other.NoBulletChangeWeaponWaitTime;
      }
      if (other.NoBulletAudioPath.Length != 0) {
        NoBulletAudioPath = other.NoBulletAudioPath;
      }
      if (other.UnitList.Length != 0) {
        UnitList = other.UnitList;
      }
      if (other.HitHostPlayerUnitList.Length != 0) {
        HitHostPlayerUnitList = other.HitHostPlayerUnitList;
      }
      if (other.AssociateBulletId != 0) {
        AssociateBulletId = other.AssociateBulletId;
      }
      if (other.DelayShootTime.Length != 0) {
        DelayShootTime = other.DelayShootTime;
      }
      if (other.MuzzleHangPoint.Length != 0) {
        MuzzleHangPoint = other.MuzzleHangPoint;
      }
      if (other.ShootNum.Length != 0) {
        ShootNum = other.ShootNum;
      }
      if (other.SpreadAngle != 0F) {
        SpreadAngle = other.SpreadAngle;
      }
      if (other.SpreadAngleIncrease != 0F) {
        SpreadAngleIncrease = other.SpreadAngleIncrease;
      }
      if (other.SpreadStarted != 0F) {
        SpreadStarted = other.SpreadStarted;
      }
      if (other.MaxSpreadAngle != 0F) {
        MaxSpreadAngle = other.MaxSpreadAngle;
      }
      // Combines both unknown-field sets. If other has none, the existing set is kept unchanged.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns the full decoded tag, field number and wire type together, so the cases
      // below use the same numbers that WriteTo writes, such as 258 for field 32.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number sent with an unexpected wire
            // type, is kept in _unknownFields instead of being dropped or rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Tag 8 is field 1 as a varint. A wire value of 0 is also stored, which simply leaves
            // Id at its default.
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            // ReadString decodes the length-prefixed UTF-8 bytes and never returns null, so the
            // setter's null check always passes here.
            Name = input.ReadString();
            break;
          }
          case 26: {
            CrossHairPath = input.ReadString();
            break;
          }
          case 34: {
            CrossHairSize = input.ReadString();
            break;
          }
          case 45: {
            // Tag 45 is field 5 as fixed32. ReadFloat consumes exactly 4 bytes.
            CrossHairMaxScale = input.ReadFloat();
            break;
          }
          case 53: {
            CrossHairZoomInScale = input.ReadFloat();
            break;
          }
          case 61: {
            CrossHairZoomOutScale = input.ReadFloat();
            break;
          }
          case 69: {
            CrossHairZoomOutWait = input.ReadFloat();
            break;
          }
          case 77: {
            CrossHairDestZoomIncrease = input.ReadFloat();
            break;
          }
          case 82: {
            WeaponPath = input.ReadString();
            break;
          }
          case 90: {
            WeaponIcon = input.ReadString();
            break;
          }
          case 101: {
            AttackPower = input.ReadFloat();
            break;
          }
          case 104: {
            CrossHairType = input.ReadInt32();
            break;
          }
          case 112: {
            AttackType = input.ReadInt32();
            break;
          }
          case 125: {
            RagDollForceFactor = input.ReadFloat();
            break;
          }
          case 128: {
            // Case 128 is the full two-byte tag of field 16 after decoding, not its first byte on
            // the wire.
            IsPlayDieAnimation = input.ReadBool();
            break;
          }
          case 141: {
            MoveSpeed = input.ReadFloat();
            break;
          }
          case 144: {
            CanReload = input.ReadBool();
            break;
          }
          case 152: {
            MaxBulletNum = input.ReadInt32();
            break;
          }
          case 165: {
            SwitchWeaponTime = input.ReadFloat();
            break;
          }
          case 173: {
            ReloadTime = input.ReadFloat();
            break;
          }
          case 176: {
            ContinuousCount = input.ReadInt32();
            break;
          }
          case 189: {
            ShootSpeed = input.ReadFloat();
            break;
          }
          case 197: {
            ContinuousPauseTime = input.ReadFloat();
            break;
          }
          case 205: {
            SkillTime = input.ReadFloat();
            break;
          }
          case 213: {
            NoBulletChangeWeaponWaitTime = input.ReadFloat();
            break;
          }
          case 218: {
            NoBulletAudioPath = input.ReadString();
            break;
          }
          case 226: {
            UnitList = input.ReadString();
            break;
          }
          case 234: {
            HitHostPlayerUnitList = input.ReadString();
            break;
          }
          case 240: {
            AssociateBulletId = input.ReadInt32();
            break;
          }
          case 250: {
            DelayShootTime = input.ReadString();
            break;
          }
          case 258: {
            // 258 is field 32 with wire type 2, the decoded form of the bytes 130, 2 that WriteTo
            // writes.
            MuzzleHangPoint = input.ReadString();
            break;
          }
          case 266: {
            ShootNum = input.ReadString();
            break;
          }
          case 277: {
            SpreadAngle = input.ReadFloat();
            break;
          }
          case 285: {
            SpreadAngleIncrease = input.ReadFloat();
            break;
          }
          case 293: {
            SpreadStarted = input.ReadFloat();
            break;
          }
          case 301: {
            // Tag 301 is field 37 as fixed32. After this case the loop reads the next tag, or
            // stops when ReadTag returns 0.
            MaxSpreadAngle = input.ReadFloat();
            break;
          }
        }
      }
    }

  }

  #endregion

}
