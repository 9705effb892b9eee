/*
 * Slides the completion banner across the screen from right to left over two seconds, then closes
 * the form.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SyriTra
{
    public class UIWordFlowTaskEnd : GF.UI.UIFormBase
    {
        RectTransform _complete;
        private float _offX;
        private float _offY;

        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Framework.Manifest>();
            _complete = manifest.GetItem<RectTransform>("Complete");
            // Start X is 150 units beyond half the screen width and Y is 10% of the screen height
            // below the anchor; a width of 1080 gives X from 690 to −690.
            _offX = Screen.width / 2 + 150;
            _offY = -Screen.height * 0.1f;
        }

        protected override void OnOpenForm(object userData)
        {
            Vector3 pos = new Vector3(_offX, _offY, 0);
            _complete.anchoredPosition3D = pos;

            float endPosX = -Screen.width / 2 - 150;

            _complete.transform.DOLocalMoveX(endPosX, 2f).SetEase(Ease.Linear).OnComplete(() =>
            {
                Close();
            });
        }

        protected override void OnCloseForm()
        {
            
        }
    }
}
