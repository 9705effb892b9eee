/*
 * Loads the "Bullets" data table from a Protobuf-encoded byte buffer into the model's list and its
 * Id-keyed dictionary. LoadList parses the buffer as a BulletsDB message and copies each record
 * field by field into a new BulletsEntity. It stores that entity in both collections. Once every
 * row is stored, it raises the OnLoadOneDataTableComplete event, which carries the table name.
 */
using SyriTra;
using GF.DataTable;
using System.Collections.Generic;

public class BulletsDBModel : DataTableDBModelBase<BulletsDBModel, BulletsEntity>
{
    /// <summary>
    /// LoadList also places this table name into the completion event's user data.
    /// </summary>
    public override string DataTableName => "Bullets";
    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        //------------------------------------在此修改加载过程-------------------------------------

        BulletsDB BulletsEntityS = BulletsDB.Parser.ParseFrom(buffer);
        // An empty buffer parses to a message with no entries, so the loop does not run and only
        // the completion event is sent.
        for (int i = 0; i < BulletsEntityS.List.Count; i++)
        {
            // Each row gets its own BulletsEntity built from the parsed record, so the stored
            // entities are separate objects from the parsed BulletsDB message.
            BulletsEntity bulletsEntity = new BulletsEntity();
            bulletsEntity.Id = BulletsEntityS.List[i].Id;
            bulletsEntity.Name = BulletsEntityS.List[i].Name;
            bulletsEntity.HitableObjectId = BulletsEntityS.List[i].HitableObjectId;
            bulletsEntity.WarningObjHangPoint = BulletsEntityS.List[i].WarningObjHangPoint;
            bulletsEntity.WarningRange = BulletsEntityS.List[i].WarningRange;
            bulletsEntity.FallPointRangeX = BulletsEntityS.List[i].FallPointRangeX;
            bulletsEntity.FallPointRangeZEnd = BulletsEntityS.List[i].FallPointRangeZEnd;
            bulletsEntity.FallPointRangeZStart = BulletsEntityS.List[i].FallPointRangeZStart;
            bulletsEntity.BulletType = BulletsEntityS.List[i].BulletType;
            bulletsEntity.AssetPath = BulletsEntityS.List[i].AssetPath;
            bulletsEntity.AttackPower = BulletsEntityS.List[i].AttackPower;
            bulletsEntity.DamageType = BulletsEntityS.List[i].DamageType;
            bulletsEntity.Radius = BulletsEntityS.List[i].Radius;
            bulletsEntity.DamageRange = BulletsEntityS.List[i].DamageRange;
            bulletsEntity.TipName = BulletsEntityS.List[i].TipName;
            bulletsEntity.HitEffectNormalPath = BulletsEntityS.List[i].HitEffectNormalPath;
            bulletsEntity.HitEffectLifeTime = BulletsEntityS.List[i].HitEffectLifeTime;  
            bulletsEntity.HitEffectOffset = BulletsEntityS.List[i].HitEffectOffset;  
            bulletsEntity.HitEffectWithDeadPath = BulletsEntityS.List[i].HitEffectWithDeadPath;
            bulletsEntity.HitEffectWithNoHelmetPath = BulletsEntityS.List[i].HitEffectWithNoHelmetPath;
            bulletsEntity.HitEffectWithHelmetPath = BulletsEntityS.List[i].HitEffectWithHelmetPath;
            bulletsEntity.PhoneShakeTime = BulletsEntityS.List[i].PhoneShakeTime;
            bulletsEntity.PhoneShakeAmplitude = BulletsEntityS.List[i].PhoneShakeAmplitude;
            bulletsEntity.IsCanHeadShot = BulletsEntityS.List[i].IsCanHeadShot;
            bulletsEntity.HitLayers = BulletsEntityS.List[i].HitLayers;
            bulletsEntity.LiftTime = BulletsEntityS.List[i].LiftTime;
            bulletsEntity.DistanceToHeight = BulletsEntityS.List[i].DistanceToHeight;
            bulletsEntity.SelectRange = BulletsEntityS.List[i].SelectRange;
            bulletsEntity.XFlyOffset = BulletsEntityS.List[i].XFlyOffset;
            bulletsEntity.MaxHeight = BulletsEntityS.List[i].MaxHeight;
            bulletsEntity.Speed = BulletsEntityS.List[i].Speed;
            bulletsEntity.FlyAudio = BulletsEntityS.List[i].FlyAudio;
            bulletsEntity.GravityDownAcceleration = BulletsEntityS.List[i].GravityDownAcceleration;
            bulletsEntity.CorrectionDistance = BulletsEntityS.List[i].CorrectionDistance;
            bulletsEntity.InheritWeaponVelocity = BulletsEntityS.List[i].InheritWeaponVelocity;
            // The list keeps every row in buffer order, including rows that share an Id.
            m_List.Add(bulletsEntity);
            // Indexer assignment means a repeated Id replaces the earlier dictionary entry without
            // throwing; with two rows of Id 5, the list holds both and the dictionary holds only
            // the second.
            m_Dic[bulletsEntity.Id] = bulletsEntity;
        }

        // The event is sent only after the loop, so a listener that reacts to it finds every row
        // already in the list and dictionary; the event is marked for manual triggering.
        SyriTra.GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<GF.Core.Event.EventLoadDataTableUserData>().SetDataTableName(DataTableName), GF.Core.Event.UpdateMethod.ManualTrigger);
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
        // 保留，暂时未用到
    }
}
