/*
 * Non-generic base for modules keyed by ModuleType. Init and LoadData each run their hook only on
 * the first call, because their flags have private setters and are only ever set to true.
 * UpdateData and Clear forward to their hooks on every call. Subclasses supply storage and parsing
 * through the protected hooks.
 */
namespace SyriTra
{
    /// <summary>
    /// Model基类 不提供需要对数据增删的方法
    /// </summary>
    public abstract class ModelBase
    {
        public abstract ModuleType ModuleType { get; }
        /// <summary>
        /// 是否加载过数据
        /// </summary>
        public bool IsLoadData { get; private set; }
        public bool IsInit { get; private set; }
        public void Init()
        {
            if (IsInit)
            {
                return;
            }

            // The flag is set before OnInit runs, so a call to Init made from inside OnInit
            // returns at once.
            IsInit = true;
            OnInit();
        }

        public void LoadData()
        {
            if (IsLoadData)
            {
                return;
            }

            IsLoadData = true;
            OnInitData();
        }

        public void UpdateData(string jsonStr)
        {
            OnUpdateData(jsonStr);
        }
        public void Clear()
        {
            OnClear();
        }

        public virtual string GetJsonData()
        {
            return string.Empty;
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnInitData()
        {
        }
        
        protected virtual void OnUpdateData(string jsonStr)
        {
        }

        protected virtual void OnClear()
        {
        }
    }
}
