/*
 * Shows the score times ten and the rounded seconds left until SpawnHardware's countdown, every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class TimeAndScore : MonoBehaviour
{

    public void Start()
    {

    }

    public void Update()
    {
        float countDown   = Mathf.Round(SpawnHardware.countdown - Time.time);
        guiText.text   = (("SCORE: " + (SpawnHardware.SCORE*10)) + " TIME LEFT: " + countDown);
    }
}
