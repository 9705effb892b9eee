/*
 * Wraps a single integer object ID in a class marked for XLua.
 */
using XLua;

namespace LuaPerfect
{
    [LuaCallCSharp(GenFlag.No)]
    public class ObjectRef
    {
        public int objectID;

        public ObjectRef(int objectID)
        {
            this.objectID = objectID;
        }
    }
}
