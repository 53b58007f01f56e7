/*
 * Copies the shared static text into this object's GUIText every frame.
 */
using UnityEngine;

[System.Serializable]
public class StaticText : MonoBehaviour
{
        public static string text;
    public void Update () {
		guiText.text = text;
	}
}
