/*
 * Each test builds a small scene of game objects and scripts, drives it with Scene.step or
 * Scene.run, and checks velocities, positions or which objects remain in play. Scene, Input.held
 * and Time.time are static, so every test depends on the constructor's reset. Components start on
 * their first step, so most tests step once before changing anything they assert on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's shared scene.
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with no objects, no held
    /// keys and time 0.
    /// </summary>
    public ScriptTests()
    {
        Scene.clear();
    }

    /// <summary>
    /// Only objects added to the scene get Start, FixedUpdate and Update, and only they can touch.
    /// </summary>
    private static GameObject place(string tag, float x, float y)
    {
        GameObject obj = new GameObject(tag);
        obj.transform.position = new Vector3(x, y, 0);
        Scene.add(obj);
        return obj;
    }

    /// <summary>
    /// The ball begins at the origin moving (0, 1, 0), below any minimum the tests pass in.
    /// </summary>
    private static Rigidbody ball(int minimum, int maximum, int paddleForce)
    {
        GameObject obj = place("Ball", 0, 0);
        Rigidbody body = obj.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0, 1, 0);
        BallVelocityAdjuster adjuster = obj.AddComponent<BallVelocityAdjuster>();
        adjuster.minimumVelocity = minimum;
        adjuster.maximumVelocity = maximum;
        adjuster.paddleForce = paddleForce;
        return body;
    }

    /// <summary>
    /// Precision 3 allows float error after scaling; z is not checked.
    /// </summary>
    private static void assertVelocity(float x, float y, Rigidbody body)
    {
        Assert.Equal(x, body.velocity.x, 3);
        Assert.Equal(y, body.velocity.y, 3);
    }

    [Fact]
    public void BallStartsAtMinimumAndASlowBallIsRaisedToIt()
    {
        Rigidbody body = ball(3, 10, 0);
        Scene.step();
        assertVelocity(3, 1, body);

        // A speed of 1 is scaled to the minimum 3: (0.6, 0.8) becomes (1.8, 2.4).
        body.velocity = new Vector3(0.6f, 0.8f, 0);
        Scene.step();
        assertVelocity(1.8f, 2.4f, body);

        // An axis at 0 is raised to minimumVelocity.
        body.velocity = new Vector3(0, 4, 0);
        Scene.step();
        assertVelocity(3, 4, body);
        body.velocity = new Vector3(-4, 0, 0);
        Scene.step();
        assertVelocity(-4, 3, body);
    }

    [Fact]
    public void AFastBallIsBroughtDownToMaximum()
    {
        Rigidbody body = ball(3, 5, 0);
        Scene.step();
        // Magnitude 10 is halved to the maximum 5: (6, 8) becomes (3, 4).
        body.velocity = new Vector3(6, 8, 0);
        Scene.step();
        assertVelocity(3, 4, body);
    }

    [Theory]
    [InlineData(5, 1)]
    [InlineData(1, 0)]
    public void OnlyAMovingPaddleSpeedsTheBallUp(float paddleSpeed, float gainedY)
    {
        Rigidbody body = ball(2, 100, 10);
        // Scales 1 and 1 overlap while the centres are under 1 apart: |0 - 0.5| * 2 = 1 < 2. Both
        // objects have a Rigidbody, so contact begins in the first step.
        GameObject paddle = place("Player", 0.5f, 0);
        paddle.AddComponent<Rigidbody>().velocity = new Vector3(0, paddleSpeed, 0);
        Scene.step();
        assertVelocity(2, 1 + gainedY, body);
    }

    [Fact]
    public void BallTurnsAtTheBoardsEdges()
    {
        GameObject obj = place("Ball", 6, -6);
        Rigidbody body = obj.AddComponent<Rigidbody>();
        body.velocity = new Vector3(2, -3, 0);
        RestrictBallPosition restrict = obj.AddComponent<RestrictBallPosition>();
        restrict.maxX = 5;
        restrict.maxY = 5;
        // The output is restored before the asserts, so a failure does not leave it redirected.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Scene.step();
        Console.SetOut(console);
        assertVelocity(-2, 3, body);
        // Both axes are out of bounds, so the message is expected twice.
        Assert.Equal(2, output.ToString().Split("OVER BOARD").Length - 1);
        // Still outside, it keeps heading back in.
        Scene.step();
        // The ball is still past x = 5 at 5.96, but its velocity is not reversed a second time.
        assertVelocity(-2, 3, body);
    }

    [Fact]
    public void PaddleMovesAtItsSpeedInTheHeldDirection()
    {
        GameObject paddle = place("Player", 0, 0);
        Rigidbody body = paddle.AddComponent<Rigidbody>();
        PaddleMovement movement = paddle.AddComponent<PaddleMovement>();
        movement.baseSpeed = 4;
        Scene.step();
        movement.moveVertical(PaddleMovement.DISCRETE_UP);
        movement.moveHorizontal(PaddleMovement.DISCRETE_LEFT);
        Scene.step();
        assertVelocity(-4, 4, body);

        movement.setSpeed(2);
        Scene.step();
        assertVelocity(-2, 2, body);
    }

    [Theory]
    [InlineData(false, "W D", 3, 3)]
    [InlineData(true, "DownArrow LeftArrow", -3, -3)]
    [InlineData(false, "W S A", -3, 0)]
    [InlineData(true, "LeftArrow RightArrow UpArrow", 0, 3)]
    public void KeysSteerThePaddle(bool arrows, string keys, float x, float y)
    {
        GameObject paddle = place("Player", 0, 0);
        Rigidbody body = paddle.AddComponent<Rigidbody>();
        paddle.AddComponent<PaddleMovement>().baseSpeed = 3;
        if (arrows)
            paddle.AddComponent<Controls_ARROWS>();
        else
            paddle.AddComponent<Controls_WASD>();
        foreach (string key in keys.Split(' '))
            Input.held.Add(Enum.Parse<KeyCode>(key));
        // Two steps, at times 0 and 0.02. The first step starts the scripts, and held keys take
        // effect by the second. Opposite keys cancel out on their axis.
        Scene.run(0.04f);
        assertVelocity(x, y, body);
    }

    [Fact]
    public void BlocksCascadeFromTheSpawner()
    {
        GameObject prefab = new GameObject("Block");
        prefab.AddComponent<BlockMovement>().destroyDelay = 100;
        CreateBlockCascade cascade = place("Untagged", 1, 4).AddComponent<CreateBlockCascade>();
        cascade.prefabBlock = prefab.transform;
        cascade.repeatTimeMin = 2;
        // Random.Range(2, 3) can only return 2, which makes the timing fixed.
        cascade.repeatTimeMax = 3;

        Scene.run(1.5f);
        // The prefab was never added to the scene, so only the copy is counted.
        GameObject block = Assert.Single(Scene.objects, o => o.tag == "Block");
        Assert.Equal(4, block.transform.position.y);
        Scene.run(1);
        Assert.Equal(2, Scene.objects.Count(o => o.tag == "Block"));
    }

    [Fact]
    public void BlocksSinkEachFrameAndVanishAfterTheirDelay()
    {
        GameObject block = place("Block", 0, 0);
        BlockMovement movement = block.AddComponent<BlockMovement>();
        movement.downSpeed = 0.1f;
        movement.destroyDelay = 1;
        Scene.run(0.2f);
        // Ten steps of 0.1 each give -1, so the block sinks once per step.
        Assert.Equal(-1, block.transform.position.y, 3);
        Assert.Contains(block, Scene.objects);
        Scene.run(1);
        Assert.DoesNotContain(block, Scene.objects);
    }

    [Theory]
    [InlineData("Ball", false)]
    [InlineData("Player", true)]
    public void OnlyTheBallDestroysABlock(string tag, bool stays)
    {
        GameObject block = place("Block", 0, 0);
        block.AddComponent<DestroyOnCollisionWithBall>();
        place(tag, 0.5f, 0).AddComponent<Rigidbody>();
        Scene.step();
        // Removal is decided within the same step as the contact.
        Assert.Equal(stays, Scene.objects.Contains(block));
    }
}
