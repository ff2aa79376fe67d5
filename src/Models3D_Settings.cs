/*
 * Static lookup tables for items and their 3D models, read straight through the class since every
 * table is static and Start does nothing. item_type1, item_type2 and the two texture-name tables
 * hold a placeholder at index 0 (-1 or an empty string), so real entries begin at index 1. The
 * four model placement tables line up by index with the four entries of item_name.
 */
using UnityEngine;

public class Models3D_Settings : MonoBehaviour {
	
	/// <summary>
	/// Twenty entries: the -1 placeholder at index 0, then nineteen items, all of type 1.
	/// </summary>
	public static int[] item_type1 = {-1, 
									 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 
									 1, 1, 1, 1, 1, 1, 1, 1, 1};
	
	/// <summary>
	/// Same indexing as item_type1: items 1 to 7 are type 2, items 8 to 11 are type 3 and items 12
	/// to 19 are type 4.
	/// </summary>
	public static int[] item_type2 = {-1,
									 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 
									 3, 4, 4, 4, 4, 4, 4, 4, 4};
	
	public static string[] item1_texture_name = {"", 
												 "cream-brown", "cream-blue", "cream-green", "cream-pink", "cream-white", 
												 "cream-gold", "cream-violet"};
	
	public static string[] item2_texture_name = {"",
												"cherry-red", "cherry-blue", "cherry-turquoise", "cherry-pink", "cherry-purple",
												"cherry-yellow", "cherry-violet", "orange", "lemon", "lime", 
												"kiwi", "wafer-stick-plain-brown", "wafer-stick-plain-blue", "wafer-stick-plain-green", "wafer-stick-plain-purple",
												"wafer-stick-brown", "wafer-stick-blue", "wafer-stick-green", "wafer-stick-purple"}; 
												
	
	public static string[] item_name = {"rose", "cherry", "citrus", "wafer"};
	
	/// <summary>
	/// Position, rotation and scale are parallel arrays, so entry i of each describes the same
	/// model; the last entry pairs its offsets with a 0.25 scale instead of 2.
	/// </summary>
	public static Vector3[] model1_position = {new Vector3(0, -0f, 0.3766227f),
											  new Vector3(0, -0f, 0.3555184f),
											  new Vector3(0, 0.1813191f, 0.4261276f),
											  new Vector3(-0.09492446f, -0.0488934f, -0.1309131f)};
	
	public static Vector3[] model2_position = {new Vector3(0, -0f, 0.74f),
											  new Vector3(0, -0f, 0.74f),
											  new Vector3(-0.1466382f, 0.750189f, 0.8532717f),
											  new Vector3(-0.07775954f, 0.04765112f, 0.1440781f)};
	
	
	public static Vector3[] model1_rotation = {new Vector3(0, 0, 0),
											  new Vector3(0, 0, 0),
											  new Vector3(0, 0, 270),
											  new Vector3(0, 13.22f, 0)};
	
	public static Vector3[] model2_rotation = {new Vector3(10, 350, 5.42f),
											  new Vector3(10, 350, 5.42f),
											  new Vector3(6.7f, 120, 320),
											  new Vector3(13.57f, 15.86f, 0)};
	
	public static Vector3[] model1_scale = {new Vector3(2f, 2f, 2f),
											  new Vector3(2f, 2f, 2f),
											  new Vector3(2f, 2f, 2f),
											  new Vector3(0.25f, 0.25f, 0.25f)};
	
	public static Vector3[] model2_scale = {new Vector3(2f, 2f, 2f),
											  new Vector3(2f, 2f, 2f),
											  new Vector3(2f, 2f, 2f),
											  new Vector3(0.25f, 0.25f, 0.25f)};
	
	void Start () {
	
	}
}
