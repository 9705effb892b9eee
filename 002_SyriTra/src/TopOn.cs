using UnityEngine;
using GF.Core.Event;
using GFScripts.WordGame;
using Framework.Timer;

/// <summary>
/// Has no state; the constructor ignores its component.
/// </summary>
public class TopOn
{
    public TopOn(TopOnComponent component)
    {
    }
}
