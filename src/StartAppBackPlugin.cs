/*
 * Loads an ad at start and shows one whenever the Escape key is released.
 */
using UnityEngine;


using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	
	void Start () 
	{
		StartAppWrapper.loadAd();
	}
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{

			showAdAndExit();
		}
	}
	
	
	private void showAdAndExit()
	{
		
		StartAppWrapper.showAd(true);
	}
	
}
