// Replacement for the SA_Singleton<T> base class of an outside asset package, which can't be had here.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>The live instance of T, or, when there is none, a new object with T added.</summary>
    public static T Instance
    {
        get { return FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>(); }
    }
}
