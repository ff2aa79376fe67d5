/*
 * Holds camera, table and test fields; all three Unity callbacks are empty.
 */
using UnityEngine;

public class Table : MonoBehaviour {

    public Camera camera;
    public GameObject table;

    void Start()
    {
    }

    public float test;

    void Update()
    {
    }

    void OnGUI()
    {
    }
}
