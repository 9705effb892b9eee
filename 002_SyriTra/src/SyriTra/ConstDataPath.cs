namespace SyriTra
{
    /// <summary>
    /// Const data path.
    /// </summary>
    public class ConstDataPath
    {
        // 爆头图片
        public const string HEAD_SHOT_PREFAB_PATH = "Assets/Download/Effect/RoleEffectPrefab/head_shot_ani.prefab";
        // 掉金币
        public const string DROP_MONEY_PATH = "Assets/Download/Effect/RoleEffectPrefab/Prop_Gold_01.prefab";
        // 击中身体
        public const string ENEMY_HIT_BODY_AUDIO_PATH = "Assets/Download/Audio/1/Hit_body.wav";
        // 击打到敌人身体
        public const string ENEMY_HIT_BODY_METAL_AUDIO_PATH = "Assets/Download/Audio/1/IMPACT_Bullet_Metal_{0}_mono.wav";
        // 击打到敌人头盔
        public const string ENEMY_HIT_HELMET_AUDIO_PATH = "Assets/Download/Audio/1/Hit_helmet.wav";
        // 击打到敌人头部
        public const string ENEMY_HIT_HEAD_AUDIO_PATH = "Assets/Download/Audio/1/Hit_head.wav";
        // 爆头
        public const string ENEMY_HIT_HEAD_DEAD_AUDIO_PATH = "Assets/Download/Audio/1/Hit_head_die.wav";
        // 子弹
        public const string GOLD_HIT_PATH = "Assets/Download/Effect/WeaponEffectPrefab/Effect_Gold_Hit.prefab";
        // 获得金币
        public const string GET_GOLD_AUDIO_PATH = "Assets/Download/Audio/gold.mp3";
        // 掉血音效
        public const string DROP_HP_AUDIO_PATH = "Assets/Download/Audio/DropHP.wav";
        // 加血音效
        public const string ADD_HP_AUDIO_PATH = "Assets/Download/Audio/addhp.wav";
        // 飘字特效
        public const string FLOAT_WORD_PATH = "Assets/Download/Effect/RoleEffectPrefab/floatingworld.prefab";

        // 宝石
        public const string EFFECT_BAOSHI = "Assets/Download/Effect/RoleEffectPrefab/Effect_baoshi.prefab";
    }
}
