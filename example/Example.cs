// The example plays the Unity editor's part: it builds the game's scene on the stand-in engine and
// runs it, one second of game time for each line of held keys read from standard input.
using System;
using System.Linq;
using UnityEngine;

GameObject ball = new GameObject("Ball");
ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
Rigidbody ballBody = ball.AddComponent<Rigidbody>();
ballBody.velocity = new Vector3(0, 2, 0);
BallVelocityAdjuster adjuster = ball.AddComponent<BallVelocityAdjuster>();
adjuster.minimumVelocity = 3;
adjuster.maximumVelocity = 8;
adjuster.paddleForce = 50;
RestrictBallPosition restrict = ball.AddComponent<RestrictBallPosition>();
restrict.maxX = 8;
restrict.maxY = 5;

GameObject left = paddle(-6);
left.AddComponent<Controls_WASD>();
GameObject right = paddle(6);
right.AddComponent<Controls_ARROWS>();

// The prefab is a template only, so it is never put in play.
GameObject block = new GameObject("Block");
block.transform.localScale = new Vector3(1.5f, 0.5f, 1);
BlockMovement movement = block.AddComponent<BlockMovement>();
movement.downSpeed = 0.02f;
movement.destroyDelay = 6;
block.AddComponent<DestroyOnCollisionWithBall>();

GameObject spawner = new GameObject("Untagged");
spawner.transform.position = new Vector3(0, 4, 0);
CreateBlockCascade cascade = spawner.AddComponent<CreateBlockCascade>();
cascade.prefabBlock = block.transform;
cascade.repeatTimeMin = 1;
cascade.repeatTimeMax = 4;

Scene.add(ball);
Scene.add(left);
Scene.add(right);
Scene.add(spawner);

string line;
while ((line = Console.ReadLine()) != null)
{
    Input.held.Clear();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        if (Enum.GetNames<KeyCode>().Contains(word))
            Input.held.Add(Enum.Parse<KeyCode>(word));
    Scene.run(1);
    Console.WriteLine($"t={Time.time:0.00} ball={show(ball)} speed={ballBody.velocity.magnitude:0.00} "
        + $"left={show(left)} right={show(right)} blocks={Scene.objects.Count(o => o.tag == "Block")}");
}

GameObject paddle(float x)
{
    GameObject obj = new GameObject("Player");
    obj.transform.position = new Vector3(x, 0, 0);
    obj.transform.localScale = new Vector3(0.5f, 2, 1);
    obj.AddComponent<Rigidbody>();
    obj.AddComponent<PaddleMovement>().baseSpeed = 5;
    return obj;
}

string show(GameObject obj) => $"({obj.transform.position.x:0.00}, {obj.transform.position.y:0.00})";
