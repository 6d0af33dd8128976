/*
 * Holds the lobby's play-for-real button, which Scene.Build wires and hides.
 */
using UnityEngine;

public class ScreenLobby : MonoBehaviour {

    public GameObject buttonPlayReal;
}
