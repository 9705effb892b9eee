/*
 * Account controller on ControlBase; it overrides only the enter hook, calling base first.
 */
namespace SyriTra
{
    public class AccountControl : ControlBase
    {
        protected override void OnEnter()
        {
            base.OnEnter();
            var accountModel = GameEntry.Model.GetModel<AccountModel>();
        }
    }
}
