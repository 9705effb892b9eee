/*
 * Model storing LevelData records under the Level module's settings keys.
 */
namespace SyriTra
{
  public class LevelModel : ModelBase<LevelData>
  {
    public override ModuleType ModuleType => ModuleType.Level;

  }
}
