/*
 * While enabled, fades the SpriteRenderer's alpha from 1 to 0 and back, one second each way,
 * without end, by chaining each tween's OnComplete to the other.
 */
using DG.Tweening;
using UnityEngine;

public class SpriteFlash : MonoBehaviour
{
    Tweener t;
    private SpriteRenderer sp;

    void OnEnable()
    {
        sp = transform.GetComponent<SpriteRenderer>();

        // Kills any tween left from a previous enable so that two chains never run at once.
        OnDestroy();
        var color = sp.color;
        sp.color = new Color(color.r, color.g, color.b, 1);
        ToLittle();
    }

    void OnDestroy()
    {
        if (t != null)
        {
            t.Kill();
        }
    }

    void ToBig()
    {
        t = sp.DOFade(1, 1).OnComplete(ToLittle);
    }

    void ToLittle()
    {
        t = sp.DOFade(0, 1).OnComplete(ToBig);
    }
}
