// Stand-in for the EasySDK billing SDK (a billing service is not rebuilt): every purchase is
// answered unpaid, with a log line, and grants nothing.
using UnityEngine;

public class EasySDK
{
    static EasySDK instance;
    public static EasySDK Instance { get { return instance ?? (instance = new EasySDK()); } }

    void Unpaid(string item) { Debug.Log("EasySDK: purchase " + item + " not paid"); }
    public void buy_fuhuo() { Unpaid("fuhuo"); }
    public void buy_25() { Unpaid("25"); }
    public void buy_15() { Unpaid("15"); }
    public void buy_dixiao() { Unpaid("dixiao"); }
    public void buy_siwangfuhuo() { Unpaid("siwangfuhuo"); }
}
