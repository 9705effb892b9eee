// Stand-in for the Unity engine (UnityEngine.Networking): scripts import the namespace; nothing calls into it.
namespace UnityEngine.Networking
{
    public sealed class UnityWebRequest
    {
    }
}
