using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins on a fresh, empty scene, with the scripts' static state as a new game has it.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("test");
        Time.timeScale = 1f;
        Frames(1);
        (DOOMoperate.hp, DOOMoperate.armor, DOOMoperate.handAmmo, DOOMoperate.bigAmmo) = (100, 0, 30, 3);
        (DOOMoperate.hasDied, TimeStoper.hasPoue, Breaker.BOOM) = (false, false, false);
        (DOOMoperate.sensitivity_x, DOOMoperate.sensitivity_y) = (1f, 1f);
        (StageLooker.kill, StageLooker.death, TimeManager.minute, TimeManager.seconds) = (0, 0, 0, 0f);
        EventSystem.Pending = null;
    }

    /// <summary>Runs frames of 1/60 s with these keys held.</summary>
    protected static void Frames(int count, params string[] keys)
    {
        for (var i = 0; i < count; i++)
        {
            Host.Hold(keys);
            Host.Frame(1f / 60f);
        }
    }

    protected static void Look(float mouseX, float mouseY)
    {
        Host.Hold(new string[0], mouseX, mouseY);
        Host.Frame(1f / 60f);
    }

    /// <summary>The player at the origin facing +z, with the scene's AudioController, as the start builds them.</summary>
    protected static DOOMoperate Player()
    {
        Scenes.Audio();
        return Scenes.Player(Vector3.zero);
    }

    /// <summary>Loads a scene between frames and builds it as the start does.</summary>
    protected static void Load(string name)
    {
        SceneManager.LoadScene(name);
        Scenes.Build(SceneManager.GetActiveScene());
    }

    /// <summary>Presses a control as the start's "click NAME" or "slide NAME VALUE" does, during the next frame.</summary>
    protected static void Press(string control, float value = 0f)
    {
        EventSystem.Pending = () => Scenes.Controls[control].Press(value);
        Frames(1);
    }

    /// <summary>
    /// An enemy or target of script T on a tagged 1×2×1 body: its Rigidbody, Animator and Transform
    /// fields get its own, and each GameObject field a prefab named after the field.
    /// </summary>
    protected static T Enemy<T>(string tag, Vector3 at) where T : MonoBehaviour, new()
    {
        var go = Scenes.Make(typeof(T).Name, at, tag);
        Scenes.Box(go, new Vector3(1, 2, 1));
        var enemy = go.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(enemy, Scenes.Effect(field.Name, 5f));
            else if (field.FieldType == typeof(Rigidbody)) field.SetValue(enemy, go.AddComponent<Rigidbody>());
            else if (field.FieldType == typeof(Animator)) field.SetValue(enemy, go.AddComponent<Animator>());
            else if (field.FieldType == typeof(Transform)) field.SetValue(enemy, go.transform);
        return enemy;
    }

    protected static dynamic Enemy(Type script, string tag, Vector3 at)
        => typeof(SceneTest).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Single(m => m.Name == nameof(Enemy) && m.IsGenericMethod)
            .MakeGenericMethod(script).Invoke(null, new object[] { tag, at });

    /// <summary>The live copies that Instantiate made of the prefab with this name.</summary>
    protected static GameObject[] Spawned(string prefab)
        => UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == prefab + "(Clone)").ToArray();

    protected static string Output(Action act)
    {
        var before = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { act(); }
        finally { Console.SetOut(before); }
        return writer.ToString();
    }
}
