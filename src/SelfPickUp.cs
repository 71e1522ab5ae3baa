/*
 * Carries one inspector flag, 只吸引, and has no behaviour of its own.
 */
using UnityEngine;

public class SelfPickUp : MonoBehaviour
{
    public bool 只吸引;
}
