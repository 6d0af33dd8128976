using UnityEngine;

public class SpinCounter : MonoBehaviour {

    public static bool saveAutoMode = false; // auto-spin as it was before an ad
}
