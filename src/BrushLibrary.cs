using UnityEngine;

/// <summary>
/// The brush stamps: one texture of each kind stays loaded, the previous one is unloaded first.
/// </summary>
public static class BrushLibrary
{
	private static Texture2D sample;
	private static Texture2D sample2;
	private static Texture2D alphabet;
	
	// ids 0-41
	public static Texture2D getSample(int id){
		if(sample)
			Resources.UnloadAsset(sample);
		
		sample = Core.Load("Textures/Brushes/sample-" + id) as Texture2D;
		
		return sample;
	}
	
	// ids 0-83
	public static Texture2D getSample2(int id){
		if(sample2)
			Resources.UnloadAsset(sample2);
		
		sample2 = Core.Load("Textures/Brushes/sample2-" + id) as Texture2D;
		
		return sample2;
	}
	
	// ids 0-143
	public static Texture2D getBlackAlphabet(int id){
		if(alphabet)
			Resources.UnloadAsset(alphabet);
		
		alphabet = Core.Load("Textures/Alphabet/black-" + id) as Texture2D;
		
		return alphabet;
	}
	
	// the sheet turns each brush a quarter further
	public static float getSampleRotation(int id){
		return (id % 4) * Mathf.PI / 2;
	}
	
	public static float getSampleRotation2(int id){
		return (id % 4) * Mathf.PI / 2;
	}
}
