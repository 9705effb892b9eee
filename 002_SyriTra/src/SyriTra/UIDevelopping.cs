/*
 * Each time it opens, sets the form's Canvas sorting order to 500, so it draws above canvases with
 * a lower order.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIDevelopping : GF.UI.UIFormBase
    {
        protected override void OnOpenForm(object userData)
        {
            this.transform.GetComponent<Canvas>().sortingOrder = 500;
            
        }
    }
}
