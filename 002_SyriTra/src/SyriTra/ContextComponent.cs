/*
 * Passes its inspector-set type names to GameEntry.Context.Initialize when Awake runs.
 */
namespace SyriTra
{
	public class ContextComponent : UnityEngine.MonoBehaviour
	{
		[UnityEngine.SerializeField]
		private string[] m_AvailableTypeNames;
		void Awake()
		{
			GameEntry.Context.Initialize(m_AvailableTypeNames);
		}
	}
}
