/*
 * Component that stores a placed tile's instance id, word id, word type and template id for the
 * Inspector.
 */
using UnityEngine;
using Data.PB;

public class TileInfo : MonoBehaviour
{
    /// <summary>
    /// 唯一id
    /// </summary>
    [Header("实例id")]
    public int EntityId;

    [Header("Word id ")]
    public int WordId;

    [Header("类型")]
    public LevelGrid.Types.WordType Type;
    
    [Header("模板id")]
    public int TemplateId;
}
