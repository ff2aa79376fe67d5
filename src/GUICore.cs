using UnityEngine;

/// <summary>
/// This behaviour holds no state. Start and Update do nothing.
/// </summary>
public class GUICore : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
