// Audio settings, the level editor's XML tools, the number display and the 2D Toolkit demo
// controllers.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the game's tools through the Session base, which starts the scene, runs scripted
/// commands such as waits and sends, and finds objects by name, while Engine advances frames
/// directly. Each test builds its objects with the Obj helper or takes them from the running scene.
/// Tests share process-wide state (PlayerPrefs, Application.dataPath, the current culture and the
/// Engine's object list), so the level test restores what it changes in a finally block and works
/// in its own temporary directory.
/// </summary>
public class ToolTests : Session
{
    [Fact]
    public void AudioSettingsToggleAreSavedAndSetTheVolumes()
    {
        Start();
        Do("wait 2");
        PlayerPrefsController settings = PlayerPrefsController.Instance;
        AudioState music = settings.bgMusicState;
        settings.ChangeBgMusicState();
        settings.ChangeSoundEffectState();
        // The expected volumes come from the state before the toggles: if music was turnOn, one
        // toggle silences it and both sources expect 0, and the second pair of toggles brings
        // music back to 0.5.
        bool off = music == AudioState.turnOn;
        Assert.Equal(off ? 0 : 0.5f, Get<AudioSource>("BackgroundMusicController").volume);
        Assert.Equal(off ? 0 : 0.5f, Get<AudioSource>("AudioController").volume);
        // Each state is expected to be stored in PlayerPrefs as its enum's integer value.
        Assert.Equal((int)settings.bgMusicState, PlayerPrefs.GetInt("Game_BGMusicState"));
        Assert.Equal((int)settings.soundEffectState, PlayerPrefs.GetInt("Game_SoundEffectState"));
        settings.ChangeBgMusicState();
        settings.ChangeSoundEffectState();
        Assert.Equal(off ? 0.5f : 0, Get<AudioSource>("BackgroundMusicController").volume);
        // Two review toggles are expected to leave the stored review state at On.
        settings.ChangeReviewState();
        settings.ChangeReviewState();
        Assert.Equal((int)ReviewState.On, PlayerPrefs.GetInt("Game_ReviewState"));
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates even for child
    /// objects.
    /// </summary>
    static GameObject Obj(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    [Fact]
    public void LevelToolsWriteAndReadTheirFiles()
    {
        // Numbers keep their dot under a culture with a decimal comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var xml = new XMLManager();
        // A fresh GUID name keeps runs from reading or deleting each other's files.
        string dir = Path.Combine(Path.GetTempPath(), "level-" + System.Guid.NewGuid());
        Directory.CreateDirectory(dir);
        string saved = Application.dataPath;
        // Redirecting dataPath makes the tools read and write inside the temporary directory.
        Application.dataPath = dir;
        try
        {
            // The directory is still empty here, so this result cannot come from a file written by
            // this test.
            Assert.Equal(2.5f, xml.ReadPartXmlInGame(0, 0)[1].selfPosition.x);
            Transform root = Obj("Parts", 0, 0).transform;
            // The part name "Part 1 2" leads to the file level1_2.xml that is read and checked
            // below.
            Transform part = Obj("Part 1 2", 0, 0, root).transform;
            Obj("hook", 8, 1, part).AddComponent<Obstacle>().obsType = ObsType.钩子;
            Obj("clip", 5.5f, -1, part).AddComponent<Obstacle>().obsType = ObsType.夹子;
            xml.CreatePartToXml(Obj("Player", 1, 0).transform, root, Obj("Up", 0, 3).transform, Obj("Down", 0, -2).transform);
            List<Obstruction> read = xml.ReadPartXml("level1_2", new List<Obstruction>());
            // Clip (x 5.5) is expected before hook (x 8), the reverse of the order they were
            // created in.
            Assert.Equal(new[] { "clip", "hook" }, read.Select(o => o.name));
            Assert.Equal(new[] { 4.5f, 2.5f }, read.Select(o => o.selfPosition.x));
            // The raw text is checked because a round trip under the same culture could hide a
            // comma.
            Assert.Contains("<x>4.5</x>", File.ReadAllText(Path.Combine(dir, "level1_2.xml")));
            Assert.Equal(new[] { 1f, 2f }, read.Select(o => o.selfPosition.y));
            Assert.Equal(new[] { ObsType.夹子, ObsType.钩子 }, read.Select(o => o.ot));

            xml.CreateOriXml(part, Obj("Up2", 0, 3).transform, Obj("Down2", 0, -2).transform);
            Assert.Contains("<y>1</y>", File.ReadAllText(Path.Combine(dir, "Obstacle.xml")));
            xml.createXml();
            string meeting = Path.Combine(dir, "MeetingObjsFixedOffsetToGro.xml");
            Assert.Contains("RedNose", File.ReadAllText(meeting));
            File.Copy(meeting, Path.Combine(dir, "my.xml"));
            // UpdateXml rewrites my.xml, so a copy of the generated meeting file is placed there
            // first.
            xml.UpdateXml();
            string updated = File.ReadAllText(Path.Combine(dir, "my.xml"));
            Assert.Contains("id=\"1000\"", updated);
            Assert.Contains("update00000", updated);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
            Application.dataPath = saved;
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void NumberShowsItsDigitsLeftToRightCentredOnEveryCall()
    {
        GameObject go = Obj("Number", 10, 2);
        go.AddComponent<tk2dSprite>();
        NumberCrol number = go.AddComponent<NumberCrol>();
        number.numberId = Enumerable.Range(0, 10).Select(i => "n" + i).ToArray();
        number.numberInterval = 1;
        // One frame runs before NumberUpdate so the component has started.
        Engine.Step(0.02f);
        number.NumberUpdate(305);
        // With interval 1 and centre x 10, three digits sit at 9, 10 and 11, and two digits at 9.5
        // and 10.5.
        Assert.Equal(new[] { ("n3", 9f), ("n0", 10f), ("n5", 11f) }, Digits());
        // Only two clones are expected afterwards, so the three digits from the earlier call must
        // be gone.
        number.NumberUpdate(42);
        Assert.Equal(new[] { ("n4", 9.5f), ("n2", 10.5f) }, Digits());
    }

    static (string, float)[] Digits()
    {
        // Digits are found as clones named "Number(Clone)", in the Engine's object order.
        return Engine.Objects.Where(g => g.name == "Number(Clone)").Select(g => (g.GetComponent<tk2dSprite>().spriteName, g.transform.position.x)).ToArray();
    }

    [Fact]
    public void DemoButtonsSpinAndReloadRebuildsTheScene()
    {
        GameObject spinner = Obj("Spinner", 0, 0);
        spinner.AddComponent<tk2dDemoButtonController>();
        spinner.SendMessage("SpinLeft");
        for (int i = 0; i < 50; i++) Engine.Step(0.02f);
        // 50 steps of 0.02 s is one second, so 4 degrees means a spin of 4 degrees per second.
        Assert.Equal(4f, spinner.transform.eulerAngles.y, 2);
        spinner.SendMessage("SpinRight");
        for (int i = 0; i < 100; i++) Engine.Step(0.02f);
        // Two seconds spinning right at that rate takes the angle from 4 to -4.
        Assert.Equal(-4f, spinner.transform.eulerAngles.y, 2);
        spinner.SendMessage("StopSpinning");
        Engine.Step(0.02f);
        Assert.Equal(-4f, spinner.transform.eulerAngles.y, 2);

        Start();
        Do("wait 2");
        GameObject title = Get("Title");
        GameObject music = Get("BackgroundMusicController");
        title.AddComponent<tk2dDemoReloadController>();
        Do("send Title Reload", "wait 2");
        // Unity's overloaded == reports a destroyed object as null, so the old Title was destroyed
        // by the reload.
        Assert.True(title == null);
        Assert.True(Active("Title"));
        // The music controller is expected to be the same object after the reload.
        Assert.Same(music, Get("BackgroundMusicController"));
    }
}
