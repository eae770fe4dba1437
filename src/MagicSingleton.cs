using UnityEngine;

/// <summary>
/// One component T for the whole run, on a GameObject named after T that survives scene loads.
/// Instance finds it or makes it; a made one has run its Start before Instance returns, since its
/// callers use what Start sets at once (AdManager.HideBanner needs the SDK chosen in Start).
/// </summary>
public class MagicSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find(typeof(T).Name);
                if (go != null)
                {
                    _instance = go.GetComponent<T>();
                }
                if (_instance == null)
                {
                    go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                    go.SendMessage("Start");
                }
            }
            return _instance;
        }
    }
}
