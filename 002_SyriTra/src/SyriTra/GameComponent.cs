/*
 * Holds camera, loading, Cinemachine and UI references set in the inspector; Start hands them to
 * GameContext.Initialize, which copies them.
 */
using UnityEngine;
using Cinemachine;

namespace SyriTra
{
	public class GameComponent : UnityEngine.MonoBehaviour
	{
		public Camera MainCamera;
		public Camera UICamera;
		public Loading Loading;
		public CinemachineVirtualCamera VirtualCamera2D;
		public CinemachineConfiner2D MyConfiner2D;
		public GameObject[] UIGroup;

		
		void Awake()
		{
		}

		void Start()
		{
			GameEntry.Context.GetContext<GameContext>().Initialize(this);
		}
	}
}
