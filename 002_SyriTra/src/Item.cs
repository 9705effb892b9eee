/*
 * An entity built from the item table. When covered, it plays sound entry 2 and asks its chunk to
 * remove all of its dots. InitData ignores template ids of zero or less, which leaves both the
 * chunk and the template unset.
 */
using SyriTra;
using UnityEngine;

public class Item : Entity
{
          public WordItemEntity MyTemplate { get; private set; }

          public override void InitData(int templateId, Chunk chunk)
          {
                    if (templateId <= 0)
                              return;
                    MyChunk = chunk;
                    MyTemplate = GameEntry.DataTable.WordItemDB.GetEntity(templateId);
          }

          public override void Release()
          {
                    MyTemplate = null;
                    GameEntry.ObjPool.Release(this);
          }

          public override void OnInteractive()
          {
          }

          public override void OnCover(Vector2Int key)
          {
                    var sound = GameEntry.DataTable.WordSoundDB.GetEntity(2);
                    GameEntry.AudioMgr.PlayMultipleSound(sound.Value, false, 1f);
                    Debug.Log("获取道具");
                    MyChunk.RemoveEntity(DotBaseList);

          }
}
