using UnityEngine;

public class ColorPixer : MonoBehaviour 
{
	public GameObject donutModel;
	
	public static ColorPixer INSTANCE;
	
	// The brush is kept as pixels, so unloading its asset does not take it away.
	private Color[] brushPixels;
	private int brushWidth;
	private int brushHeight;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	public static void setBrushTexture(Texture2D texture){
		INSTANCE.setBrush(texture);
	}
	
	/// <summary>
	/// The angle is in radians.
	/// </summary>
	public static void setBrushTexture(Texture2D texture, float angle){
		INSTANCE.setBrush(TextureScale.rotateTexture(texture, angle));
	}
	
	void setBrush(Texture2D texture){
		brushWidth = texture.width;
		brushHeight = texture.height;
		brushPixels = texture.GetPixels(0, 0, brushWidth, brushHeight);
	}
	
	void Update () 
	{
		if(!Core.EDIT_MODE || !Core.DRAW_MODE || brushPixels == null)
			return;
		
		// Presses on the drawer belong to the menus.
		if(Input.GetMouseButtonDown(0) && Input.mousePosition.y > Screen.height - GUI_Drawer.getYPos()){
			RaycastHit hit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider == donutModel.GetComponent<MeshCollider>()){
				stamp(hit.textureCoord);
			}
		}
	}
	
	/// <summary>
	/// Lays the brush over the decoration texture, centred on uv; brush pixels off the texture are dropped.
	/// </summary>
	void stamp(Vector2 uv){
		Texture2D texture = donutModel.renderer.material.GetTexture("_DecalTex2") as Texture2D;
		int width = texture.width;
		int height = texture.height;
		Color[] pixels = texture.GetPixels(0, 0, width, height);
		
		int left = (int)(uv.x * width) - brushWidth / 2;
		int bottom = (int)(uv.y * height) - brushHeight / 2;
		
		for(int y = 0; y < brushHeight; y++){
			int ty = bottom + y;
			if(ty < 0 || ty >= height)
				continue;
			for(int x = 0; x < brushWidth; x++){
				int tx = left + x;
				if(tx < 0 || tx >= width)
					continue;
				Color src = brushPixels[y * brushWidth + x];
				Color dst = pixels[ty * width + tx];
				// src over dst
				float a = src.a + dst.a * (1 - src.a);
				if(a <= 0)
					continue;
				float r = (src.r * src.a + dst.r * dst.a * (1 - src.a)) / a;
				float g = (src.g * src.a + dst.g * dst.a * (1 - src.a)) / a;
				float b = (src.b * src.a + dst.b * dst.a * (1 - src.a)) / a;
				pixels[ty * width + tx] = new Color(r, g, b, a);
			}
		}
		
		texture.SetPixels(pixels);
		texture.Apply();
		
		Core.EDITED = true;
	}
	
	public static void resetTexture(){
		INSTANCE.clearTexture();
	}
	
	void clearTexture(){
		Texture2D texture = new Texture2D(256, 256, TextureFormat.RGBA32, false);
		// A new Color is (0,0,0,0): fully transparent.
		texture.SetPixels(new Color[256 * 256]);
		texture.Apply();
		donutModel.renderer.material.SetTexture("_DecalTex2", texture);
		
		// GUI_StartScreen.resetEgg removes the collider the brush needs.
		if(donutModel.GetComponent<MeshCollider>() == null)
			donutModel.AddComponent<MeshCollider>().sharedMesh = donutModel.GetComponent<MeshFilter>().mesh;
	}
	
	/// <summary>
	/// Entry from the plate screen: the edit overlay and painting on.
	/// </summary>
	public static void showColorPixer(){
		GUI_Edit.show();
		Core.DRAW_MODE = true;
	}
	
	/// <summary>
	/// Back from painting to the glaze screen.
	/// </summary>
	public static void showColorScreen(){
		hide();
		ColorScreen.show();
	}
	
	public static void hide(){
		GUI_Edit.hide();
		Core.DRAW_MODE = false;
	}
}
