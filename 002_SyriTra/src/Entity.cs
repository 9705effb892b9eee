/*
 * Pooled base for a game object that spans several dots and is built from one table template, as
 * items and NPCs are. It keeps its owning chunk and its dot list, which both pool hooks clear.
 * Subclasses load their template in InitData and return themselves to the pool in Release.
 */
using System.Collections.Generic;
using GF.Common.Data;
using UnityEngine;

//策划需求，相关的文字可以都复用一个实体
public abstract class Entity : IObjectPoolItem
{
          public Chunk MyChunk { get; protected set; }
          public List<DotBase> DotBaseList = new();

          public void OnReLoad()
          {
                    foreach (var s in DotBaseList)
                              s.OnReLoad();
          }

          public void OnAlloc()
          {
                    MyChunk = null;
                    DotBaseList.Clear();
          }

          public void OnRelease()
          {
                    MyChunk = null;
                    DotBaseList.Clear();
          }

          public abstract void InitData(int templateId, Chunk chunk);

          public virtual void OnInteractive()
          {
          }

          public virtual void OnCover(Vector2Int key)
          {
          }

          public abstract void Release();
}
