/*
 * On Awake, passes the game camera, UI canvas, UI root and popup prefab to GameEntry.Dialog.Setup.
 */
using UnityEngine;
namespace SyriTra
{
	public class DialogComponent : UnityEngine.MonoBehaviour
	{
		public Camera GameCamera;
		public Canvas UICanvas;
		public RectTransform UIRoot;
		public GameObject PopupPrefab;
		void Awake()
		{
			GameEntry.Dialog.Setup(GameCamera, UICanvas, UIRoot, PopupPrefab);
		}
	}
}
