// Stand-in for 2D Toolkit (outside code): sprites, text meshes and animators keep what the scripts
// set (a sprite is its name; missing art is a blank placeholder), and each comes with a Renderer.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public string spriteName;
    public int SortingOrder;
    public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

[RequireComponent(typeof(Renderer))]
public class tk2dSpriteAnimator : MonoBehaviour
{
    public string clipName;
    public bool Playing { get; private set; }
    public void Play() { Playing = true; }
    public void Play(string name) { clipName = name; Playing = true; }
    public void Stop() { Playing = false; }
}

public class tk2dSpriteCollectionData : Object { }

public class tk2dUIItem : MonoBehaviour { }
