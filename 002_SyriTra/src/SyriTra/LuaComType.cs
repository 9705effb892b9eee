namespace SyriTra
{
    /// <summary>
    /// The kind of component a Lua form binds under a name.
    /// </summary>
    public enum LuaComType
    {
        GameObject,
        Transform,
        RectTransform,
        Button,
        Image,
        GFImage,
        RawImage,
        InputField,
        Scrollbar,
        ScrollRect,
        Text,
    }
}
