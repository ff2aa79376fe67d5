/*
 * Loads each menu sheet once through Core.Load into static fields, which are filled in declaration
 * order the first time the class is used. A result that is not a Texture2D leaves its field null
 * through the as cast. The fields are public and writable, and every drawer page shares them.
 */
using UnityEngine;

/// <summary>
/// The menu sheets the drawer pages draw their buttons over.
/// </summary>
public static class IconsLibrary
{
	public static Texture2D alphabetTexture2d = Core.Load("Textures/Menu/alphabet") as Texture2D;
	public static Texture2D cakeTexture2d = Core.Load("Textures/Menu/cake") as Texture2D;
	public static Texture2D glazeTireTexture2d = Core.Load("Textures/Menu/glaze-tire") as Texture2D;
	public static Texture2D model3D_1_Texture2d = Core.Load("Textures/Menu/models3d-1") as Texture2D;
	public static Texture2D model3D_2_Texture2d = Core.Load("Textures/Menu/models3d-2") as Texture2D;
	public static Texture2D plateTexture2d = Core.Load("Textures/Menu/plate-color") as Texture2D;
	public static Texture2D plateTypeTexture2d = Core.Load("Textures/Menu/plate-type") as Texture2D;
	public static Texture2D sample1Texture2d = Core.Load("Textures/Menu/sample-1") as Texture2D;
	public static Texture2D sampleTexture2d = Core.Load("Textures/Menu/sample") as Texture2D;
	public static Texture2D zigzagTexture2d = Core.Load("Textures/Menu/zigzag") as Texture2D;
}
