using UnityEngine;

/// <summary>
/// The bike's driving component; ACPlayer only looks it up.
/// </summary>
public class VehicleControl : MonoBehaviour {
}
