/*
 * Runs the item loop of the packing game. Throw spawns one of three part prefabs and launches it,
 * and Update snaps the item to the character once it comes within half a unit. A drop inside the
 * matching x band scores a point and adds five seconds. An item that falls below y 0 costs a point
 * and five seconds and sends the character into its crash. SCORE and countdown are static so
 * HjarlMove and TimeAndScore can read them.
 */
using UnityEngine;

[System.Serializable]
public class SpawnHardware : MonoBehaviour
{
    /// <summary>
    /// A release request, acted on only while CARRY is set and the item has sunk below y 0.5.
    /// </summary>
    public bool DROP = false;
    public bool CARRY = false;
    /// <summary>
    /// The one item in play; Update reads it every frame, so Start throws before the first Update.
    /// </summary>
    public GameObject instance;
    public int rnd;
    public float force;
    public AudioClip boxsound;
    public float JarlX;
    public float JarlY;
    public float ObjX;
    public float ObjY;
    public GameObject Jarl;
    public GameObject CPU;
    public GameObject RAM;
    public GameObject GFX;
    public static int SCORE = 0;
    public float TimeToPlay = 10f;
    /// <summary>
    /// The absolute Time.time at which play ends, not a remaining duration.
    /// </summary>
    public static float countdown = 0;
    public void Start() {
        SCORE = 0;
        DROP = false;
        CARRY = false;
        Throw();
        countdown = ((Time.time + TimeToPlay));
    }
    public void Throw() {
        // The int overload excludes the upper bound, so rnd is 1, 2 or 3; the float overload
        // includes both ends.
        rnd = Random.Range(1, 4);
        force = Random.Range(0.5f, 0.9f);
        {
            if (rnd == 1)
            {
                instance = (GameObject)Object.Instantiate(CPU, transform.position, transform.rotation);
            }
            else
            {
                if (rnd == 2)
                {
                    instance = (GameObject)Object.Instantiate(RAM, transform.position, transform.rotation);
                }
                else
                {
                    if (rnd == 3)
                    {
                        instance = (GameObject)Object.Instantiate(GFX, transform.position, transform.rotation);
                    }
                }
            }
            // At force 0.5 the push is (150, 175, 0); at 0.9 it is (270, 315, 0).
            instance.gameObject.rigidbody.AddForce(300 * force, 350 * force, 0);
        }
    }
    public void Update() {
        if ((!HjarlMove.CRASH))
        {
            JarlX = Jarl.transform.position.x;
            JarlY = Jarl.transform.position.y;
            ObjX = instance.transform.position.x;
            ObjY = instance.transform.position.y;

            // Pickup needs the item strictly within 0.5 of the character on both axes: a character
            // at (1, 0.8) catches an item at (1.3, 1.2) but not one at (1.5, 1.2).
            if (!(ObjY >= (JarlY + 0.5f)))
            {
                if (!(ObjY <= (JarlY - 0.5f)))
                {
                    if (!(ObjX >= (JarlX + 0.5f)))
                    {
                        if (!(ObjX <= (JarlX - 0.5f)))
                        {
                            CARRY = true;
                        }
                    }
                }
            }

            if (CARRY && !DROP)
            {
                // Damping against velocity, scaled by mass, cancels the item's motion, and its
                // position is pinned 0.4 left of and 0.3 above the character.
                instance.rigidbody.AddForce(new Vector3(-10 * instance.rigidbody.velocity.x * instance.rigidbody.mass, -10 * instance.rigidbody.velocity.y * instance.rigidbody.mass, 0));
                {
                    Vector3 carryPos = instance.transform.position;
                    carryPos.x = Jarl.transform.position.x - 0.4f; instance.transform.position = carryPos;
                }

                {
                    Vector3 carryPos = instance.transform.position;
                    carryPos.y = Jarl.transform.position.y + 0.3f; instance.transform.position = carryPos;
                }
            }

            if (CARRY && DROP && !HjarlMove.CRASH)
            {
                // Once the item sinks below y 0.5, the carry ends; it scores only if x lies
                // strictly inside its type's band, and otherwise it is left free.
                if (!((instance.gameObject.transform.position.y >= 0.5f)))
                {
                    CARRY = false;
                    DROP = false;

                    // Bands: CPU between 2.14 and 2.69, RAM between -1.62 and -1.24, GFX between
                    // 0.17 and 0.67.
                    if ((rnd == 1))
                    {
                        if (!((ObjX >= 2.69f)))
                        {
                            if (!((ObjX <= 2.14f)))
                            {
                                AudioSource.PlayClipAtPoint(boxsound, GameObject.Find("Main Camera").transform.position);
                                Object.Destroy(instance);
                                countdown += 5;
                                // Throw replaces instance, so Update still has a live item after
                                // the destroy.
                                Throw();
                                print("CPU");
                                SCORE += 1;
                            }
                        }
                    }

                    if ((rnd == 2))
                    {
                        if (!((ObjX >= -1.24f)))
                        {
                            if (!((ObjX <= -1.62f)))
                            {
                                AudioSource.PlayClipAtPoint(boxsound, GameObject.Find("Main Camera").transform.position);
                                Object.Destroy(instance);
                                countdown += 5;
                                Throw();
                                print("RAM");
                                SCORE += 1;
                            }
                        }
                    }

                    if ((rnd == 3))
                    {
                        if (!((ObjX >= 0.67f)))
                        {
                            if (!((ObjX <= 0.17f)))
                            {
                                AudioSource.PlayClipAtPoint(boxsound, GameObject.Find("Main Camera").transform.position);
                                Object.Destroy(instance);
                                countdown += 5;
                                Throw();
                                print("GFX");
                                SCORE += 1;
                            }
                        }
                    }
                }
            }

            // Any item below y 0 counts as a crash, carried or not. While CRASH is set, Update
            // skips everything until HjarlMove ends the scream and calls Throw.
            if (!((instance.gameObject.transform.position.y >= 0)))
            {
                AudioSource.PlayClipAtPoint(boxsound, GameObject.Find("Main Camera").transform.position);
                CARRY = false;
                DROP = false;
                HjarlMove.CRASH = true;
                Object.Destroy(instance);
                // Reaches HjarlMove.HardwareCrash through the object named HardwareJarl.
                GameObject.Find("HardwareJarl").SendMessage("HardwareCrash");

                print("CRASH!!!!");
                countdown -= 5;
                SCORE -= 1;
            }

            // Release comes from the Down arrow or Menu key going up, joystick buttons 0 to 3
            // held, or the Vertical axis at full.
            if (CARRY)
            {
                if (Input.GetKeyUp(KeyCode.DownArrow))
                {
                    DROP = true;
                }

                if ((Input.GetKeyUp(KeyCode.Menu) || Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) || Input.GetKey(KeyCode.JoystickButton2) || Input.GetKey(KeyCode.JoystickButton3) || Input.GetAxis("Vertical") == 1))
                {
                    DROP = true;
                }
            }
        }
    }
}
