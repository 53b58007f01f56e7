// The scenes of the game, built as a Unity scene would hold them: the objects that the scripts
// find or are wired to, named as the scripts name them, with blank placeholder art.
using System;
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
        Application.levels["MainMenu"] = Menu;
        Application.levels["HardwareJarl"] = HardwareJarl;
    }

    static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        foreach (Type t in components) o.AddComponent(t);
        return o;
    }

    // An inactive object kept out of the scene, for Instantiate to copy.
    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject o = new GameObject(name) { ownActive = false };
        Engine.objects.Remove(o);
        foreach (Type t in components) o.AddComponent(t);
        return o;
    }

    static GameObject CameraObject(string name, Vector3 position, Quaternion rotation, params Type[] scripts)
    {
        GameObject camera = Obj(name, position, [typeof(Camera), .. scripts]);
        camera.transform.rotation = rotation;
        return camera;
    }

    static T Get<T>(GameObject o) where T : Component => (T)o.GetComponent(typeof(T));

    // A GUITexture or GUIText at its screen rectangle, in pixels from the bottom left.
    static T Gui<T>(string name, float x, float y, float width, float height, params Type[] scripts) where T : GUIElement
    {
        T element = Get<T>(Obj(name, Vector3.zero, [typeof(T), .. scripts]));
        element.pixelInset = new Rect(x, y, width, height);
        return element;
    }

    static GUIText Text(string name, float x, float y, float width, float height, string text, params Type[] scripts)
    {
        GUIText element = Gui<GUIText>(name, x, y, width, height, scripts);
        element.text = text;
        return element;
    }

    // The Input.Touches prefab's detector, created first in every scene.
    static void Detector() => Obj("Gesture", Vector3.zero, typeof(Gesture));

    static void Menu()
    {
        Detector();
        MainMenu menu = Get<MainMenu>(Obj("MainMenu", Vector3.zero, typeof(MainMenu)));
        menu.Jarl1 = Gui<GUITexture>("Jarl1", 212, 420, 200, 200);
        menu.Jarl2 = Text("Jarl2", 212, 370, 200, 40, "Hardware Jarl");
        menu.BattleCars1 = Gui<GUITexture>("BattleCars1", 612, 420, 200, 200);
        menu.BattleCars2 = Text("BattleCars2", 612, 370, 200, 40, "Battle Cars");
    }

    // The character moves between x -2 and 3 under a camera that looks back along z, so that
    // the left arrow moves it left on screen; the thrower's parts fly over that range and fall.
    static void HardwareJarl()
    {
        Detector();
        CameraObject("Main Camera", new Vector3(0.5f, 2, 10), Quaternion.Euler(0, 180, 0)).tag = "MainCamera";
        GameObject jarl = Obj("HardwareJarl", new Vector3(0.5f, 1, 0), typeof(HjarlMove), typeof(Renderer), typeof(AudioSource));
        HjarlMove move = Get<HjarlMove>(jarl);
        move.JarlLeft = Gui<GUITexture>("JarlLeft", 20, 20, 150, 150, typeof(JarlControlLeft));
        move.JarlRight = Gui<GUITexture>("JarlRight", 854, 20, 150, 150, typeof(JarlControlRight));
        move.textures = new Texture[] { new Texture(), new Texture(), new Texture() };
        move.Jarltex = new Texture();
        Get<Renderer>(jarl).material.mainTexture = move.Jarltex;
        Text("Score", 20, 700, 400, 40, "", typeof(TimeAndScore));
        Text("HighScores", 312, 300, 400, 300, "", typeof(StaticText));
        SpawnHardware thrower = Get<SpawnHardware>(Obj("HardwareThrower", new Vector3(-3, 1, 0), typeof(SpawnHardware)));
        thrower.CPU = Prefab("CPU", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.RAM = Prefab("RAM", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.GFX = Prefab("GFX", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.Jarl = jarl;
        thrower.boxsound = new AudioClip();
    }
}
