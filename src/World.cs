/// <summary>
/// Holds the current player in a static field; Scene.Build replaces it with a new one.
/// </summary>
public class World {

    public static Player player = new Player();
}
