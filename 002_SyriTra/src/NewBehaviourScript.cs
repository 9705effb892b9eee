using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so attaching this has no effect.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
