using UnityEngine;
#if UNITY_IPHONE

public class ACStoreKitEventListener : MonoBehaviour
{
}
#endif
