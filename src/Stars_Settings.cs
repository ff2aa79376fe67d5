/*
 * Keeps the star balance and the unlock prices for each item, saving both through PlayerPrefs and
 * PlayerPrefsX, and runs a timed bonus and a daily bonus. Start sets INSTANCE, swaps each price
 * table for a zeroed array of the same length and calls RestoreStars, which loads the balance, the
 * bonus timers and the stored tables. Unlock checks a price and keeps the pending item in static
 * fields. SaveUnlock later reads those fields to charge the stars, mark the item free and apply it
 * through Core and the screen classes. Every path that adds stars clamps the balance to
 * MAX_TARGET_BONUS and saves it at once.
 */
using UnityEngine;
using System;

public class Stars_Settings : MonoBehaviour {

    /// <summary>
    /// Set in Start; Unlock, Add_Bonus and AddDailyBonus read its game object name, so Start must
    /// have run before they are called.
    /// </summary>
    public static Stars_Settings INSTANCE;

    /// <summary>
    /// Star balance; RestoreStars overwrites it from the STARS key, falling back to 600.
    /// </summary>
    public static int STARS = 600;

    /// <summary>
    /// Price tables indexed by item id, where 0 means the item is already unlocked; SaveUnlock
    /// writes 0 once an item is bought. Start replaces these arrays with zero-filled ones of equal
    /// length.
    /// </summary>
    public static int[] GLAZE_COLOR = new int[] { 0, 15, 15, 15, 15, 15, 15, 15 };
    public static int[] CAKE_COLOR = new int[] { 0, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15, 15 };

    public static int[] PLATE_TYPE = new int[] { 0, 15, 15, 15 };
    public static int[] PLATE_COLOR = new int[] { 0, 5, 5, 5, 5, 5, 5, 5, 5, 5, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20 };

    public static int[] ZIGZAG_COLOR = new int[] { 0, 10, 10, 10, 10, 10, 10, 10 };

    public static int[] MODEL3D_COLOR = new int[] { 0, 15, 15, 15, 15, 15, 15, 15 };
    public static int[] MODEL3D_2_COLOR = new int[] { 0, 20, 20, 20, 20, 20, 20, 20, 50, 50, 50, 50, 20, 20, 20, 20, 20, 20, 20, 20 };

    public static int[] SAMPLE = new int[] { 0, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };
    public static int[] SAMPLE_2 = new int[] { 0, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };

    public static bool DISPLAY_BONUS = true;

    /// <summary>
    /// RestoreStars, TestBonusTime and Save_New_Time each set one of these true and the other
    /// false: VALUE when the timed bonus can be collected, TIME while it is counting down.
    /// </summary>
    public static bool DISPLAY_BONUS_VALUE = false;
    public static bool DISPLAY_BONUS_TIME = false;

    /// <summary>
    /// Cap on the star balance after any bonus is added, not a limit on a single bonus.
    /// </summary>
    public static int MAX_TARGET_BONUS = 9999;

    /// <summary>
    /// Steps through 1, 2 and 3 in Generate_Next_Bonus, then wraps to 0 on the fourth call.
    /// </summary>
    public static int bonus_id = 0;

    /// <summary>
    /// When the next timed bonus becomes available, in local time; it is stored under bonus_time as
    /// a UTC file time.
    /// </summary>
    public static DateTime TARGET_BONUS_TIME;
    public static int TARGET_BONUS;

    void Start()
    {
        INSTANCE = this;
        GLAZE_COLOR = new int[8];
        CAKE_COLOR = new int[20];
        PLATE_TYPE = new int[4];
        PLATE_COLOR = new int[20];
        ZIGZAG_COLOR = new int[8];
        MODEL3D_COLOR = new int[8];
        MODEL3D_2_COLOR = new int[20];
        SAMPLE = new int[42];
        SAMPLE_2 = new int[84];
        RestoreStars();
    }




    /// <summary>
    /// Pending purchase written by Unlock and read by SaveUnlock; a second Unlock before
    /// confirmation replaces it.
    /// </summary>
    private static int[] SAVE_STEP;
    private static int SAVE_ID;
    private static string SAVE_NAME;
    /// <summary>
    /// step[id] must be a valid index. When the balance covers the price, the item is remembered
    /// and a confirm alert is shown, passing this object's name and "SaveUnlock". In the editor
    /// SaveUnlock also runs at once, before the alert. Otherwise only an information alert appears
    /// and nothing changes. Example: with STARS 600 and price 15 the player is asked to confirm;
    /// with STARS 10 the alert says 15 stars are needed.
    /// </summary>
    public static void Unlock(int[] step, int id, string name)
    {
        if (STARS >= step[id])
        {
            SAVE_STEP = step;
            SAVE_ID = id;
            SAVE_NAME = name;
            if (Application.isEditor)
                INSTANCE.SaveUnlock();
            AndroidPlugin.showAlert(Stars_Settings.INSTANCE.gameObject.name, "SaveUnlock", "Unlock", "Would you like to use " + step[id] + " stars to unlock this item?", "Unlock", "Cancel");
        }
        else
        {
            AndroidPlugin.showAlert(Stars_Settings.INSTANCE.gameObject.name, string.Empty, "Unlock", "You need " + step[id] + " stars to unlock this item. Collect more!", "Ok", string.Empty);
        }
    }

    /// <summary>
    /// Reads the fields set by Unlock, so it must come after it. It charges the price, saves the
    /// balance and sets the price entry to 0 so the item now counts as free. It then saves that
    /// table under its own key and applies the item by matching SAVE_NAME against the table names.
    /// </summary>
    public void SaveUnlock()
    {
        STARS -= SAVE_STEP[SAVE_ID];
        PlayerPrefs.SetInt("STARS", STARS);
        SAVE_STEP[SAVE_ID] = 0;
        SaveStars(SAVE_STEP, SAVE_NAME);

        if (SAVE_NAME == "GLAZE_COLOR")
        {
            Core.GLAZE_COLOR = SAVE_ID;
            ColorScreen.selectTexture(Core.GLAZE_COLOR);
            Library.getGlazeIcon(Core.TIRE_TYPE, Core.GLAZE_COLOR);
            Library.getGlazeIcon(Core.FULL_TYPE, Core.GLAZE_COLOR);
        }
        if (SAVE_NAME == "CAKE_COLOR")
        {
            Core.CAKE_COLOR = SAVE_ID;
            ColorScreen.selectCakeTexture(Core.CAKE_COLOR);
        }
        if (SAVE_NAME == "PLATE_TYPE")
        {
            // Ids 0 and 1 both give the simple plate; an id outside 0 to 3 keeps the current
            // model, which is still redrawn.
            switch (SAVE_ID)
            {
                case 0:
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SIMPLE_TYPE;
                    break;

                case 1:
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SIMPLE_TYPE;
                    break;

                case 2:
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_OCTAGON_TYPE;
                    break;

                case 3:
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_FLOWER_TYPE;
                    break;
            }
            Plate_Core.showPlateModel(Core.ACTIVE_PLATE_MODEL_TYPE);
        }
        if (SAVE_NAME == "PLATE_COLOR")
        {
            Core.PLATE_COLOR = SAVE_ID;
            // The texture index passed on is one above the stored colour id.
            Plate_Core.showPlateTexture(Core.PLATE_COLOR + 1, Core.PLATE_TYPE_COLOR);
        }
        if (SAVE_NAME == "ZIGZAG_COLOR")
        {
            Core.ZIG_ZAG_COLOR = SAVE_ID;
            ModelCore.showZigZag(Core.ZIG_ZAG_COLOR);
        }
        if (SAVE_NAME == "MODEL3D_COLOR")
        {
            Core.ACTIVE_MODEL3D_1 = SAVE_ID;
            Models3D.show_model(Core.ACTIVE_MODEL3D_1, Core.ACTIVE_MODEL3D_2);
        }
        if (SAVE_NAME == "MODEL3D_2_COLOR")
        {
            Core.ACTIVE_MODEL3D_2 = SAVE_ID;
            Models3D.show_model(Core.ACTIVE_MODEL3D_1, Core.ACTIVE_MODEL3D_2);
        }
        if (SAVE_NAME == "SAMPLE")
        {
            Core.ACTIVE_SAMPLE = SAVE_ID;
            ColorPixer.setBrushTexture(BrushLibrary.getSample(Core.ACTIVE_SAMPLE), BrushLibrary.getSampleRotation(Core.ACTIVE_SAMPLE));
        }
        if (SAVE_NAME == "SAMPLE_2")
        {
            Core.ACTIVE_SAMPLE_1 = SAVE_ID;
            ColorPixer.setBrushTexture(BrushLibrary.getSample2(Core.ACTIVE_SAMPLE_1), BrushLibrary.getSampleRotation2(Core.ACTIVE_SAMPLE_1));
        }
    }

    /// <summary>
    /// Ids past the end of the table cost 0; a negative id throws.
    /// </summary>
    public static int GetPrice(int[] type, int id)
    {
        if (id >= type.Length)
            return 0;
        else
            return type[id];
    }


    /// <summary>
    /// Order matters here. The bonus target is loaded before its remaining time is read. STARS is
    /// loaded before LoadDailyTime, which may add the daily bonus to it.
    /// </summary>
    public static void RestoreStars()
    {
        LoadTime();
        TimeSpan bonus_time = GetBonusTime();

        STARS = PlayerPrefs.GetInt("STARS", 600);
        TestBonusTime();

        LoadDailyTime();

        // This branch has the last word on the flags. With 30 seconds left, TestBonusTime has
        // already set VALUE true (its threshold is 60 s), but the else branch sets it back to
        // false and TIME to true.
        if (bonus_time.TotalSeconds <= 0)
        {
            LoadNextBonus();
            DISPLAY_BONUS_VALUE = true;
            DISPLAY_BONUS_TIME = false;
        }
        else
        {
            DISPLAY_BONUS_VALUE = false;
            DISPLAY_BONUS_TIME = true;
        }

        // Each call copies a stored array over the zeroed table created in Start.
        LoadStars(GLAZE_COLOR, "GLAZE_COLOR");
        LoadStars(CAKE_COLOR, "CAKE_COLOR");
        LoadStars(PLATE_TYPE, "PLATE_TYPE");
        LoadStars(PLATE_COLOR, "PLATE_COLOR");
        LoadStars(ZIGZAG_COLOR, "ZIGZAG_COLOR");
        LoadStars(MODEL3D_COLOR, "MODEL3D_COLOR");
        LoadStars(MODEL3D_2_COLOR, "MODEL3D_2_COLOR");
        LoadStars(SAMPLE, "SAMPLE");
        LoadStars(SAMPLE_2, "SAMPLE_2");
    }

    public static void SaveStars(int[] step, string name)
    {
        PlayerPrefsX.SetIntArray(name, step);
        Debug.Log("SaveStars " + name);
    }

    /// <summary>
    /// Copies as many entries as were stored, starting at index 0. A shorter stored array leaves
    /// the remaining entries unchanged, and the stored array must not be longer than step.
    /// </summary>
    public static void LoadStars(int[] step, string name)
    {
        int[] test = PlayerPrefsX.GetIntArray(name);

        int length1 = test.Length;
        for (int i = 0; i < length1; i++)
        {
            step[i] = test[i];
        }
    }


    /// <summary>
    /// With no stored value the default is the current time, so the bonus is ready at once; on the
    /// first run that default is written back. Converting with ToFileTimeUtc and back with
    /// FromFileTime returns local time again.
    /// </summary>
    public static void LoadTime()
    {
        DateTime currentDate = DateTime.Now;
        long y = PlayerPrefsX.GetLong("bonus_time", currentDate.ToFileTimeUtc());
        if (Settings.FIRST_RUN)
        {
            PlayerPrefsX.SetLong("bonus_time", y);
        }
        TARGET_BONUS_TIME = DateTime.FromFileTime(y);
    }

    /// <summary>
    /// Reads the bonus amount saved by Save_New_Time, or 100 if none was saved.
    /// </summary>
    public static void LoadNextBonus()
    {
        TARGET_BONUS = PlayerPrefs.GetInt("bonus_value", 100);
        if (Settings.FIRST_RUN)
        {

        }
    }

    /// <summary>
    /// Positive while the target is in the future; zero or negative once it has passed.
    /// </summary>
    public static TimeSpan GetBonusTime()
    {
        TimeSpan test = TARGET_BONUS_TIME - DateTime.Now;
        return test;
    }

    /// <summary>
    /// Marks the bonus as collectable from 60 seconds before its target time.
    /// </summary>
    public static void TestBonusTime()
    {
        if (GetBonusTime().TotalSeconds <= 60)
        {
            DISPLAY_BONUS_VALUE = true;
            DISPLAY_BONUS_TIME = false;
            LoadNextBonus();
        }
    }


    /// <summary>
    /// Example: STARS 9950 plus a 100-star bonus gives 10050, which is clamped to 9999. The next
    /// bonus is scheduled straight after.
    /// </summary>
    public static void Add_Bonus()
    {
        AndroidPlugin.showAlert(Stars_Settings.INSTANCE.gameObject.name, string.Empty, string.Empty, "You've just collected " + TARGET_BONUS + " stars! You can use them to unlock new items.", "OK", string.Empty);
        STARS += TARGET_BONUS;
        if (STARS > MAX_TARGET_BONUS)
            STARS = MAX_TARGET_BONUS;
        PlayerPrefs.SetInt("STARS", STARS);
        Generate_Next_Bonus();
    }


    /// <summary>
    /// Draws hour and min from ranges that widen as bonus_id goes from 1 to 3; the fourth call uses
    /// the widest ranges and resets bonus_id. Save_New_Time receives hour + 1 as minutes and min as
    /// the bonus amount. Example: for bonus_id 1 with draws 2 and 3, hour becomes 8 and min becomes
    /// 50 + 3 × 5 = 65, so 65 stars become available 8 minutes from now.
    /// </summary>
    public static void Generate_Next_Bonus()
    {
        TimeSpan test = GetBonusTime();
        bonus_id++;
        int hour = 5;
        int min = 15;
        if (bonus_id == 1)
        {
            hour = Mathf.FloorToInt(5 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 5)));
            min = Mathf.FloorToInt(50 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 15)) * 5);
        }
        else
        if (bonus_id == 2)
        {
            hour = Mathf.FloorToInt(5 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 10)));
            min = Mathf.FloorToInt(50 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 15)) * 5);
        }
        else
        if (bonus_id == 3)
        {
            hour = Mathf.FloorToInt(5 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 15)));
            min = Mathf.FloorToInt(50 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 20)) * 5);
        }
        else if (bonus_id >= 4)
        {
            bonus_id = 0;
            hour = Mathf.FloorToInt(5 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 85)));
            min = Mathf.FloorToInt(50 + Mathf.FloorToInt(UnityEngine.Random.Range((float)0, 30)) * 5);
        }
        hour += 1;
        Save_New_Time(0, hour, 0, min);
    }


    /// <summary>
    /// Sets the target to now plus the given offsets and saves it as a UTC file time, with the
    /// amount under bonus_value. It then switches the display to the countdown.
    /// </summary>
    public static void Save_New_Time(int hours, int minutes, int seconds, int bonus)
    {
        DateTime currentDate = DateTime.Now;
        currentDate = currentDate.AddHours(hours);
        currentDate = currentDate.AddMinutes(minutes);
        currentDate = currentDate.AddSeconds(seconds);
        Debug.Log("Save_New_Time " + currentDate.Hour + " " + currentDate.Minute + " " + currentDate.Second + "");
        PlayerPrefsX.SetLong("bonus_time", currentDate.ToFileTimeUtc());
        long y = PlayerPrefsX.GetLong("bonus_time", currentDate.ToFileTimeUtc());
        TARGET_BONUS_TIME = currentDate;
        PlayerPrefs.SetInt("bonus_value", bonus);
        TARGET_BONUS = bonus;
        DISPLAY_BONUS_VALUE = false;
        DISPLAY_BONUS_TIME = true;
    }


    //DAILY BONUS

    public static DateTime TARGET_DAILY_BONUS_TIME;

    /// <summary>
    /// Skipped on the first run. With no stored time the default is now, so the next launch after
    /// that pays a daily bonus straight away.
    /// </summary>
    public static void LoadDailyTime()
    {
        if (!Settings.FIRST_RUN)
        {
            DateTime currentDate = DateTime.Now;
            long y = PlayerPrefsX.GetLong("daily_bonus_time", currentDate.ToFileTimeUtc());
            if (Settings.FIRST_RUN)
            {
                PlayerPrefsX.SetLong("daily_bonus_time", y);
            }
            TARGET_DAILY_BONUS_TIME = DateTime.FromFileTime(y);
            TestDailyBonusTime();
        }
    }

    public static TimeSpan GetDailyTime()
    {
        TimeSpan test = TARGET_DAILY_BONUS_TIME - DateTime.Now;
        return test;
    }

    /// <summary>
    /// When the bonus is due, pays it and stores the next due time in prefs as one day from now.
    /// </summary>
    public static void TestDailyBonusTime()
    {
        if (GetDailyTime().TotalSeconds <= 0)
        {
            AddDailyBonus();
            DateTime currentDate = DateTime.Now;
            currentDate = currentDate.AddDays(1);
            PlayerPrefsX.SetLong("daily_bonus_time", currentDate.ToFileTimeUtc());
        }
    }

    public static void AddDailyBonus()
    {
        // Draws a multiple of 5 from 55 upward, then raises anything below 100 to 100. A draw of 4
        // gives 70 and pays 100; a draw of 15 gives 125.
        int bonus = Mathf.FloorToInt(50 + Mathf.FloorToInt(UnityEngine.Random.Range(1f, 20f)) * 5f);
        if (bonus < 100)
        {
            bonus = 100;
        }
        STARS += bonus;
        if (STARS > MAX_TARGET_BONUS)
            STARS = MAX_TARGET_BONUS;
        PlayerPrefs.SetInt("STARS", STARS);
        AndroidPlugin.showAlert(Stars_Settings.INSTANCE.gameObject.name, string.Empty, "Daily bonus!", "You've collected " + bonus + " stars! You can use them to unlock new items.", "Ok", string.Empty);
    }

    /// <summary>
    /// Adds the amount with the same clamp and save as the other bonuses, but shows no alert.
    /// </summary>
    public static void AddSpecialBonus(int bonus)
    {
        STARS += bonus;
        if (STARS > MAX_TARGET_BONUS)
            STARS = MAX_TARGET_BONUS;
        PlayerPrefs.SetInt("STARS", STARS);
    }


}
