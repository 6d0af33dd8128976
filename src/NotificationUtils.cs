/*
 * Gives the app's bundle identifier, which Scene.Build sets, as the package name.
 */
using UnityEngine;

public class NotificationUtils {

    public static string getPackageName()
    {
        return Application.bundleIdentifier;
    }
}
