using UnityEngine;
using UnityEngine.EventSystems;
using GFScripts.WordGame;
using SyriTra;

/// <summary>
/// Press feedback: plays the click sound and shrinks to 80% while held.
/// </summary>
public class UIButtonScaleAni : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        GameEntry.AudioMgr.BtnClickSound();

        this.transform.localScale = Vector3.one * 0.8f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Sets the scale to exactly one, so any other scale on this object is overwritten on
        // release.
        this.transform.localScale = Vector3.one;
    }
}
