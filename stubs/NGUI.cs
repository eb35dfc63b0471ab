// Stand-in for the two NGUI controls the game uses (outside code): a button that is only switched
// on and off, and a sprite with a fill amount.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UI2DSprite : MonoBehaviour
{
    public float fillAmount = 1;
}
