/*
 * Passes its inspector-set type names to GameEntry.Model.Initialize when Awake runs.
 */
namespace SyriTra
{
	public class ModelComponent : UnityEngine.MonoBehaviour
	{
		[UnityEngine.SerializeField]
		private string[] m_AvailableTypeNames;
		void Awake()
		{
			GameEntry.Model.Initialize(m_AvailableTypeNames);
		}
	}
}
