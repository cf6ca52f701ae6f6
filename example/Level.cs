/*
 * Builds the game scene in code and keeps the pieces the driver and tests use in static fields: an
 * inactive pickup template, the ball, the camera and the bomb material. Every object comes from
 * Create, which places a new GameObject and adds the given component types in order. Load then
 * wires the references between them by hand. The fields are unset until Load has run.
 */
using TMPro;
using UnityEngine;

public static class Level
{
    public static GameObject Pickup, Ball, Camera;
    public static Material BombMaterial;

    public static void Load()
    {
        var plane = Create(0, 0, 0);
        plane.transform.localScale = new Vector3(2, 1, 2);
        Pickup = Create(0, 0, 0, typeof(Collider), typeof(Renderer), typeof(CollectableStuff));
        Pickup.tag = "Pickup";
        // The template is deactivated so that tag searches and the engine's frame loop, which both
        // skip inactive objects, ignore it.
        Pickup.SetActive(false);
        var spawnCollectibles = Create(-5, 0.5f, -5, typeof(Collider), typeof(SpawnCollectibles)).GetComponent<SpawnCollectibles>();
        spawnCollectibles.collectiblePrefab = Pickup;
        spawnCollectibles.plane = plane;
        Create(0, 0, 0, typeof(TurnIntoBombScript)).GetComponent<TurnIntoBombScript>().bombMaterial = BombMaterial = new Material();
        Ball = Create(0, 0.5f, 0, typeof(Rigidbody), typeof(Collider), typeof(PlayerScript));
        Ball.GetComponent<PlayerScript>().countText = new TMP_Text();
        Camera = Create(0, 10, -10, typeof(CameraControl));
        Camera.GetComponent<CameraControl>().player = Ball;
    }

    static GameObject Create(float x, float y, float z, params System.Type[] components)
    {
        var gameObject = new GameObject();
        gameObject.transform.position = new Vector3(x, y, z);
        foreach (var component in components)
            gameObject.AddComponent(component);
        return gameObject;
    }
}
