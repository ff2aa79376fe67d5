// Stand-in for the Unity scene: builds the game's objects in code, as the scene file would.
using System;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

public static class SceneBuilder
{
	public static void Build(string dataPath)
	{
		PlayerLoop.Reset(dataPath);
		ResetStatics(typeof(GUI_StartScreen).Assembly);
		ResetStatics(typeof(iTween).Assembly);
		PlayerLoop.Loading = true;

		// the model on its plate, at the origin (ObjectCam turns the camera around it)
		GameObject root = Make("Root", null, null);
		GameObject donut = Make("Donut", root, null);
		Mesh tire = Quad("tire", 1, false), full = Quad("full", 1, false);
		GameObject model = Make("Model", donut, tire);
		model.AddComponent<MeshCollider>();
		model.renderer.material.SetTexture("_ZigzagTex", Tex("Textures/Zigzag/pancake-frosting-0"));   // frosting 0, which edit mode starts with
		model.transform.eulerAngles = new Vector3(270, 31.5f, 0);   // lying flat, as ObjectCam.resetObject puts it
		GameObject[] toppings = new GameObject[Models3D_Settings.item_name.Length];
		for (int i = 0; i < toppings.Length; i++)
		{
			toppings[i] = Make(Models3D_Settings.item_name[i], model, Quad(Models3D_Settings.item_name[i], 0.2f, false));
			toppings[i].renderer.enabled = false;
		}
		donut.transform.localScale = Vector3.zero;   // hidden until making starts (as GUI_StartScreen.resetEgg leaves it)
		Mesh[] plates = new Mesh[5];
		for (int i = 0; i < plates.Length; i++) plates[i] = Quad("plate-" + (i + 1), 1.6f, true);
		GameObject plate = Make("Plate", root, plates[1]);   // the spinned plate, Core's start value
		plate.transform.position = new Vector3(0, -0.1f, 0);
		plate.transform.eulerAngles = new Vector3(0, 31.5f, 0);
		plate.renderer.material.mainTexture = Tex("Textures/Plate/plate-texture-1");
		GameObject shadow = Make("PlateShadow", root, Quad("plate-shadow", 1.8f, true));
		shadow.transform.position = new Vector3(0, -0.15f, 0);
		shadow.renderer.material.mainTexture = Tex("Textures/Plate/plate-shadow-1");
		GameObject kitchen = Make("Kitchen", null, null);

		// the managers, Settings first (its Awake reads FIRST_RUN before any Start)
		GameObject managers = Make("Managers", null, null);
		managers.AddComponent<Settings>();
		managers.AddComponent<Stars_Settings>();
		managers.AddComponent<GetFiles>();
		Gallery gallery = managers.AddComponent<Gallery>();
		Galery galery = managers.AddComponent<Galery>();
		Plate_Core plateCore = managers.AddComponent<Plate_Core>();
		PlateLibrary plateLibrary = managers.AddComponent<PlateLibrary>();
		PlateScreen plateScreen = managers.AddComponent<PlateScreen>();
		ColorScreen colorScreen = managers.AddComponent<ColorScreen>();
		ColorPixer colorPixer = managers.AddComponent<ColorPixer>();
		ModelCore modelCore = managers.AddComponent<ModelCore>();
		Models3D models3D = managers.AddComponent<Models3D>();
		CameraMove cameraMove = managers.AddComponent<CameraMove>();
		SoundClass sound = managers.AddComponent<SoundClass>();
		sound.soundEmiter = managers.AddComponent<ParticleSystem>();
		MakeCaption makeCaption = managers.AddComponent<MakeCaption>();
		managers.AddComponent<StartAppBackAndHomePlugin>();

		// the camera: menu view looking along +z at the start screen, the GUI on it
		GameObject camObject = Make("Main Camera", null, null);
		camObject.tag = "MainCamera";
		camObject.transform.position = new Vector3(0, 20, -10);
		Camera cam = camObject.AddComponent<Camera>();
		GUI_StartScreen start = camObject.AddComponent<GUI_StartScreen>();
		camObject.AddComponent<GUI_Drawer>();
		GUI_Drawer_Menu menu = camObject.AddComponent<GUI_Drawer_Menu>();
		menu.modelMenu = camObject.AddComponent<GUI_Model>();
		menu.glazeMenu = camObject.AddComponent<GUI_Glaze>();
		menu.plateMenu = camObject.AddComponent<GUI_Plate_Model>();
		menu.plate_color_Menu = camObject.AddComponent<GUI_Plate_Color>();
		menu.zigzag_Menu = camObject.AddComponent<GUI_Zigzag>();
		menu.model3D_1_Menu = camObject.AddComponent<GUI_Models3D>();
		menu.model3D_2_Menu = camObject.AddComponent<GUI_Models3D_2>();
		menu.sample_Menu = camObject.AddComponent<GUI_Sample>();
		menu.sample_1_Menu = camObject.AddComponent<GUI_Sample_1>();
		menu.share_Menu = camObject.AddComponent<GUI_Share>();
		camObject.AddComponent<GUI_Edit>();
		camObject.AddComponent<GUI_Galery>();
		camObject.AddComponent<GUI_STARS>().star_texture = Tex("Textures/GUI/stars");
		GUI_ColorScreen colorGui = camObject.AddComponent<GUI_ColorScreen>();
		colorGui.buttonTexture = Tex("Textures/Screens/button");
		colorGui.leftTexture = Tex("Textures/Screens/left");
		colorGui.rightTexture = Tex("Textures/Screens/right");
		colorGui.titleTexture = Tex("Textures/Screens/title");
		GUI_PlateScreen plateGui = camObject.AddComponent<GUI_PlateScreen>();
		plateGui.buttonTexture = Tex("Textures/Screens/button");
		plateGui.leftTexture = Tex("Textures/Screens/left");
		plateGui.rightTexture = Tex("Textures/Screens/right");
		plateGui.titleTexture = Tex("Textures/Screens/title");
		plateGui.icon1 = Tex("Textures/Screens/icon-1");
		plateGui.icon2 = Tex("Textures/Screens/icon-2");
		plateGui.icon3 = Tex("Textures/Screens/icon-3");
		ObjectCam objectCam = camObject.AddComponent<ObjectCam>();

		// the start screen: gallery picture, music radio, the make button's model and its caption,
		// at GUI points (their hit areas in GUI_StartScreen.OnGUI do not overlap)
		GameObject picture = Place("Picture", cam, 200, 300);
		GameObject radio = Place("Radio", cam, 568, 300);
		GameObject makeModel = Place("MakeModel", cam, 384, 680);
		GameObject caption = Place("Caption", cam, 384, 440);

		// the wiring the scene file holds
		start.model_object = makeModel.transform;
		start.picture_object = picture.transform;
		start.radio_object = radio.transform;
		start.donutModel = model;
		start.donutObject = donut;
		objectCam.rotateObject = model;
		objectCam.plateObject = plate;
		objectCam.camera = cam;
		objectCam.kitchenObject = kitchen;
		gallery.modelObject = model;
		galery.rootModel = root;
		galery.donutObject = donut;
		galery.donutModel = model;
		plateCore.rootModel = root;
		plateCore.donutModel = model;
		plateCore.plateModel = plate;
		plateCore.plateMesh = plate.GetComponent<MeshFilter>();
		plateCore.plateShadowModel = shadow;
		plateCore.model_shadow_1 = Tex("Textures/Plate/model-shadow-1");
		plateCore.model_shadow_2 = Tex("Textures/Plate/model-shadow-2");
		plate.renderer.material.SetTexture("_DecalTex", plateCore.model_shadow_1);
		plateLibrary.plate1Mesh = plates[0];
		plateLibrary.plate2Mesh = plates[1];
		plateLibrary.plate3Mesh = plates[2];
		plateLibrary.plate4Mesh = plates[3];
		plateLibrary.plate5Mesh = plates[4];
		plateLibrary.donutModel = model;
		plateScreen.donutObject = donut;
		plateScreen.plateObject = plate;
		plateScreen.textureType1 = Tex("Textures/Plate/texture-type-1");
		plateScreen.textureType2 = Tex("Textures/Plate/texture-type-2");
		plateScreen.textureType3 = Tex("Textures/Plate/texture-type-3");
		colorScreen.donutObject = donut;
		colorScreen.donutModel = model;
		colorPixer.donutModel = model;
		modelCore.rootModel = root;
		modelCore.donutModel = model;
		modelCore.tireMesh = tire;
		modelCore.fullMesh = full;
		models3D.donutModel = model;
		models3D.models = toppings;
		cameraMove.camera = cam;
		// on ObjectCam's circle around the origin: distance 6, angle -0.9
		cameraMove.modelPosition = new Vector3(0, Mathf.Cos(-0.9f) * 6, Mathf.Sin(-0.9f) * 6);
		makeCaption.caption = caption;

		PlayerLoop.Loading = false;
	}

	// The game keeps its state in statics: back to their initial values, as in a fresh process.
	static void ResetStatics(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// TypeInitializer.Invoke does nothing once the type is initialized: call the .cctor itself
			if (type.TypeInitializer == null) continue;
			DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)init.CreateDelegate(typeof(Action)))();
		}
	}

	// An object under parent (world origin), with a MeshFilter and a Renderer when it has a mesh.
	static GameObject Make(string name, GameObject parent, Mesh mesh)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (mesh != null)
		{
			go.AddComponent<MeshFilter>().mesh = mesh;
			go.AddComponent<Renderer>();
		}
		return go;
	}

	// A start screen object facing the camera, 10 units in front of it at GUI point (x, y).
	static GameObject Place(string name, Camera cam, float x, float y)
	{
		GameObject go = Make(name, null, Quad(name, 1, false));
		go.transform.position = cam.ScreenToWorldPoint(new Vector3(x, Screen.height - y, 10));
		return go;
	}

	// A placeholder mesh: a square of half-size s with uv 0..1, in the xy plane (z up once turned
	// by 270 about x, as the imported models are) or, flat, in the xz plane.
	static Mesh Quad(string name, float s, bool flat)
	{
		Mesh m = new Mesh();
		m.name = name;
		m.vertices = flat
			? new[] { new Vector3(-s, 0, -s), new Vector3(-s, 0, s), new Vector3(s, 0, s), new Vector3(s, 0, -s) }
			: new[] { new Vector3(-s, -s, 0), new Vector3(-s, s, 0), new Vector3(s, s, 0), new Vector3(s, -s, 0) };
		m.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
		m.triangles = new[] { 0, 1, 2, 0, 2, 3 };
		return m;
	}

	static Texture2D Tex(string path)
	{
		return Resources.Load(path) as Texture2D;
	}
}
