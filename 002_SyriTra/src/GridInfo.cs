/*
 * Component that only stores a grid's start cell, size, id and name.
 */
using UnityEngine;

public class GridInfo : MonoBehaviour
{
    public Vector3Int StartPos;

    public int Width;
    public int Height;
    public int Id;
    public string name;
}
