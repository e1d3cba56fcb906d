// The host: sets the save folder, registers the scenes, loads "init", then runs frames at
// Application.targetFrameRate on the commands typed on standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
Directory.CreateDirectory(Application.persistentDataPath);
Scenes.Register();
SceneManager.LoadScene("init");
// LoadScene only records the pending scene, and this frame ends by running the set-up registered
// for "init", so the init objects exist after this call; their Start runs in the next frame.
Engine.Frame();

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting at most once keeps the rest of the line as one word, so "click Buy All" gives
    // "click" and "Buy All". An empty line gives a single empty word, which matches the empty case
    // below.
    var words = line.Trim().Split(' ', 2);
    switch (words[0])
    {
        case "tap":
            Engine.Tap();
            Engine.Frame();
            break;
        case "click":
            // The text after the five letters of "click" is echoed as typed, so the message names
            // the button the user asked for.
            if (!Engine.Click(words.Length > 1 ? words[1] : "")) Console.WriteLine("no active button " + line.Substring(5).Trim());
            Engine.Frame();
            break;
        case "wait":
            // Engine.Run turns the seconds into whole frames at the frame rate, e.g. "wait 2" at
            // 30 frames per second runs 60 frames, with no tap delivered.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        case "show":
            foreach (var text in Engine.Texts()) Console.WriteLine(text.name + ": " + text.text);
            break;
        case "quit":
            return;
        case "":
            break;
        default:
            Console.WriteLine("commands: tap, click NAME, wait SECONDS, show, quit");
            break;
    }
}
