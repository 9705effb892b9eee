/*
 * Form with no behaviour of its own beyond the UIFormBase it extends.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIJoyTip : GF.UI.UIFormBase
    {
    }
}
