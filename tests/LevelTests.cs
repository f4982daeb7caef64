/*
 * Plays the level through Level.Play and checks the state of the static scene. The constructor
 * sends Console output to a StringWriter, so sound plays, which print the AudioSource's object
 * name, can be searched for. It also runs Main with a one-frame line, so the deferred scene load
 * is done before any test starts. Time.time keeps growing across tests, and meteor spawns vary, so
 * several checks use ranges.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    System.IO.StringWriter output = new();

    public LevelTests()
    {
        Console.SetOut(output);
        Level.Main(new[] { "1 0 0 0" });
    }

    static GameObject[] All(string name) => GameObject.scene.Where(o => o.name == name).ToArray();

    [Fact]
    public void Fly()
    {
        Level.Play("50 1 1 0");
        // Fifty frames of 0.02 seconds are one second of movement, and the last argument compares
        // to one decimal place.
        Assert.Equal(3.5, GameObject.Find("Player").transform.position.y, 1);
    }

    [Fact]
    public void Fire()
    {
        // Below the meteors' way.
        Level.Play("30 0 -1 0");
        Level.Play("10 0 0 1");
        Assert.Equal(1.6, Assert.Single(All("Laser")).transform.position.x, 1);
        Assert.Contains("LaserSound", output.ToString());
        // 110 frames are 2.2 seconds, past the timeToDestroy of 2 that Load gives the laser.
        Level.Play("110 0 0 0");
        Assert.Empty(All("Laser"));
    }

    [Fact]
    public void MeteorsCome()
    {
        // Away from the meteors.
        Level.Play("150 -1 0 0");
        Assert.InRange(GameObject.Find("Spawner").transform.position.y, 2, 2.2);
        var meteors = All("Meteor");
        Assert.InRange(meteors.Length, 2, 4);
        Assert.InRange(meteors[0].transform.position.x, -4.1, 2.1);
        Assert.True(meteors[0].transform.eulerAngles.z > 0);
    }

    [Fact]
    public void ShootThemDown()
    {
        Level.Play("1 0 0 1");
        var meteor = GameObject.Find("Meteor");
        var meteoro = meteor.GetComponent<Meteoro>();
        var sprite = meteor.GetComponent<SpriteRenderer>();
        // Steps one frame at a time until a laser hit lowers life, giving up after 60 frames.
        for (int frame = 0; frame < 60 && meteoro.life == 3; frame++)
        {
            Level.Play("1 0 0 0");
        }
        Assert.Equal(2, meteoro.life);
        Assert.Empty(All("Laser"));
        Assert.Equal(Color.red, sprite.color);
        Level.Play("6 0 0 0");
        Assert.NotEqual(Color.red, sprite.color);
        Level.Play("1 0 0 1");
        Level.Play("40 0 0 1");
        Assert.DoesNotContain(meteor, GameObject.scene);
        Assert.Matches("(?s)ImpactSound.*ExplosionSound", output.ToString());
    }

    [Fact]
    public void Crash()
    {
        var ship = GameObject.Find("Player");
        Level.Play("250 0 0 0");
        // A different Player object shows the scene was built again after 250 frames without
        // input.
        Assert.NotSame(ship, GameObject.Find("Player"));
    }
}
