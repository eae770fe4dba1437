/*
 * Bridges an Android-side ad callback into C#. The Java side calls onFaild, onSuccess or
 * onMessage, and each call is passed unchanged to the IAdCallback given at construction.
 */
using UnityEngine;

public class AdCallBack : AndroidJavaProxy
{
    private IAdCallback adCallback;

    public AdCallBack(IAdCallback callback)
        : base("com.alrirel.adlib.AdCallBack")
    {
        adCallback = callback;
    }

    public void onFaild(int errCode, string msg)
    {
        adCallback.OnFaild(errCode, msg);
    }

    public void onSuccess(int resultCode, string msg)
    {
        adCallback.OnSuccess(resultCode, msg);
    }

    public void onMessage(int code, string msg)
    {
        adCallback.OnMessage(code, msg);
    }
}
