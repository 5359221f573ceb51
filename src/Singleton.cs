/*
 * Gives each MonoBehaviour type T a lazily found static instance. The first read of Instance
 * searches the scene, and if no T exists it creates a persistent GameObject holding a new T.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{

    // Check to see if we're about to be destroyed.
    private static bool applicationIsQuitting = false;
    private static object _lock = new object();
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return null;
            }

            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));

                    // When more than one T exists, the first one found is cached and returned.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }

                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton)" + typeof(T).ToString();
                        DontDestroyOnLoad(singleton);
                    }
                }

                return _instance;
            }
        }
    }
    public void OnDestroy()
    {

        // Once any instance of this T is destroyed, every later Instance read returns null,
        // including after a scene load.
        applicationIsQuitting = true;
    }


}
