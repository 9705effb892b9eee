/*
 * Context that copies the scene references out of a GameComponent and offers camera and UI helpers
 * over them. Initialize must run before the helpers, since each helper reads fields that
 * Initialize sets. HideUI and ShowUI toggle every object in UIGroup and record the state in
 * UIHide. The other helpers set the 2D virtual camera's target, its confiner shape or other
 * cameras' active state.
 */
using UnityEngine;
using Cinemachine;
namespace SyriTra
{
	public class GameContext : ModuleContext
	{
		public CinemachineVirtualCamera VirtualCamera2D;
		public CinemachineConfiner2D MyConfiner2D;
		public GameObject[] UIGroup;
		public Camera MainCamera { get; private set; }
		public CinemachineBrain MainCinemachineBrain { get; private set; }
		public Camera UICamera { get; private set; }
		public Loading Loading { get; private set; }

		public bool UIHide { get; private set; }
		
		public void Initialize(GameComponent component)
		{
			MainCamera = component.MainCamera;
			// The main camera must carry a CinemachineBrain, because its default blend is set
			// right away to an instant cut, so switches between virtual cameras do not ease.
			MainCinemachineBrain = component.MainCamera.GetComponent<CinemachineBrain>();
			MainCinemachineBrain.m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.Cut, 0);
			UICamera = component.UICamera;
			Loading = component.Loading;
			VirtualCamera2D = component.VirtualCamera2D;
			UIGroup = component.UIGroup;
			MyConfiner2D = component.MyConfiner2D;
			UIHide = false;
		}

		public void CloseOtherCamera()
		{
			// Camera.allCameras lists only enabled cameras, and each one other than the main and
			// UI camera has its whole GameObject turned off.
			foreach (var item in Camera.allCameras)
			{
				if (item != this.MainCamera && item != this.UICamera)
					item.gameObject.SetActive(false);
			}
		}
		
		public void SetFollowTarget(Transform trans)
		{
			VirtualCamera2D.Follow = trans;
		}
		
		public void SetCameraActivityScope(GameObject go)
		{
			PolygonCollider2D polygonCollider2D = go.GetComponent<PolygonCollider2D>();
			// Without a PolygonCollider2D the confiner keeps its earlier bounding shape.
			if (polygonCollider2D == null) 
				return;
			MyConfiner2D.m_BoundingShape2D = polygonCollider2D;
			return;
		}
		
		public void HideUI()
		{
			UIHide = true;
			foreach(GameObject obj in UIGroup)
			{
				obj.SetActive(false);
			}
		}

		public void ShowUI()
		{
			UIHide = false;
			foreach(GameObject obj in UIGroup)
			{
				obj.SetActive(true);
			}
		}

		//获取相机视野范围
		public Vector2 GetViewAngle()
		{
			// Returns the full vertical (y) and horizontal (x) view angle in degrees. It takes
			// points on the far plane at the view's center and at its top or right edge. Then
			// asin(center-to-edge / camera-to-edge) gives half the angle, which is doubled.
			// Example: with a 60° view and a far plane of 1000, 577.35 / 1154.7 = 0.5, asin gives
			// 30°, and doubling gives 60°.
			Vector2 angle = new Vector2();
			Vector3 rightViewportTrans = new Vector3(1, 0.5f, MainCamera.farClipPlane);
			//视口转化成世界点坐标
			rightViewportTrans = MainCamera.ViewportToWorldPoint(rightViewportTrans);

			Vector3 centerViewportTrans = new Vector3(0.5f, 0.5f, MainCamera.farClipPlane);

			//视口转化成世界点坐标
			centerViewportTrans = MainCamera.ViewportToWorldPoint(centerViewportTrans);

			//正上方坐标
			Vector3 upViewportTrans = new Vector3(0.5f, 1, MainCamera.farClipPlane);

			upViewportTrans = MainCamera.ViewportToWorldPoint(upViewportTrans);

			float a = Vector3.Distance(upViewportTrans, centerViewportTrans);

			float c = Vector3.Distance(upViewportTrans, MainCamera.transform.position);

			double s = System.Math.Asin(a / c);

			angle.y = (float)s * 2 * Mathf.Rad2Deg;

			float b = Vector3.Distance(rightViewportTrans, centerViewportTrans);
			c = Vector3.Distance(rightViewportTrans, MainCamera.transform.position);

			s = System.Math.Asin(b / c);

			angle.x = (float)s * 2 * Mathf.Rad2Deg;

			return angle;
		}
	}
}
