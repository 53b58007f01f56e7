// The scenes of the game, built as a Unity scene would hold them: the objects that the scripts
// find or are wired to, named as the scripts name them, with blank placeholder art.
using System;
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
        Application.levels["MainMenu"] = Menu;
    }

    static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        foreach (Type t in components) o.AddComponent(t);
        return o;
    }

    static T Get<T>(GameObject o) where T : Component => (T)o.GetComponent(typeof(T));

    // A GUITexture or GUIText at its screen rectangle, in pixels from the bottom left.
    static T Gui<T>(string name, float x, float y, float width, float height) where T : GUIElement
    {
        T element = Get<T>(Obj(name, Vector3.zero, typeof(T)));
        element.pixelInset = new Rect(x, y, width, height);
        return element;
    }

    static GUIText Text(string name, float x, float y, float width, float height, string text)
    {
        GUIText element = Gui<GUIText>(name, x, y, width, height);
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
}
