/*
 * Drives the player character in the packing game. FixedUpdate slides it along x from keys, axes
 * or touch, read through the static MOVE. After a crash, Update plays a short scream animation and
 * then asks the thrower for the next item. When the countdown runs out, OnGUI places the score in
 * a saved ten-place table and shows menu buttons. MOVE, CRASH and TIMESCALE are static so the
 * control buttons and the spawner can share them.
 */
using UnityEngine;

[System.Serializable]
public class HjarlMove : MonoBehaviour
{
    /// <summary>
    /// Direction for the current physics step: 1 moves toward larger x (up to 3), -1 toward smaller
    /// x (down to -2), 0 none; FixedUpdate clears it after each step while not crashed.
    /// </summary>
    public static int MOVE;
    public GUITexture JarlLeft;
    public GUITexture JarlRight;
    public static bool CRASH;
    public void OnEnable()
    {
        // Removing with a new delegate for the same method works because delegate equality
        // compares target and method, so no stale handler remains on the static events.
        Gesture.onMouse1E += new Gesture.Mouse1Handler(Pressed);
        Gesture.onTouchE += new Gesture.TouchHandler(Pressed);
    }
    public void OnDisable()
    {
        Gesture.onMouse1E -= new Gesture.Mouse1Handler(Pressed);
        Gesture.onTouchE -= new Gesture.TouchHandler(Pressed);
    }

    /// <summary>
    /// Scream stage held as a boxed int: null or 0 idle, 1 requested by HardwareCrash, 2 animating,
    /// 3 finishing; Equals compares the boxed values.
    /// </summary>
    public object scream = null;
    public float interval = 0.1f; public float timer = 0;
    public Texture[] textures;
    public Texture droptex;
    public Texture Jarltex;
    /// <summary>
    /// Stages: 0 playing, 1 time is up and the score not yet placed, 2 table text to build, 3
    /// buttons shown.
    /// </summary>
    public int gameisover = 0;
    public static float TIMESCALE = 1;
    public static string INPUT = "None";
    public float speed = 0;

    public void Start()
    {
        CRASH = false;
        gameisover = 0;
        TIMESCALE = 1;
        // Statics outlive scene loads, so a Play again reload must reset them here.
        Time.timeScale = TIMESCALE;
        StaticText.text = " ";

        Debug.Log("Switching to Landscape Mode");
        iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Landscape;
    }

    public void Update()
    {
        // SpawnHardware moves countdown forward on deliveries and back on crashes; once Time.time
        // passes it, play freezes and OnGUI starts the high score pass.
        if ((SpawnHardware.countdown < Time.time && (gameisover == 0)))
        {
            gameisover = 1;
            // A timeScale this small also keeps FixedUpdate from restoring it, since its ramp only
            // runs above 0.9.
            Time.timeScale = 1E-10f;
        }

        {
            if (Equals(scream, 1))
            {
                // The animation ends five frame intervals from now: 0.5 seconds with interval 0.1.
                timer = (Time.time + (interval * 5));
                scream = 2;
                audio.Play();
                print("AARG!");
            }
            else
            {
                if (Equals(scream, 2))
                {
                    // An empty array would make the modulo below divide by zero.
                    if (textures.Length == 0) return;
                    // The frame comes from absolute time: at Time.time 12.34 and interval 0.1 this
                    // is frame 123, and with 4 textures 123 % 4 = 3.
                    int frame = (int)(Time.time / interval);
                    frame %= textures.Length;
                    renderer.material.mainTexture = textures[frame];
                    if ((Time.time >= timer))
                    {
                        scream = 3;
                    }
                }
                else
                {
                    if (Equals(scream, 3))
                    {
                        renderer.material.mainTexture = Jarltex;
                        CRASH = false;
                        scream = 0;
                        // SpawnHardware destroyed the crashed item, so clearing CRASH and asking
                        // the HardwareThrower object to Throw resumes play with a new one.
                        GameObject.Find("HardwareThrower").SendMessage("Throw");
                    }
                }
            }
        }
    }

    public void OnGUI()
    {
        if ((gameisover == 1))
        {
            // A missing top score seeds all eleven slots with the default table before the
            // player's score is placed.
            if ((PlayerPrefs.HasKey("01score") == false))
            {
                print((((("Hiscore Reset. Has Key? " + PlayerPrefs.HasKey("01score")) + "1. ") + PlayerPrefs.GetString("01name", "Jarl"))));
                PlayerPrefs.SetString("01name", "Chuck Norris");
                PlayerPrefs.SetInt("01score", 300);
                PlayerPrefs.SetString("02name", "Duke Nukem");
                PlayerPrefs.SetInt("02score", 250);
                PlayerPrefs.SetString("03name", "James Bond");
                PlayerPrefs.SetInt("03score", 200);
                PlayerPrefs.SetString("04name", "Wolverine");
                PlayerPrefs.SetInt("04score", 150);
                PlayerPrefs.SetString("05name", "Iron Man");
                PlayerPrefs.SetInt("05score", 125);
                PlayerPrefs.SetString("06name", "Triple X");
                PlayerPrefs.SetInt("06score", 100);
                PlayerPrefs.SetString("07name", "Riddick");
                PlayerPrefs.SetInt("07score", 75);
                PlayerPrefs.SetString("08name", "Yo MOM");
                PlayerPrefs.SetInt("08score", 50);
                PlayerPrefs.SetString("09name", "Britney Spears");
                PlayerPrefs.SetInt("09score", 25);
                PlayerPrefs.SetString("10name", "Erik Dahl");
                PlayerPrefs.SetInt("10score", 10);
                PlayerPrefs.SetString("11name", "John Doe");
                PlayerPrefs.SetInt("11score", 0);
                PlayerPrefs.Save();
            }
            {
                //configure the hiscorelist.
                int showscoreto = 12;
                // Compares the displayed score (SCORE*10) with places 1 to 10. The first place it
                // beats shifts the table, stores the player there and breaks, so the player lands
                // at the highest place they beat. If no place is beaten, showscoreto stays 12 and
                // nothing is written.
                int i = 1;
                for (; i < 11; i++)
                {
                    if ((i < 9))
                    {
                        print((("Playerscore: " + PlayerPrefs.GetInt((("0" + i) + "score")))));
                    }

                    if ((i < 10 && SpawnHardware.SCORE * 10 > PlayerPrefs.GetInt((("0" + i) + "score"))))
                    {
                        showscoreto = i;
                    }

                    if ((i == 10 && (SpawnHardware.SCORE * 10 > PlayerPrefs.GetInt("10score"))))
                    {
                        showscoreto = i;
                    }

                    //Here we move the hiscore. If showscoreto == i we move it one higher on scorelist for each score its below.
                    if ((showscoreto == i))
                    {
                        // Copies each slot from the one above it, walking down from 11 to the
                        // insertion slot, so no entry is overwritten before it is copied.
                        // Inserting at 3 moves 10 to 11, 9 to 10, and so on down to 3 to 4; the
                        // old slot 11 is dropped.
                        int j = 11;
                        for (; j > showscoreto; j--)
                        {
                            // Slots 10 and 11 use unprefixed keys, so they cannot be built with
                            // the "0" prefix.
                            if (j == 11) PlayerPrefs.SetString(("11name"), PlayerPrefs.GetString(("10name"), "Jarl"));
                            if (j == 11) PlayerPrefs.SetInt(("11score"), PlayerPrefs.GetInt(("10score"), 0));

                            if (j == 10) PlayerPrefs.SetString(("10name"), PlayerPrefs.GetString(("09name"), "Jarl"));
                            if (j == 10) PlayerPrefs.SetInt(("10score"), PlayerPrefs.GetInt(("09score"), 0));

                            if (j < 10) PlayerPrefs.SetString((("0" + j) + "name"), (PlayerPrefs.GetString((("0" + (j - 1)) + "name"), "Jarl")));
                            if (j < 10) PlayerPrefs.SetInt((("0" + j) + "score"), PlayerPrefs.GetInt((("0" + (j - 1)) + "score"), 0));

                            print((("Hiscore placement: " + showscoreto) + " Now score " + j));
                        }

                        if ((showscoreto > 9))
                        {
                            print((("Hiscore placement: " + showscoreto) + " and its below 9th."));
                            PlayerPrefs.SetString((((""+ showscoreto) + "name")), "Player");
                            PlayerPrefs.SetInt((((""+ showscoreto) + "score")), SpawnHardware.SCORE * 10);
                            gameisover = 2;
                            PlayerPrefs.Save();
                            break;
                        }

                        if ((showscoreto < 10))
                        {
                            print((("Hiscore placement: " + showscoreto) + " and its higher than 10th place."));
                            PlayerPrefs.SetString((("0"+ showscoreto) + "name"), "Player");
                            PlayerPrefs.SetInt((("0"+ showscoreto) + "score"), SpawnHardware.SCORE * 10);
                            gameisover = 2;
                            PlayerPrefs.Save();
                            break;
                        }
                    }
                }
                // Also reached when no place was beaten, so the table is shown either way.
                gameisover = 2;
            } //end of configure hiscore list
        }

        if ((gameisover == 2))
        {
            // Built once; StaticText copies it into its GUIText every frame, and stage 3 stops the
            // rebuild.
            StaticText.text = "BEST HARDWARE PACKERS:\n";
            StaticText.text += "NAME\t\t\t\tSCORE\n";
            StaticText.text += (((PlayerPrefs.GetString("01name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("01score",300)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("02name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("02score",200)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("03name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("03score",100)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("04name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("04score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("05name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("05score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("06name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("06score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("07name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("07score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("08name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("08score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("09name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("09score",0)) + "\n");
            StaticText.text += (((PlayerPrefs.GetString("10name","Jarl") + "\t\t\t\t") + PlayerPrefs.GetInt("10score",0)) + "\n");
            gameisover = 3;
        }
        //Draw BACK button
        if ((gameisover == 3))
        {
            // Each button is an eighth of the screen wide and a twelfth high, and the pair meet at
            // the centre. On 800x480 the buttons are 100x40 at x 300 and 400, with tops at 320 -
            // 20 = 300.
            int k = Screen.height / 12;
            int j = Screen.width / 8;
            Time.timeScale = 1E-10f;
            if (GUI.Button(new Rect(Screen.width / 2 - j, Screen.height / 1.5f - k / 2, j, k), "Back to Menu"))
            {
                Application.LoadLevel("MainMenu");
            }

            if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 1.5f - k / 2, j, k), "Play again"))
            {
                Application.LoadLevel("HardwareJarl");
            }
        }
    }

    /// <summary>
    /// SpawnHardware reaches this through SendMessage when an item hits the floor; the next Update
    /// starts the scream.
    /// </summary>
    public void HardwareCrash() {
        CRASH = true;
        scream = 1;
    }

    public void FixedUpdate()
    {
        float posX = gameObject.transform.position.x;
        // Each step at normal speed adds 0.0001 to TIMESCALE and applies the previous value, so
        // after 1000 steps the game runs at about 1.1 times normal speed.
        if (!(Time.timeScale <= 0.9f))
        {
            Time.timeScale = TIMESCALE;
            TIMESCALE = ((Time.timeScale + 0.0001f));
        }

        if ((!CRASH))
        {
            // Keys and axes set a direction only when none is pending, so an earlier touch or
            // button press wins. Right is checked after left, so it wins when both are held.
            if ((MOVE == 0))
            {
                if (((Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Horizontal") == -1) || Input.GetAxis("Horizontal2") == -1))
                {
                    if ((posX < 3f))
                    {
                        MOVE = 1;
                    }
                }

                if (((Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Horizontal") == 1) || Input.GetAxis("Horizontal2") == 1))
                {
                    if ((posX > -2f))
                    {
                        MOVE = -1;
                    }
                }
            }

            if ((MOVE == -1 && (posX > -2f)))
            {
                // Reversing direction restarts from zero; speed then grows by 0.005 per step, so
                // after 10 held steps the character moves 0.05 units per step.
                if ((speed > 0)) speed = 0;
                speed -= 0.005f;
                Mathf.Clamp(speed, -1, -0.005f);
                posX += speed;
            }

            if ((MOVE == 1 && (posX < 3f)))
            {
                if ((speed < 0)) speed = 0;
                speed += 0.005f;
                Mathf.Clamp(speed, 0.005f, 1);
                posX += speed;
            }

            // Speed carries over a step with no direction only while a finger is down; otherwise
            // it resets, so the next press starts slow.
            int noOfTouches = 0;
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) noOfTouches += 1;
            }

            if (((MOVE == 0 && (noOfTouches == 0))))
            {
                speed = 0;
            }

            {
                Vector3 position = gameObject.transform.position;
                position.x = posX; gameObject.transform.position = position;
            }
            // A direction therefore lasts one physics step unless input sets it again.
            MOVE = 0;
        }
    }

    /// <summary>
    /// Gesture callback: a hit on JarlRight moves toward smaller x and a hit on JarlLeft toward
    /// larger x; where both match, the left one wins because it is checked last.
    /// </summary>
    public void Pressed(Vector2 pos)
    {
        if (JarlRight.HitTest(pos))
        {
            MOVE = -1;
        }

        if (JarlLeft.HitTest(pos))
        {
            MOVE = 1;
        }
    }
}
