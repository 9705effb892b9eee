/*
 * Account record type; it adds nothing to DataBase, so UpdateData parses only Id.
 */
namespace SyriTra
{
    public class AccountData : DataBase
    {
        
    }
}
