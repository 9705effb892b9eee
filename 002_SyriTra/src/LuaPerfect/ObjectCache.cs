/*
 * Maps objects to integer IDs and back through a shared static list and dictionary. Slot 0 always
 * holds null, so real objects get IDs from 1 upward and ID 0 stands for null.
 */
using System.Collections.Generic;

namespace LuaPerfect
{
    public class ObjectCache
    {
        /// <summary>
        /// 对象列表
        /// </summary>
        public static List<object> s_objectList;
        /// <summary>
        /// 保存对象与索引关系
        /// </summary>
        public static Dictionary<object, int> s_objectDirectionary;

        /// <summary>
        /// 初始化
        /// </summary>
        static ObjectCache()
        {
            s_objectList = new List<object>();
            s_objectDirectionary = new Dictionary<object, int>();
            ClearAll();
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int SaveObject(object obj)
        {
            if (obj == null)
            {
                return 0;
            }
            int objectID = -1;
            // Saving the same object again returns its existing ID rather than adding a second
            // entry.
            if (s_objectDirectionary.TryGetValue(obj, out objectID))
            {
                return objectID;
            }
            objectID = s_objectList.Count;
            s_objectList.Add(obj);
            s_objectDirectionary[obj] = objectID;
            return objectID;
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns></returns>
        public static object GetObject(int objectID)
        {
            // Out-of-range IDs, including negative ones, return null instead of throwing.
            if (objectID >= 0 && objectID < s_objectList.Count)
            {
                return s_objectList[objectID];
            }
            return null;
        }

        /// <summary>
        /// 清理
        /// </summary>
        public static void ClearAll()
        {
            s_objectList.Clear();
            s_objectDirectionary.Clear();
            // Re-adds the null placeholder so that the next saved object gets ID 1 again.
            s_objectList.Add(null);
        }
    }
}
