/*
 * A HeadShotBase component that finds a child Animation on Awake; showing and stopping do nothing.
 */
using UnityEngine;

namespace SyriTra
{
    public class HeadShotAnim : HeadShotBase
    {
        public Animation MyAnimation;
		
        public void Awake()
        {
            MyAnimation = GetComponentInChildren<Animation>();
        }
        public override void StartShow()
		{
		}

		public override void StopShow(){}
    }
}
