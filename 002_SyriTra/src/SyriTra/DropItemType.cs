namespace SyriTra
{
    /// <summary>
    /// Where a drop goes (WordDropItem.EffType).
    /// </summary>
    public enum DropItemType
    {
        DropToBackPack = 1,//掉落到背包
        DropToMap = 2,//掉落到地图
    }
}
