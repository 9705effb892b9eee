/*
 * Form with no behaviour of its own beyond the UIFormBase it extends.
 */
using UnityEngine;

namespace SyriTra
{
    public class UITaskForm : GF.UI.UIFormBase
    {
    }
}
