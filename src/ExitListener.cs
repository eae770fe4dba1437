/*
 * Receives the answers from the Android exit dialog: onExit quits through MagicSdk, while onNo
 * only logs.
 */
using UnityEngine;

public class ExitListener : AndroidJavaProxy
{
    public ExitListener():base("com.magic.lib.ExitListener"){ }

    public void onExit()
    {
        MagicSingleton<MagicSdk>.Instance.Exit();
    }

    public void onNo()
    {
        Debug.Log("ExitListener no");
    }
}
