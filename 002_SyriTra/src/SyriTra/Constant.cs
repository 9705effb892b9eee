using UnityEngine;


namespace SyriTra
{
	/// <summary>
	/// Ids for tunable values, used as keys and not as the values themselves.
	/// </summary>
	public class Constant
	{
		public const int GoldFloat = 1; //金币数量浮动倍数
		public const int GoldRank1 = 2; //金币海中最大金币翻倍
		public const int GoldRank1Rrop = 3; //获取到金币数量后，摧毁其他其他多余金币道具数量
		public const int RicochetBlood = 4; //弹反获取血包生成几率
		public const int HelmetVanishTime = 5; //头盔丢失问题错误
		public const int HelmetCoefficient = 6; //头盔保护系数
		public const int HeadCoefficient = 7; //头部受到伤害系数

		/// <summary>
		/// Event ids of the fight forms and the cut-scenes.
		/// </summary>
		public enum EventID
		{
			FightOnHeadShot = 50,
			ShowPackItem,
			HidePackItem,
			ShowMonsterIndicator,
			WordCartoonDisplayed,
			WordCartoonPlayDone,
		}
	}
}
