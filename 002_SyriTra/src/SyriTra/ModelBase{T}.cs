/*
 * Keeps a module's records in a dictionary keyed by Id and persists them through
 * GameEntry.Setting. Init must run first, because OnInit creates the dictionary and Get, Add and
 * the other methods use it without a null check. LoadData reads a stored Id list and then feeds
 * each record's JSON to ParseData. ParseData reuses the record with that Id or takes a new one
 * from the object pool. Save(id) writes one record and then rewrites the Id list from every key
 * held in memory.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace SyriTra
{
    public abstract class ModelBase<T>:ModelBase where T:DataBase,new()
    {
        
        protected Dictionary<int,T> _data { get; private set; }
        private bool _isUpdate;

        protected override void OnInit()
        {
            base.OnInit();
            if (_data == null)
            {
                _data = new Dictionary<int, T>();
            }
            else
            {
                _data.Clear();
            }

            _isUpdate = false;
        }

        protected override void OnClear()
        {
            base.OnClear();
            _data?.Clear();
        }

        public T Get(int Id)
        {
            T data = default(T);
            _data.TryGetValue(Id, out data);
            return data;
        }

        public void Add(T data)
        {
            if (data == null)
            {
                return;
            }
            // Removing first lets a record replace one with the same Id, where Dictionary.Add
            // alone would throw.
            if (_data.ContainsKey(data.Id))
            {
                _data.Remove(data.Id);
            }
            
            _data.Add(data.Id,data);
            _isUpdate = true;
        }
        
        public void Remove(int Id)
        {
            T data = Get(Id);
            if (data == null)
            {
                return;
            }
            _data.Remove(Id);
            _isUpdate = true;
            // The record goes back to the object pool, so Get(Id) then returns null and the
            // instance may be handed out again.
            GameEntry.ObjPool.Release(data);
        }
        public List<T> GetAll()
        {
            List<T> list = new List<T>();
            foreach (KeyValuePair<int, T> pair in _data)
            {
                list.Add(pair.Value);
            }
            return list;
        }
        protected override void OnInitData()
        {
            base.OnInitData();
            // Example: for ModuleType Level, the Id list is stored under "Module-Level" as a JSON
            // int array such as [1,3]. Records are then read from "Module-Level-1" and
            // "Module-Level-3".
            string arrayJsonStr = GameEntry.Setting.GetString($"Module-{ModuleType.ToString()}");
            if (string.IsNullOrEmpty(arrayJsonStr))
            {
                return;
            }

            var arrayData = JsonMapper.ToObject<int[]>(arrayJsonStr);
            for (int i = 0,length = arrayData.Length; i < length; i++)
            {
                string jsonStr = GameEntry.Setting.GetString($"Module-{ModuleType.ToString()}-{arrayData[i]}");
                // An Id whose record string is missing or empty is skipped. This happens when Save
                // listed the Id but that record was never saved on its own.
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    OnUpdateData(jsonStr);
                }
            }
        }
        protected override void OnUpdateData(string jsonStr)
        {
            base.OnUpdateData(jsonStr);
            ParseData(jsonStr);
        }
        
        public T ParseData(JsonData jsonData)
        {
            // Input with no Id, or a null Id, returns null and changes nothing.
            if (!jsonData.ContainsKey("Id") || jsonData["Id"] == null)
            {
                return default(T);
            }
            var Id = jsonData["Id"].GetInt();
            var data = Get(Id);
            if (data == null)
            {
                data = GameEntry.ObjPool.Alloc<T>();
            }
            // An existing record is updated in place, so references held elsewhere see the new
            // values.
            data.UpdateData(jsonData);
            Add(data);
            return data;
        }
        public T ParseData(string jsonData)
        {
            return  ParseData(JsonMapper.ToObject(jsonData));
        }

        public T AddData(int Id)
        {
            T data = Get(Id);
            if (data != null)
            {
                return data;
            }
            
            data = GameEntry.ObjPool.Alloc<T>();
            data.Id = Id;
            
            Add(data);
            return data;
        }
        
        /// <summary>
        /// 存储模块的所有 ID数据
        /// </summary>
        private void Save()
        {
            GameEntry.Setting.SetString($"Module-{ModuleType.ToString()}",JsonMapper.ToJson(_data.Keys.ToArray()));
        }
        /// <summary>
        /// 存储Id对应数据
        /// </summary>
        public void Save(int id)
        {
            T data = Get(id);
            if (data == null)
            {
                return;
            }
            GameEntry.Setting.SetString($"Module-{ModuleType.ToString()}-{id}",data.Serialize());
            Save();
        }
    }
}
