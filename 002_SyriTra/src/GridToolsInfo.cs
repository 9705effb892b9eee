/*
 * Component that only stores a data name, hidden in the Inspector.
 */
using UnityEngine;

public class GridToolsInfo : MonoBehaviour
{
    [HideInInspector] public string DataName;
}
