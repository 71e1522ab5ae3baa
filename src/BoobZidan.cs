/*
 * Empty marker component: Enemy checks for it to tell bomb bullets apart from other shots.
 */
using UnityEngine;

public class BoobZidan : MonoBehaviour
{   
}
