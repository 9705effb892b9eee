/// <summary>
/// Plain data holder for one backpack item. Fields are stored exactly as passed.
/// </summary>
public class PropItemData
{
    /// <summary>
    /// 道具id
    /// </summary>
    public int Id;

    /// <summary>
    /// 道具类型
    /// </summary>
    public int Type;

    /// <summary>
    /// 是否可叠加
    /// </summary>
    public bool CanSuper;

    /// <summary>
    /// 容量
    /// </summary>
    public int Capacity;

    /// <summary>
    /// 品质
    /// </summary>
    public int Quality;

    /// <summary>
    /// 使用间隔
    /// </summary>
    public int UseDelayTime;

    /// <summary>
    /// 数量
    /// </summary>
    public int Amount;

    public PropItemData(int id, int type, bool canSuper, int capacity, int quality, int useDelayTime, int amount)
    {
        this.Id = id;
        this.Type = type;
        this.CanSuper = canSuper;
        this.Capacity = capacity;
        this.Quality = quality;
        this.UseDelayTime = useDelayTime;
        this.Amount = amount;
    }
}
