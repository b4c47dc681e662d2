/*
 * A lazily found singleton that holds an EnvironmentManager reference and is kept alive across
 * scene loads.
 */
using UnityEngine;

public class EnvironmentLoadingManager : MonoBehaviour
{
    public EnvironmentManager _Environment;

    public static EnvironmentLoadingManager _INSTANCE;
    public static EnvironmentLoadingManager GetInstance()
    {
        if (_INSTANCE == null)
        {
            // The search runs only while the cached instance is null, as on the first call or
            // after the object is destroyed.
            _INSTANCE=FindObjectOfType<EnvironmentLoadingManager>(); 
        }
        return _INSTANCE;
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
