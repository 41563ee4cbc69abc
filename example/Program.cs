using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = Scene.Build();
for (string line; (line = Console.ReadLine()) != null;)
{
    scene.Play(line);
    Console.WriteLine(scene.Report());
}

/// <summary>
/// Lays out in code the scene the scripts run in, as the engine's scene data would, and plays it a
/// line of input at a time.
/// </summary>
public class Scene
{
    public Side blue = new Side("Blue", -1);

    public Side red = new Side("Red", 1);

    public static Scene Build()
    {
        Engine.Clear();
        return new Scene();
    }

    // An optional leading whole number holds the line for that many frames; the other words are the
    // keys held and Axis=value pairs.
    public void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (words.Count > 0 && int.TryParse(words[0], out var count))
        {
            frames = count;
            words.RemoveAt(0);
        }
        Input.keys.Clear();
        Input.axes.Clear();
        foreach (var word in words)
        {
            var axis = word.Split('=');
            if (axis.Length == 2)
            {
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            }
            else
            {
                Input.keys.Add(word);
            }
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    public string Report() => blue.Report() + Environment.NewLine + red.Report();

    public static int InPlay(GameObject prefab) => Engine.objects.Count(o => o.tag == prefab.tag);
}

/// <summary>
/// One side's objects: Blue's on the left (sign -1), Red's mirrored on the right (sign 1).
/// </summary>
public class Side
{
    public GameObject claw, laser, platform, sun, shot;

    public Text suns, lives;

    public Side(string name, float sign)
    {
        claw = Make(name + "Claw", 12 * sign, typeof(Rigidbody2D), typeof(Collider2D));
        laser = Make(name + "Laser", 9 * sign, typeof(Rigidbody2D), typeof(Collider2D));
        // As tall as the band the suns spawn in, so each sun the claw misses meets the platform.
        platform = Make(name + "Platform", 8 * sign, typeof(Collider2D));
        platform.GetComponent<Collider2D>().size = new Vector2(1, 4);
        sun = Make(name + "Sun", 0, Script("SunDeath" + name), typeof(Rigidbody2D), typeof(Collider2D));
        sun.GetComponent<Rigidbody2D>().velocity = new Vector2(-1.5f * sign, 0);
        shot = Make(name + "PewPew", 0, Script(name + "PewPew"), Script(name + "InflictDamage"), typeof(Rigidbody2D), typeof(Collider2D));
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(-10 * sign, 0);
        // Prefabs stay out of the running scene; only their copies play.
        Engine.objects.Remove(sun);
        Engine.objects.Remove(shot);
        var rules = Make("Untagged", 0, Script(name + "Controller"), Script("RandomGen" + name));
        var fields = new Dictionary<string, GameObject> { ["mClaw"] = claw, ["mLaser"] = laser, ["mPlatform"] = platform, ["m" + name + "PewPew"] = shot, ["mSun"] = sun };
        // Each script's fields point at the scene's objects by name, as the engine's scene data sets them.
        foreach (var script in rules.components)
        {
            foreach (var field in fields)
            {
                script.GetType().GetField(field.Key)?.SetValue(script, field.Value);
            }
        }
        suns = Make("Untagged", 0, Script(name + "ScoreCounter"), typeof(Text)).GetComponent<Text>();
        lives = Make("Untagged", 0, Script(name + "LifeCounter"), typeof(Text)).GetComponent<Text>();
    }

    public string Report() => $"{suns.text} | {lives.text} | claw {At(claw)} laser {At(laser)} platform {platform.transform.localScale.y:0.00} suns {Scene.InPlay(sun)} shots {Scene.InPlay(shot)}";

    static string At(GameObject thing) => $"({thing.transform.position.x:0.00}, {thing.transform.position.y:0.00})";

    static Type Script(string name) => typeof(GameManager).Assembly.GetType(name);

    // Red's shot has no script of its own (there is no RedPewPew script): a part not found is left out.
    static GameObject Make(string tag, float x, params Type[] parts)
    {
        var made = new GameObject { tag = tag };
        made.transform.position = new Vector3(x, 0, 0);
        foreach (var part in parts.Where(p => p != null))
        {
            made.AddComponent(part);
        }
        return made;
    }
}
