/*
 * Loads an ad at start and on resume, and calls doHome whenever the app pauses.
 */
using UnityEngine;


using StartApp;

public class StartAppHomePlugin : MonoBehaviour {

	
	void Start () 
	{
		StartAppWrapper.loadAd();
	}

	
	
	void OnApplicationPause (bool pauseStatus){
		if (pauseStatus) 
		{
			
			StartAppWrapper.doHome();
		}
		else
			StartAppWrapper.loadAd();
	}

	
}
