/*
 * xUnit tests that run the example level in the stubbed engine. The constructor loads a fresh
 * level, moves the ball to (100, 0.5, 100) and runs one frame, so every Start has fired before a
 * test begins. Each test then places active pickup copies with Place, advances frames with Steps
 * and checks positions, score text, speed and bombs.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using static System.Math;

public class Tests
{
    readonly PlayerScript player;

    public Tests()
    {
        // The scene and coroutine lists are static, so without clearing them each test would still
        // hold the objects and routines left by earlier tests.
        GameObject.scene.Clear();
        Engine.routines.Clear();
        Level.Load();
        Level.Ball.transform.position = new Vector3(100, 0.5f, 100);
        Engine.Step();
        player = Level.Ball.GetComponent<PlayerScript>();
    }

    static GameObject Place(Vector3 position) => Object.Instantiate(Level.Pickup, position, new Quaternion());

    static void Steps(int count)
    {
        for (var step = 0; step < count; step++)
            Engine.Step();
    }

    [Fact]
    public void RollingCameraScoreAndWin()
    {
        Assert.Equal("Score : 0", player.countText.text);
        player.numbOfPickupsForWinning = 2;
        var pickup = Place(new Vector3(102, 0.5f, 100));
        Level.Ball.SendMessage("OnMove", new InputValue(new Vector2(1, 0)));
        Steps(50);
        var position = Level.Ball.transform.position;
        Assert.Equal((true, 0.5f, 100f), (position.x > 102, position.y, position.z));
        // The expected gap is the camera's start (0, 10, -10) minus the ball's position (100, 0.5,
        // 100) on the first frame, so the camera must keep that gap while following.
        Assert.Equal("(-100.00, 9.50, -110.00)", (Level.Camera.transform.position - position).ToString());
        Assert.Equal(("Score : 1", false), (player.countText.text, pickup.activeSelf));
        Place(position + new Vector3(2, 0, 0));
        Steps(25);
        Assert.Equal(("You won !", 0f), (player.countText.text, player.speed));
    }

    [Fact]
    public void BombEndsTheGame()
    {
        // At 0.02 s per frame, 255 frames are 5.1 seconds of game time.
        Steps(255);
        var bomb = Assert.Single(GameObject.FindGameObjectsWithTag("Bomb"));
        Assert.Same(Level.BombMaterial, bomb.GetComponent<Renderer>().material);
        bomb.transform.position = Level.Ball.transform.position;
        Place(Level.Ball.transform.position);
        Engine.Step();
        Assert.Equal(("That was a bomb...", 0f), (player.countText.text, player.speed));
    }

    [Fact]
    public void SpawningSpinAndSpawnerTrigger()
    {
        var pickups = GameObject.FindGameObjectsWithTag("Pickup");
        Assert.Equal(20, pickups.Length);
        // The bound 10 * 2 / 2.2 is about 9.09.
        Assert.All(pickups, p => Assert.True(Max(Abs(p.transform.position.x), Abs(p.transform.position.z)) <= 10 * 2 / 2.2f));
        Engine.Step();
        Assert.Equal("(0.30, 0.60, 0.90)", pickups[0].transform.eulerAngles.ToString());
        var pickup = Place(new Vector3(-5, 0.5f, -5));
        Engine.Step();
        Assert.Equal("(5.00, 0.50, 5.00)", pickup.transform.position.ToString());
    }
}
