/*
 * Holds the auto-spin flag as static state shared by every instance.
 */
using UnityEngine;

public class UIAutoSpinButton : MonoBehaviour {

    public static bool AutoMode = false;
}
