/*
 * Model storing AccountData records under the Account module's settings keys.
 */
namespace SyriTra
{
    public class AccountModel : ModelBase<AccountData>
    {
        public override ModuleType ModuleType => ModuleType.Account;
    }
}
