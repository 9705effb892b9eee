namespace SyriTra
{
    /// <summary>
    /// Marks the C# objects that run a Lua script.
    /// </summary>
    public interface ILuaBehaviour
    {
    }
}
