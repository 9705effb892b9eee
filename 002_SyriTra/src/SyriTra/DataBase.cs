/*
 * Pooled base record for module data. UpdateData reads Id from JSON and marks the record updated.
 * ClearData drops only that mark and keeps Id. Serialize writes the public fields with LitJson so
 * ModelBase<T> can store the record.
 */
using GF.Common.Data;
using LitJson;

namespace SyriTra
{
    /// <summary>
    /// 数据基类
    /// </summary>
    public class DataBase:IObjectPoolItem
    {
        /// <summary>
        /// 数据的唯一Id
        /// </summary>
        public int Id;
        private bool _isUpdate;
        public bool IsUpdate()
        {
            return _isUpdate;
        }
        public virtual void UpdateData(JsonData jsonData)
        {
            Id = jsonData["Id"].GetInt();
            _isUpdate = true;
        }

        public virtual void ClearData()
        {
            _isUpdate = false;
        }
        
        public virtual void OnAlloc()
        {
        }

        public virtual void OnRelease()
        {
        }

        public virtual string Serialize()
        {
            return JsonMapper.ToJson(this);
        }
    }
}
