/*
 * Level record that adds a Score read from JSON; IsLocked asks FightContext about this Id.
 */
using LitJson;

namespace SyriTra
{
  public class LevelData : DataBase
  {
    public int Score;
    public override void UpdateData(JsonData jsonData)
    {
      base.UpdateData(jsonData);
      Score = jsonData["Score"].GetInt();
    }

    public bool IsLocked()
    {
      return GameEntry.Context.GetContext<FightContext>().IsLockedLevel(Id);
    }
  }
}
