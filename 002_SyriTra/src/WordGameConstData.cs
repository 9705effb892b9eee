/*
 * Shared constants for the word game: grid data paths, editor prefab paths, tile width and effect
 * prefab paths.
 */
using UnityEngine;

public class WordGameConstData : MonoBehaviour
{
    /// <summary>
    /// The load path matches the tail of the export path after Resources, so exported grid data can
    /// be found here.
    /// </summary>
    public const string GridDataLoadPath = "GridData/";

    public const string GridDataExportPath = "/Resources/GridData/";

    public const string GridNewPrefabPath = "Assets/EditorRes/Base/GridPrefab.prefab";

    public const string WordNewPrefabPath = "Assets/EditorRes/Base/BrushPrefab.prefab";

    public const string GridPrefabPath = "Assets/EditorRes/";
    // 每个tile格子的宽度
    public const float TileWidth = 0.44f;

    public const string WORD_DEST_POINT_PATH = "Prefab/Effect/Word/dest_point";

    public const string EffectCombineWordPath = "Prefab/Effect/Word/word_combine_effect";

    public const string EffectAddDotPath = "Prefab/Effect/Word/add_dot";

    /// <summary>
    /// Cos45 is a static field, not a const, so it can be changed at runtime.
    /// </summary>
    public static float Cos45 = 0.70711f;
}
