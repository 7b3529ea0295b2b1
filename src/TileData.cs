using System;
using UnityEngine;

[Serializable]
public class TileData
{    
    public int kingdomIndex;
    public int originIndex;
    public Color tileColor = Color.white;
    public Color originColor = Color.white;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;
    public bool CityIndex; 
    public bool isProtected; // Thuộc tính xác định tile có được bảo vệ hay không
}
[Serializable]
public class Forts
{
    public Vector3 location;
    public string name;
}
