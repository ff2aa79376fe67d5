/*
 * Loads an ad at start and on resume, shows one when Escape is released, and calls doHome when the
 * app pauses.
 */
using UnityEngine;


using StartApp;

public class StartAppBackAndHomePlugin : MonoBehaviour {

	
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
	
	
	void OnApplicationPause (bool pauseStatus){
		if (pauseStatus) 
		{
			
			StartAppWrapper.doHome();
		}
		else
			StartAppWrapper.loadAd();
	}
	
	private void showAdAndExit()
	{
		
		StartAppWrapper.showAd(true);
	}
	
}
