using UnityEngine;

/// <summary>
/// The rider's attack component; ACPlayer only looks it up.
/// </summary>
public class ACAttack : MonoBehaviour {
}
