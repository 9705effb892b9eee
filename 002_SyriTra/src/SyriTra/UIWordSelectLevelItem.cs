/*
 * Holds no members; level list items are set up by UIWordSelectLevel.AddItem.
 */
using Framework;
using GF;
using GF.Core;
using GF.UI;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordSelectLevelItem 
    {
        
    }
}
