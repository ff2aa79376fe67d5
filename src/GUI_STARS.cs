/*
 * Draws the star balance in the top-right corner and, below it, either a bonus countdown or a
 * tappable bonus amount, using glyphs cut from one sprite texture. FixedUpdate caches the
 * remaining bonus time from Stars_Settings and lets Stars_Settings re-check the bonus; OnGUI reads
 * that cache. Every draw helper works right to left: it takes a right edge x, subtracts the scaled
 * glyph width, draws the glyph, and returns the new left edge for the next glyph.
 */
using System;
using UnityEngine;


public class GUI_STARS : MonoBehaviour
{

	public Texture2D star_texture;


    private TimeSpan bonus_time;
    		

	
	// Позиция символов на текстуре
	// 0
	// 1
	// 2
	// 3
	// 4
	// 5
	// 6
	// 7
	// 8
	// 9
	// +
	// star
	// :
	// clock
	private float[] px = { 52, 99, 134, 00, 40, 87, 127, 00, 42, 90, 137, 00, 176, 176 };
	/// <summary>
	/// The px array above, this one, w and h are parallel arrays indexed by glyph id, giving pixel
	/// x, y, width and height on the texture.
	/// </summary>
	private float[] py = { 0, 0, 0, 57, 57, 57, 57, 113, 113, 113, 113, 0, 113, 48 };
	private float[] w = { 47, 35, 40, 39, 49, 38, 47, 41, 44, 47, 39, 51, 25, 49 };
	private float[] h = { 56, 56, 56, 56, 56, 56, 56, 56, 56, 56, 56, 56, 56, 65 };


	void Start()
    {
		
    }

	void Update()
    {


	}


    void FixedUpdate()
    {

        // The time is read before TestBonusTime, so the cached value is the one from before that
        // check.
        bonus_time = Stars_Settings.GetBonusTime();

        Stars_Settings.TestBonusTime();

    }

	void OnGUI()
    {

		//StarImage
		// StarCounts

        int starsX = Screen.width - 10;
        // Adding adHeight pushes the counter below the ad area.
        int starsY = Settings.ScaleX(30f) + (int) Core.adHeight;
     
        DisplayStars(Stars_Settings.STARS, starsX, starsY);





        starsY = (int)(GUI_Drawer.getYPos() + Settings.ScaleX(10) );

        if (Stars_Settings.DISPLAY_BONUS) {
        
            if (Stars_Settings.DISPLAY_BONUS_TIME) {

                DisplayTime( bonus_time.Hours*60*60 + bonus_time.Minutes*60 + bonus_time.Seconds, starsX, starsY);

            } else if (Stars_Settings.DISPLAY_BONUS_VALUE) {

                DisplayBonusStars ( Stars_Settings.TARGET_BONUS, starsX, starsY );

            }                                                                                                         
        }


	}






    private void DisplayStars(int stars, int px, int py) {


            // Values under 1000 are padded to three digits, so 7 shows as 007; values of 1000 or
            // more use four digits.
            if ( stars >= 1000 )
                px = DisplayNumber( stars, 4, px, py );
            else
                px = DisplayNumber( stars, 3, px, py );

            // DisplayNumber returned the left edge of the digits, so the star sits to their left.
            DrawChar ( "star", px, py - 2);


    }


    private void DisplayBonusStars(int stars, int px, int py) {


        px = DrawChar ( "star", px, py - 2);

        px = DisplayNumber( stars, 3, px, py );

        DrawChar("+", px, py);
    
        // The tap area is a fixed, unscaled 250-by-100 rect at the right edge around the bonus
        // row.
        if ( GUI.Button(new Rect(Screen.width - 250, py - 25, 250, 100), string.Empty) ) {

            Stars_Settings.Add_Bonus();

        }


    }



    private void DisplayTime(int secound, int px, int py) {
    
        // Example: 125 seconds gives 2 minutes and 5 seconds. These are drawn from the right as
        // clock, 05, colon, 02, reading 02:05 to the left of the clock.
        int totalHour = Mathf.FloorToInt(secound / 3600);                     //переводим полученные секунды в часы
        int totalMinute = Mathf.FloorToInt(secound / 60 % 60);
        int totalSecond = Mathf.FloorToInt(secound % 60);


        px = DrawChar ( "clock", px, py - Settings.ScaleX(9f) );

        px = DisplayNumber( totalSecond, 2, px, py );

        px = DrawChar(":", px, py);

        px = DisplayNumber( totalMinute, 2, px, py );


    }



    private int DisplayNumber(int number, int count, int px = 400, int py = 0) {


			int ID;
			int m=10;
        
			for ( int i=0; i<count; i++ ) {
				ID = 0;
				// Digit i is (number % m) / (m / 10); for example, 47 with m 100 gives 4.
				if ((number % m)/(m/10)>0)
					ID = (number % m)/(m/10);              
				// Positions beyond the number's length become glyph 0, so 47 with count 3 draws 7,
				// 4 and then 0, reading 047.
				if (number < Mathf.Pow(10, i))
					ID=0;
				if (ID>=10)
					ID=0;


				px -= Settings.ScaleX(w[ID]);
				DrawNumber(ID, px, py);

				m *= 10;

			}

			return px;


    }





	// charValue   +/star/:/clock
	// x, y - start positions
	// returns position( x )
	private int DrawChar(string charValue, int x, int y) {

		// An unrecognized string keeps id 0 and draws the 0 glyph.
		int id = 0;

		if (charValue == "+")
			id = 10;
		else
		if (charValue == "star")
			id = 11;
		else
		if (charValue == ":")
			id = 12;
        else
        if (charValue == "clock")
            id = 13;

		x -= Settings.ScaleX(w[id]);

		DrawImage( x, y, px[id], py[id], w[id], h[id] );

        return x;
		
	}




	private void DrawNumber(int id, float x, float y) {


		DrawImage( x, y, px[id], py[id], w[id], h[id] );


	}




	// px, py - координаты на экране
	// tx, ty - координаты на текстуре
	private void DrawImage(float px, float py, float tx, float ty, float w, float h ) {


		// Texture coordinates are normalized to a 256-pixel sheet, and y is flipped because they
		// count from the bottom: a glyph at y 0 with height 56 starts at v = 1 - 56/256.
		GUI.DrawTextureWithTexCoords( 
			new Rect(px, py, Settings.ScaleX(w), Settings.ScaleX(h)),
			star_texture, 
			new Rect(tx / 256, 1 - (h + ty) / 256, w/256, h/256) 
		);   // 0 слева, 1 справа по w

	}



}
