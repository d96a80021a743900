/*
 * Persistent singleton that carries the StartGame flag and the saved level name across scene
 * loads.
 */
using UnityEngine;

public class LevelManger : MonoBehaviour
{
    public bool StartGame;
    public static LevelManger Instance;
    public string SaveLevelName;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;   
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this);
        }
    }
}
