/*
 * Draws a Show button on every OnGUI pass; pressing it does nothing.
 */
using UnityEngine;

public class TestNativeCall : MonoBehaviour {

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 100, 50 ), "Show"))
        {
        }
    }
}
