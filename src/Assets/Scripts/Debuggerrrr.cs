/*
 * Logs a fixed marker when called and survives scene loads.
 */
using UnityEngine;

public class Debuggerrrr : MonoBehaviour
{
    public void DebugMessage()
    {
        Debug.Log("CALLED");
    }

    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}
