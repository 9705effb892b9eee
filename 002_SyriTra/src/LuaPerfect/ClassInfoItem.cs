using System.Collections.Generic;
using System.Reflection;

namespace LuaPerfect
{
    /// <summary>
    /// 类信息条目
    /// </summary>
    public class ClassInfoItem
    {
        //类全名
        public string fullName;
        //类全名2
        public string fullName2;
        //成员变量
        public List<FieldInfo> fields;
        //成员属性
        public List<PropertyInfo> properties;
    }
}
