/*
 * Drives the game from a text script. Run splits each line into words and turns it into key,
 * touch, mouse or tilt input, then steps the engine through Frames, which also reports each scene
 * change. After every frame, Frames clears the one-frame input: released keys, mouse press and
 * release, and touches. Held keys, the held-mouse flag and tilt stay until a later command changes
 * them.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game: runs frames, 50 a second of game time, and takes typed
/// commands, one a line.
/// </summary>
public class Player
{
    /// <summary>
    /// The last scene name reported. A "-- scene" line is printed only when Engine.SceneName
    /// differs from it.
    /// </summary>
    string scene;

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same under any system locale; text that is
    /// not a number throws.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static bool Touchscreen { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            if (Engine.SceneName != scene) Console.WriteLine("-- scene " + (scene = Engine.SceneName));
            Engine.Frame();
            // Clearing after each frame makes a key release, a mouse press or release, and a touch
            // visible for exactly one frame.
            Input.Released.Clear();
            Input.MousePressed = Input.MouseReleased = false;
            Input.touches = new Touch[0];
        }
        // Checked again after the loop, so a scene change made by the last frame is reported now
        // rather than at the next command.
        if (Engine.SceneName != scene) Console.WriteLine("-- scene " + (scene = Engine.SceneName));
    }

    /// <summary>The screen point of words 1 and 2, y given from the top.</summary>
    static Vector2 Point(string[] words) { return new Vector2(Number(words[1]), UnityEngine.Screen.height - Number(words[2])); }

    /// <summary>One frame of a touch in the phase at the point: the mouse on other platforms.</summary>
    void Touching(Vector2 point, TouchPhase phase)
    {
        if (Touchscreen) Input.touches = new[] { new Touch { phase = phase, position = point } };
        else Input.mousePosition = point;
        Input.MouseHeld = !Touchscreen && phase != TouchPhase.Ended;
        Input.MousePressed = !Touchscreen && phase == TouchPhase.Began;
        Input.MouseReleased = !Touchscreen && phase == TouchPhase.Ended;
        Frames(1);
    }

    /// <summary>
    /// Rounds to the nearest frame count. If FixedStep is 0.02, "wait 1.5" gives 1.5 / 0.02 = 75
    /// frames.
    /// </summary>
    static int FramesIn(string seconds) { return (int)Math.Round(Number(seconds) / Engine.FixedStep); }

    /// <summary>Runs one command; false when it is quit.</summary>
    public bool Run(string line)
    {
        // Blank lines and lines starting with "#" do nothing. A command with fewer words than it
        // reads throws.
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        switch (words[0])
        {
            case "wait":
                Frames(FramesIn(words[1]));
                break;
            // A four-word hold is a touch. For "hold X Y 0.1", FramesIn gives 5, so there is one
            // Began frame, then four Stationary frames as i runs from 5 down to 2, then one Ended
            // frame.
            case "hold" when words.Length == 4:
                Vector2 at = Point(words);
                Touching(at, TouchPhase.Began);
                for (int i = FramesIn(words[3]); i > 1; i--) Touching(at, TouchPhase.Stationary);
                Touching(at, TouchPhase.Ended);
                break;
            // Any other hold, and every press, names a KeyCode member exactly. The key is held for
            // the given frames (one for press), then the following frame carries its release.
            case "hold":
            case "press":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                Input.Held.Add(key);
                Frames(words[0] == "press" ? 1 : FramesIn(words[2]));
                Input.Held.Remove(key);
                Input.Released.Add(key);
                Frames(1);
                break;
            case "tap":
                Touching(Point(words), TouchPhase.Began);
                Touching(Point(words), TouchPhase.Ended);
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "screen":
                Print();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return true;
    }

    /// <summary>
    /// The scene's name, the player's position and forward speed, its enabled texts, visible quads
    /// and playing sounds, and the clips played at a point since the last print.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player at ({0:F4}, {1:F4}, {2:F4}) speed {3:F2}",
                player.transform.position.x, player.transform.position.y, player.transform.position.z, player.GetComponent<Rigidbody>().velocity.z));
        foreach (GUIManager manager in UnityEngine.Object.FindSceneObjectsOfType(typeof(GUIManager)))
            foreach (GUITextObj text in manager.ptrTextMgr.Texts)
                if (text.Enabled) Console.WriteLine("text \"" + text.Text.Replace("\n", "|") + "\" at " + text.Location);
        foreach (GUIQuadObj quad in UnityEngine.Object.FindSceneObjectsOfType(typeof(GUIQuadObj)))
            if (quad.mVisible && quad.gameObject.active) Console.WriteLine("quad " + quad.name + " at " + quad.mLocation);
        foreach (GUIText text in UnityEngine.Object.FindSceneObjectsOfType(typeof(GUIText)))
            Console.WriteLine("text \"" + text.text + "\"");
        foreach (AudioSource source in UnityEngine.Object.FindSceneObjectsOfType(typeof(AudioSource)))
            if (source.isPlaying) Console.WriteLine("sound " + source.clip.name);
        foreach (AudioClip clip in AudioSource.Played)
            Console.WriteLine("played " + clip.name);
        // Cleared here so that each print lists only the clips played since the previous print.
        AudioSource.Played.Clear();
    }
}
