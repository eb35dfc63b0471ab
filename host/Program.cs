// The start program: does Unity's part and no more. It loads the scene (registered as level 0)
// and runs frames of 1/50 s, one command a line from standard input (see the README).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Seconds of game time per frame; wait divides its argument by this to get a frame count.
    /// </summary>
    public const float Frame = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        // Reading stops at end of input, once Engine.quit is set (for example by
        // Application.Quit), or when Run returns false.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            if (!Run(line, Console.Out)) break;
    }

    public static void Start()
    {
        Engine.LoadScene(0, Scene.Build);
    }

    static GameObject Any(string name)
    {
        // GameObject.Find is tried first. The fallback scans Engine.Objects, which also holds
        // inactive objects, so show and open can reach hidden ones.
        return GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(g => g.name == name);
    }

    /// <summary>Runs one command; false once the program should end.</summary>
    public static bool Run(string line, TextWriter output)
    {
        int hash = line.IndexOf('#');
        // Text after '#' is dropped. A null separator array splits on any whitespace, and empty
        // entries are removed.
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // A blank or comment-only line runs no frame.
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit":
                return false;
            case "click":
                Input.Click();
                break;
            case "wait":
                // Worked example: wait 0.5 gives 0.5 / 0.02 = 25 frames. The loop steps 24 of
                // them, and the shared Step at the end of Run makes the 25th.
                int frames = (int)Math.Round(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) / Frame);
                for (int i = 1; i < frames && !Engine.quit; i++) Engine.Step(Frame);
                break;
            case "send":
                // Only active objects are looked up here. Words after the method name are joined
                // again and passed as one argument, converted by Argument.
                GameObject target = GameObject.Find(words[1]);
                if (target == null) output.WriteLine("no active object " + words[1]);
                else target.SendMessage(words[2], words.Length > 3 ? Argument(string.Join(" ", words.Skip(3))) : null);
                break;
            case "open":
                Any(words[1])?.SetActive(true);
                break;
            case "show":
                GameObject shown = Any(words[1]);
                output.WriteLine(shown == null ? "no object " + words[1] : Describe(shown));
                break;
            default:
                // Any other word is tried as a KeyCode name, such as Escape. The key reads as down
                // during the frame stepped below.
                if (Enum.TryParse(words[0], out KeyCode key)) Input.Press(key);
                else output.WriteLine("unknown command: " + words[0]);
                break;
        }
        // Every command that gets here advances exactly one frame. That frame is when a Press or
        // Click queued above becomes visible to scripts.
        Engine.Step(Frame);
        return !Engine.quit;
    }

    static object Argument(string text)
    {
        // Whole numbers stay int, so 3 is an int while 0.5 becomes a float; anything else is
        // passed through as the text itself.
        if (int.TryParse(text, out int i)) return i;
        if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) return f;
        return text;
    }

    /// <summary>The object's active state, place, scale and what its components show.</summary>
    public static string Describe(GameObject go)
    {
        string s = go.name + ": active=" + go.activeInHierarchy + " position=" + go.transform.position + " scale=" + go.transform.localScale;
        var sprite = go.GetComponent<tk2dBaseSprite>();
        if (sprite != null) s += " sprite=" + sprite.spriteName + " alpha=" + sprite.color.a.ToString("F2");
        if (sprite is tk2dClippedSprite clipped) s += " clip=" + clipped.ClipRect;
        var text = go.GetComponent<tk2dTextMesh>();
        if (text != null) s += " text=\"" + text.text + "\" alpha=" + text.color.a.ToString("F2");
        var fill = go.GetComponent<UI2DSprite>();
        if (fill != null) s += " fill=" + fill.fillAmount.ToString("F2");
        var button = go.GetComponent<UIButton>();
        if (button != null) s += " button=" + (button.enabled ? "on" : "off");
        var anim = go.GetComponent<tk2dSpriteAnimator>();
        if (anim != null) s += " animation=" + anim.clipName;
        var audio = go.GetComponent<AudioSource>();
        if (audio != null) s += " audio=" + (audio.clip != null ? audio.clip.name : "none") + " volume=" + audio.volume.ToString("F2") + " playing=" + audio.isPlaying;
        return s;
    }
}
