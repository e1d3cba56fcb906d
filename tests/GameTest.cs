using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the stand-in's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scenes as the host sets them up, with a save folder of the tests' own.
public abstract class GameTest
{
    private static readonly StringWriter Output = new StringWriter();

    static GameTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-tests").FullName;
        Console.SetOut(Output);
        Scenes.Register();
    }

    protected GameTest()
    {
        File.Delete(Define.SAVE_FILE);
        Time.timeScale = 1f;
        Output.GetStringBuilder().Clear();
    }

    protected static string Printed { get { return Output.ToString(); } }
    protected static GameManager Game { get { return GameManager.Instance; } }
    protected static ParameterManager Param { get { return ParameterManager.Instance; } }
    protected static Ball Ball { get { return Game.BallObject.GetComponent<Ball>(); } }
    protected static Rigidbody2D Body { get { return Game.BallObject.GetComponent<Rigidbody2D>(); } }
    protected static Collider2D Floor { get { return GameObject.Find("Floor").GetComponent<Collider2D>(); } }

    // Loads "game" with the save set as given; TutorialNo 10 plays no tutorial unless set.
    protected static void LoadGame(Action<SaveManager> setup = null)
    {
        SceneManager.LoadScene("game");
        Engine.Frame();
        SaveManager.Instance.Config.TutorialNo = 10;
        if (setup != null) setup(SaveManager.Instance);
        SaveManager.Instance.Save();
        Engine.Frame();
    }

    protected static string TextOf(string name)
    {
        return Engine.Texts().First(t => t.name == name).text;
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static void Tap()
    {
        Engine.Tap();
        Engine.Frame();
    }

    protected static void Frames(int count, Action each = null)
    {
        for (int i = 0; i < count; i++)
        {
            if (each != null) each();
            Engine.Frame();
        }
    }

    // Runs frames until the condition holds, tapping as the ball falls near the floor when
    // bounce is set.
    protected static void Until(Func<bool> condition, bool bounce = false, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !condition(); i++)
        {
            if (bounce && Game.IsGame && Body.velocity.y < 0f && Game.BallObject.transform.position.y < 5f && !Floor.enabled) Engine.Tap();
            Engine.Frame();
        }
        Assert.True(condition());
    }

    // Starts the round and bounces the ball until the time is up.
    protected static void PlayToShot()
    {
        Tap();
        Until(() => Game.StatusGame == GameManager.Status.PrepareShot, bounce: true);
    }

    protected static void PlayToResult()
    {
        PlayToShot();
        Until(() => Game.StatusGame == GameManager.Status.Result);
    }
}
