using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes and drives them with its commands.</summary>
static class Scene
{
    static StringWriter output;

    public static void Start(bool gpgs = false)
    {
        output = new StringWriter();
        Console.SetOut(output);
        Program.Start(gpgs);
    }

    public static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>What was printed since the last call.</summary>
    public static string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static T Get<T>(string tag) where T : class => GameObject.FindWithTag(tag).GetComponent<T>();
    public static GameManager GM => Get<GameManager>("gm");
    public static int Score => Get<SpawnBox>("SpawnBox").score;
    public static bool DoIt => Get<cameraScript>("MainCamera").doIt;
    public static GameObject Piece => Engine.objects.Find(o => o.GetComponent<Box>() != null);
    public static Vector2 Position(GameObject panel) => panel.GetComponent<RectTransform>().anchoredPosition;

    /// <summary>Drops the piece near x = 4, clear of the stack, and runs until the round ends.</summary>
    public static void Die()
    {
        Play("wait 1", "tap");
        for (int frame = 0; DoIt && frame < 500; frame++) Play("wait 0.02");
    }
}
