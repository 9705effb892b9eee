// Stand-in for the in-house framework (GF): data-table models that read Resources "DataTable/<name>.bytes" and keep the
// rows as a list and by id, and the (empty) system-table manager.
using System;
using System.Collections.Generic;
using GF.Common.IO;
using UnityEngine;

namespace GF.DataTable
{
    /// <summary>How a table's bytes are encoded.</summary>
    public enum DataTableBytesType
    {
        Protobuf = 1,
    }

    public interface IDataTableDBModel
    {
        void LoadData();
        void Clear();
    }

    public abstract class DataTableDBModelBase<TModel, TEntity> : IDataTableDBModel where TEntity : class
    {
        protected List<TEntity> m_List = new List<TEntity>();
        protected Dictionary<int, TEntity> m_Dic = new Dictionary<int, TEntity>();

        public abstract string DataTableName { get; }
        public abstract DataTableBytesType DataTableBinaryType { get; }
        protected abstract void LoadList(byte[] buffer);
        protected abstract void LoadList(BetterMemoryStream ms);

        public TEntity GetEntity(int id) => m_Dic.TryGetValue(id, out var e) ? e : null;
        public List<TEntity> GetList() => m_List;

        /// <summary>Reads Assets/Resources/DataTable/&lt;DataTableName&gt;.bytes and hands it to LoadList(byte[]) once
        /// (an empty buffer, after an error, when the file is missing). The model sends its own loaded event.</summary>
        public void LoadData()
        {
            var asset = Resources.Load<TextAsset>("DataTable/" + DataTableName + ".bytes");
            if (asset == null) UnityEngine.Debug.LogError($"Data table '{DataTableName}' not found: Resources/DataTable/{DataTableName}.bytes");
            LoadList(asset != null ? asset.bytes : Array.Empty<byte>());
        }

        public void Clear()
        {
            m_List.Clear();
            m_Dic.Clear();
        }
    }

    /// <summary>The framework's own tables: the game ships none, so the total stays 0 and nothing is sent.</summary>
    public class SysDataTableManager
    {
        public int CurrentLoadedTableCount { get; set; }
        public int TotalTableCount { get; private set; }
        public void LoadAllDataTables() { }
    }
}
