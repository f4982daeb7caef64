/*
 * Builds a small shooter scene and runs it from text commands. Main registers Load as scene 0 and
 * asks for it, but the load waits on a timer, so the scene appears only after the first
 * Engine.Step, which the first Play command supplies. Each Play argument sets input, steps the
 * engine a number of frames, then prints every scene object's name and position to one decimal.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The editor's part.
public static class Level
{
    public static void Load()
    {
        // Laser and Meteor are not put in GameObject.scene; they are handed to Gun and Spawner as
        // templates.
        var laser = new GameObject("Laser", "Laser", new Rigidbody2D(), new Collider2D(), new SpriteRenderer(),
            new Projectile { dir = 1, minSpeed = 10, maxSpeed = 10, timeToDestroy = 2 });
        var meteor = new GameObject("Meteor", "Meteor", new Rigidbody2D(), new Collider2D(), new SpriteRenderer(),
            new Projectile { dir = -1, minSpeed = 2, maxSpeed = 4, timeToDestroy = 10, canRotate = true },
            new Meteoro { life = 3 });
        var spawner = new Spawner { timeMin = 1, timemax = 2, moveSpeed = 2 };
        // As Unity's loader fills the private serialized list.
        typeof(Spawner).GetField("objects", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(spawner, new[] { meteor }.ToList());
        var laserSound = new AudioSource();
        GameObject.scene.AddRange(new[]
        {
            new GameObject("Player", "Player", new Rigidbody2D(), new Collider2D(), new Player { moveSpeed = 5 },
                new Gun { bullet = laser, laserSound = laserSound }),
            new GameObject("Spawner", null, new Rigidbody2D(), spawner),
            new GameObject("LaserSound", null, laserSound),
            new GameObject("ImpactSound", null, new AudioSource()),
            new GameObject("ExplosionSound", null, new AudioSource()),
        });
        // This must come after the GameObject constructor links the component, since transform
        // reads through gameObject.
        spawner.transform.position.x = 8;
    }

    public static void Play(string line)
    {
        // The fields are frame count, horizontal axis, vertical axis and jump flag, so "50 1 1 0"
        // runs 50 frames moving right and up without jumping; a line needs at least four numbers.
        var input = line.Split(' ').Select(float.Parse).ToArray();
        Input.axes["Horizontal"] = input[1];
        Input.axes["Vertical"] = input[2];
        if (input[3] == 1)
        {
            // Engine.Step clears Input.down after every frame, so the jump counts only in the
            // line's first frame, while the axes hold for all its frames.
            Input.down.Add("Jump");
        }
        for (int frame = 0; frame < input[0]; frame++)
        {
            Engine.Step();
        }
        Console.WriteLine(string.Join("  ", GameObject.scene.Select(o =>
            $"{o.name} {o.transform.position.x:F1}, {o.transform.position.y:F1}")));
    }

    public static void Main(string[] args)
    {
        SceneManager.scenes.Add(Load);
        SceneManager.LoadScene(0);
        Array.ForEach(args, Play);
    }
}
