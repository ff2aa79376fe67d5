using System.Linq;
using UnityEngine;
using Xunit;

public class PaintingTests
{
	// edit mode, the pager turned to page n
	static Game Page(int n)
	{
		Game game = new Game().Make();
		for (int i = 0; i < n; i++) Turn(game, 1);
		return game;
	}

	// one page on (1) or back (-1), and the slide finished
	static void Turn(Game game, int dir)
	{
		game.Drag(400 + 200 * dir, 850, 400 - 200 * dir, 850);
		game.Wait(0.6f);
	}

	static Texture2D Decal()
	{
		return (Texture2D)GameObject.Find("Model").renderer.material.GetTexture("_DecalTex2");
	}

	static Color[] Pixels(Texture2D t) { return t.GetPixels(0, 0, t.width, t.height); }
	static int Stamped() { return Pixels(Decal()).Count(c => c.a > 0); }

	// the decoration pixel that the ray through GUI point (x, y) meets
	static Vector2 Hit(float x, float y)
	{
		RaycastHit hit;
		Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(x, Screen.height - y, 0)), out hit));
		return new Vector2((int)(hit.textureCoord.x * 256), (int)(hit.textureCoord.y * 256));
	}

	// w x h, opaque white, or transparent with one white pixel at (mx, my)
	static Texture2D Brush(int w, int h, int mx = -1, int my = -1)
	{
		Texture2D t = new Texture2D(w, h);
		Color[] c = Enumerable.Repeat(new Color(1, 1, 1, mx < 0 ? 1 : 0), w * h).ToArray();
		if (mx >= 0) c[my * w + mx].a = 1;
		t.SetPixels(c);
		return t;
	}

	// a fresh decoration, one tap on the model: the pixels stamped
	static int StampOnce(Game game)
	{
		ColorPixer.resetTexture();
		game.Tap(384, 512);
		return Stamped();
	}

	[Fact]
	public void BrushCellsAndTurningToPages7And8SetTheBrush()
	{
		Game game = Page(6);
		ColorPixer.setBrushTexture(Brush(2, 2));
		Turn(game, 1);
		Assert.Equal(32 * 32, StampOnce(game));   // page 7's saved brush, sample-0

		ColorPixer.setBrushTexture(Brush(2, 2));
		game.Tap(235, 904);   // cell 7
		Assert.Equal(7, Core.ACTIVE_SAMPLE);
		Assert.True(game.Has("[event] Edit / Basic / Get Basic: 7"));
		Assert.Equal(32 * 32, StampOnce(game));

		game.Wait(0.6f);
		ColorPixer.setBrushTexture(Brush(2, 2));
		Turn(game, 1);
		Assert.Equal(32 * 32, StampOnce(game));   // page 8's saved brush, sample2-0
		ColorPixer.setBrushTexture(Brush(2, 2));
		game.Tap(335, 904);   // cell 8
		Assert.Equal(8, Core.ACTIVE_SAMPLE_1);
		Assert.True(game.Has("[event] Edit / Fine / Get Fine: 8"));
		Assert.Equal(32 * 32, StampOnce(game));
	}

	[Fact]
	public void TwoTapsOnTheModelStampTheTurnedBrushWhereTheRaysMeetIt()
	{
		Game game = Page(7);
		Assert.False(Core.EDITED);
		// a 3x3 brush marked left of centre, turned a quarter: the mark lands below the centre
		ColorPixer.setBrushTexture(Brush(3, 3, 0, 1), Mathf.PI / 2);
		game.Tap(384, 512);
		game.Tap(300, 560);
		Assert.True(Core.EDITED);
		Assert.Equal(2, Stamped());
		foreach (Vector2 p in new[] { Hit(384, 512), Hit(300, 560) })
			Assert.True(Decal().GetPixels((int)p.x, (int)p.y - 1, 1, 1)[0].a > 0.9f);
	}

	[Fact]
	public void NothingIsStampedOffTheModelOnTheDrawerOrOffPages7And8()
	{
		Game game = Page(6);
		game.Tap(384, 512);   // a page that does not draw
		Turn(game, 1);
		game.Tap(100, 200);   // beside the model
		GUI_Drawer.showPosition(-1);   // the drawer over the whole screen
		game.Wait(0.7f);
		game.Tap(384, 512);
		Assert.Equal(0, Stamped());
		Assert.False(Core.EDITED);
	}

	[Fact]
	public void ClearAllDecorationsAsksThenGivesAFreshTransparentTexture()
	{
		Game game = Page(7);
		game.Tap(384, 512);
		Texture2D painted = Decal();
		game.Tap(718, 50);
		Assert.True(game.Has("[dialog] Clear all decorations"));
		game.No();
		Assert.Same(painted, Decal());
		Assert.Equal(32 * 32, Stamped());

		game.Tap(718, 50);
		game.Yes();
		Assert.NotSame(painted, Decal());
		Assert.Equal(0, Stamped());
		game.Tap(384, 512);   // the new one takes the stamps
		Assert.Equal(32 * 32, Stamped());
	}

	[Fact]
	public void FreeLettersSetTheLetterBrushTheOthersNeedTheAlphabetPurchase()
	{
		Game game = Page(7);
		GUI_Alphabet letters = GameObject.Find("Main Camera").AddComponent<GUI_Alphabet>();
		letters.Init(7);   // over page 7, whose buttons it takes
		game.Wait(0.1f);
		ColorPixer.setBrushTexture(Brush(2, 2));
		game.Tap(635, 784);   // letter 5: free
		Assert.Equal(5, Core.ACTIVE_ALPHABET_CHAR);
		Assert.True(game.Has("[event] Edit / Alphabet / Get Alphabet: 5"));
		Assert.Equal(0, Core.ACTIVE_SAMPLE);
		Assert.Equal(32 * 32, StampOnce(game));   // black-5

		game.Wait(0.6f);
		game.Tap(535, 904);   // letter 10: locked
		Assert.Equal(5, Core.ACTIVE_ALPHABET_CHAR);
		Assert.False(game.Has("Get Alphabet: 10"));

		Lock.alphabet = 105;
		game.Wait(0.6f);
		game.Tap(535, 904);
		Assert.Equal(10, Core.ACTIVE_ALPHABET_CHAR);
	}

	[Fact]
	public void ATurnOfNoughtGivesTheTextureBack()
	{
		Texture2D t = new Texture2D(5, 3);
		t.SetPixels(Enumerable.Range(0, 15).Select(i => new Color(i * 17 / 255f, (255 - i) / 255f, i % 2, (i * 9 + 100) / 255f)).ToArray());
		Assert.Equal(Pixels(t), Pixels(TextureScale.rotateTexture(t, 0)));
	}

	[Theory]
	[InlineData(8, 8, 0, 0, 7, 0)]   // a corner to the next corner
	[InlineData(8, 4, 4, 1, 4, 2)]   // not square
	public void AQuarterTurnTurnsAPixelAboutTheCentre(int w, int h, int x, int y, int tx, int ty)
	{
		Texture2D turned = TextureScale.rotateTexture(Brush(w, h, x, y), Mathf.PI / 2);
		Assert.Equal(1, Pixels(turned).Count(c => c.a > 0));
		Assert.True(turned.GetPixels(tx, ty, 1, 1)[0].a > 0.9f);
	}
}
