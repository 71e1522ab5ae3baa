using UnityEngine;

/// <summary>
/// Laser group under the name the laser depths (Global.OxZ, Ox_Dm) carry: an SxClass fired with no
/// father.
/// </summary>
public class OxClass : SxClass
{
    public void Init(GameObject eBase, Vector3 Lpos_Pos, float Radius_Flag)
    {
        Init(eBase, null, Lpos_Pos, Radius_Flag);
    }
}
