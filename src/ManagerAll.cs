using UnityEngine;

/// <summary>
/// Screen-state manager: the key scripts hand it the state, and it switches on the key scripts
/// that belong to that state and off the others. States: 1 title, 2 shop page, 3 stamina shop,
/// 4 diamond shop, 5 run, 6 diamond-revive prompt, 7 item-revive prompt, 8 end screen, 9 festival,
/// 10 player develop, 11 achievements. Escape opens the quit menu, except while the logo plays.
/// </summary>
public class ManagerAll : MonoBehaviour {

    [System.Serializable]
    public class KeyScript
    {
        public MonoBehaviour script;
        public int[] states;
    }

    static ManagerAll instance;
    public static int nowS = 1;
    public static int lastS = -1;

    public KeyScript[] keyScripts;
    public GameObject escapeMenu;

    public static ManagerAll Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(ManagerAll)) as ManagerAll;
            }
            return instance;
        }
    }

    void Awake()
    {
        nowS = 1;
        lastS = -1;
    }

    public void change(int s)
    {
        lastS = nowS;
        nowS = s;
        foreach (KeyScript k in keyScripts)
        {
            k.script.enabled = System.Array.IndexOf(k.states, s) >= 0;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !escapeMenu.activeSelf && !ICON.IsLoading)
        {
            foreach (KeyScript k in keyScripts)
            {
                k.script.enabled = false;
            }
            Time.timeScale = 0;
            escapeMenu.SetActive(true);
        }
    }
}
