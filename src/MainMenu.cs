/*
 * Main menu that loads a game scene when a mouse click or touch from the Gesture events hits
 * either the texture or the text of a game's entry, and quits on Escape. Update resets the title
 * text size to 40 every frame.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{
        public GUITexture Jarl1;
        public GUIText Jarl2;
        public GUITexture BattleCars1;
        public GUIText BattleCars2;
    
        public void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops Pressed from running through the
        // static events while the menu is disabled.
        Gesture.onMouse1E += new Gesture.Mouse1Handler(Pressed);
        Gesture.onTouchE += new Gesture.TouchHandler(Pressed);
    }
    public void OnDisable()
    {
        Gesture.onMouse1E -= new Gesture.Mouse1Handler(Pressed);
        Gesture.onTouchE -= new Gesture.TouchHandler(Pressed);
    }
    
    
        public void Start()
        {
                
                Debug.Log("Switching to Landscape Mode");
                iPhoneSettings.screenOrientation = iPhoneScreenOrientation.Landscape;
                Jarl2.fontSize   = 40;
                    }
        
        public void Update() {
                Jarl2.fontSize   = 40;
            if (Input.GetKeyUp(KeyCode.Escape)) Application.Quit();
        }
        
          public void Pressed(Vector2 pos)
        {
            
            if (Jarl1.HitTest(pos) || Jarl2.HitTest(pos))
            {
                print("Loading Hardware Jarl!") ;
                Application.LoadLevel("HardwareJarl");
                    }
            
 // Both tests run on every press, so overlapping entries would issue two load requests.
 if (BattleCars1.HitTest(pos) || BattleCars2.HitTest(pos))
            {
                print("Loading Battle Cars!") ;
                Application.LoadLevel("BattleCars");
                    }
            
            

        }

        public void Main()
        {
                Jarl2.fontSize   = 40;
        }

}
