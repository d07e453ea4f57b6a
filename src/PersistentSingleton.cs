using UnityEngine;

/// <summary>
/// One shared T for the whole game: the scene's own T when there is one, else a new GameObject
/// holding a T.
/// </summary>
public class PersistentSingleton<T> : MonoBehaviour where T : Component
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
