// The scenes of the game, built as a Unity scene would hold them: the objects that the scripts
// find or are wired to, named as the scripts name them, with blank placeholder art.
using System;
using UnityEngine;

static class Scenes
{
    public static void Register()
    {
        // Start calls this on every run, and the same keys are simply overwritten.
        Application.levels["MainMenu"] = Menu;
        Application.levels["HardwareJarl"] = HardwareJarl;
        Application.levels["BattleCars"] = BattleCars;
        Application.levels["raycast"] = Raycast;
        Application.levels["Switcher"] = Switcher;
        Application.levels["SimpleCar"] = SimpleCar;
    }

    static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        // Components are added in the order given, which is the order Member and Show search them.
        foreach (Type t in components) o.AddComponent(t);
        return o;
    }

    // An inactive object kept out of the scene, for Instantiate to copy.
    static GameObject Prefab(string name, params Type[] components)
    {
        GameObject o = new GameObject(name) { ownActive = false };
        // Kept out of Engine.objects, so the frame loop never updates its scripts; Engine.Clone
        // copies it when it is instantiated.
        Engine.objects.Remove(o);
        foreach (Type t in components) o.AddComponent(t);
        return o;
    }

    static GameObject CameraObject(string name, Vector3 position, Quaternion rotation, params Type[] scripts)
    {
        // The Camera is always the first component, ahead of the scripts.
        GameObject camera = Obj(name, position, [typeof(Camera), .. scripts]);
        camera.transform.rotation = rotation;
        return camera;
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition, params Type[] components)
    {
        // Created at the origin and positioned only after parenting, so the offset is relative to
        // the parent.
        GameObject child = Obj(name, Vector3.zero, components);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    // A car body without gravity, with a car's mass and its box.
    static GameObject CarBody(string name, Vector3 position, Vector3 size, params Type[] scripts)
    {
        GameObject car = Obj(name, position, [typeof(Rigidbody), typeof(Collider), .. scripts]);
        car.transform.localScale = size;
        car.rigidbody.useGravity = false;
        car.rigidbody.mass = 1500;
        return car;
    }

    // A car's four wheel colliders and four wheel transforms, front left, front right, rear left,
    // rear right; the car's front is its local -z.
    static (WheelCollider[] colliders, Transform[] wheels) Wheels(GameObject car, float y)
    {
        string[] places = { "FL", "FR", "RL", "RR" };
        WheelCollider[] colliders = new WheelCollider[4];
        Transform[] wheels = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Even i is left (x -1), i below 2 is front (z -1.5): i = 3 gives (1, y, 1.5), rear
            // right.
            Vector3 at = new Vector3(i % 2 == 0 ? -1 : 1, y, i < 2 ? -1.5f : 1.5f);
            colliders[i] = Get<WheelCollider>(Child(car, "WheelCollider" + places[i], at, typeof(WheelCollider)));
            // Each wheel has a collider child and a separate plain child at the same spot, for
            // example WheelColliderRL and WheelRL.
            wheels[i] = Child(car, "Wheel" + places[i], at).transform;
        }
        return (colliders, wheels);
    }

    static T Get<T>(GameObject o) where T : Component => (T)o.GetComponent(typeof(T));

    // A GUITexture or GUIText at its screen rectangle, in pixels from the bottom left.
    static T Gui<T>(string name, float x, float y, float width, float height, params Type[] scripts) where T : GUIElement
    {
        // The element type comes first, so GetComponent finds it ahead of the scripts.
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
        // The two icons sit 400 pixels apart (x 212 and 612), each 200 wide, with a 40-pixel
        // caption just below.
        MainMenu menu = Get<MainMenu>(Obj("MainMenu", Vector3.zero, typeof(MainMenu)));
        menu.Jarl1 = Gui<GUITexture>("Jarl1", 212, 420, 200, 200);
        menu.Jarl2 = Text("Jarl2", 212, 370, 200, 40, "Hardware Jarl");
        menu.BattleCars1 = Gui<GUITexture>("BattleCars1", 612, 420, 200, 200);
        menu.BattleCars2 = Text("BattleCars2", 612, 370, 200, 40, "Battle Cars");

        // The 3D menu: a row of objects below the icons, 76.8 pixels to a unit.
        CameraObject("Main Camera", new Vector3(0, 0, -10), Quaternion.identity, typeof(RayMenu)).tag = "MainCamera";
        string[] items = { "Jeep", "Jarl", "Raycast", "MMO", "Viking" };
        // Items go at x -4, -2, 0, 2, 4 and y -3, with a collider each so the camera's ray can hit
        // them.
        for (int i = 0; i < items.Length; i++) Obj(items[i], new Vector3(2 * i - 4, -3, 0), typeof(Collider));
    }

    // Shapes to click at, in front of a camera that sees x and y from -5 to 5.
    static void Raycast()
    {
        Detector();
        // The MainCamera tag is what Camera.main looks up, and SendMouseEvents casts its clicks
        // through Camera.main.
        CameraObject("Main Camera", new Vector3(0, 0, -10), Quaternion.identity, typeof(RayScript)).tag = "MainCamera";
        Transform explosion = Prefab("Explosion").transform;
        for (int i = 0; i < 3; i++)
        {
            // The three shapes go down a diagonal: (-3, 2), (0, 0) and (3, -2).
            GameObject shape = Obj("Shape" + (i + 1), new Vector3(3 * i - 3, 2 - 2 * i, 0), typeof(Collider), typeof(Renderer), typeof(EnemyScript));
            shape.tag = "clickable";
            // Each shape gets its own new array of red, green and blue; all three share one
            // Explosion prefab.
            Get<EnemyScript>(shape).shapeColor = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
            Get<EnemyScript>(shape).explosion = explosion;
        }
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
        // 854 is 1024 - 150 - 20, so the right button keeps the same 20-pixel margin from the
        // right edge of the 1024-wide screen as the left one has from the left.
        move.JarlRight = Gui<GUITexture>("JarlRight", 854, 20, 150, 150, typeof(JarlControlRight));
        move.textures = new Texture[] { new Texture(), new Texture(), new Texture() };
        move.Jarltex = new Texture();
        // The renderer's material and the script hold the same Texture object.
        Get<Renderer>(jarl).material.mainTexture = move.Jarltex;
        // At y 700, the score line sits near the top of the 768-pixel screen.
        Text("Score", 20, 700, 400, 40, "", typeof(TimeAndScore));
        Text("HighScores", 312, 300, 400, 300, "", typeof(StaticText));
        SpawnHardware thrower = Get<SpawnHardware>(Obj("HardwareThrower", new Vector3(-3, 1, 0), typeof(SpawnHardware)));
        thrower.CPU = Prefab("CPU", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.RAM = Prefab("RAM", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.GFX = Prefab("GFX", typeof(Rigidbody), typeof(Collider), typeof(Renderer));
        thrower.Jarl = jarl;
        // The three part prefabs are inactive templates for the thrower, each with a body, a
        // collider and a renderer.
        thrower.boxsound = new AudioClip();
    }

    // Two cars face each other across the arena, each with its gun aimed at the other.
    static void BattleCars()
    {
        Detector();
        TextMesh player1 = Get<TextMesh>(Obj("Player1", new Vector3(-20, 5, 0), typeof(TextMesh)));
        TextMesh player2 = Get<TextMesh>(Obj("Player2", new Vector3(20, 5, 0), typeof(TextMesh)));
        player1.text = "Player 1";
        player2.text = "Player 2";
        GameObject missile = Prefab("Missile", typeof(Missile), typeof(Collider));
        // The missile template is half size; both cars' guns share it.
        missile.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // A yaw of -90 turns the car's local -z front toward +x, so the car at x -20 faces the one
        // at x 20; yaw 90 does the reverse.
        GameObject car1 = Car("Player 1", -20, -90, "P1 Controls", 20, player1, player2, missile);
        Car("Player 2", 20, 90, "P2 Controls", 532, player1, player2, missile);

        GameObject camera1 = CameraObject("Camera1", new Vector3(0, 30, -30), Quaternion.identity, typeof(Follow));
        camera1.tag = "MainCamera";
        Get<Follow>(camera1).myTransform = car1.transform;
        GameObject camera2 = CameraObject("Camera2", new Vector3(0, 40, 0), Quaternion.Euler(90, 0, 0));
        GameObject camera3 = CameraObject("Camera3", new Vector3(-30, 5, 0), Quaternion.Euler(0, 90, 0));
        // Only Camera1 renders at the start; CamSwitch is handed all three to switch between.
        Get<Camera>(camera2).enabled = Get<Camera>(camera3).enabled = false;
        CamSwitch cameras = Get<CamSwitch>(Obj("CamSwitch", Vector3.zero, typeof(CamSwitch)));
        (cameras.camera1, cameras.camera2, cameras.camera3) = (camera1, camera2, camera3);
    }

    static GameObject Car(string name, float x, float yaw, string controls, float left, TextMesh player1, TextMesh player2, GameObject missile)
    {
        // Each car body is 3 by 1 by 3 and carries CarControl.
        GameObject car = CarBody(name, new Vector3(x, 0, 0), new Vector3(3, 1, 3), typeof(CarControl));
        car.transform.rotation = Quaternion.Euler(0, yaw, 0);
        CarControl control = Get<CarControl>(car);
        (WheelCollider[] colliders, Transform[] wheels) = Wheels(car, -0.5f);
        (control.frontWheel1, control.frontWheel2, control.rearWheel1, control.rearWheel2) = (colliders[0], colliders[1], colliders[2], colliders[3]);
        (control.wheelFL, control.wheelFR, control.wheelRL, control.wheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        Child(car, "Smoke", new Vector3(0, 1, 0), typeof(ParticleEmitter));
        // The three life markers sit in a row above the car at x -1, 0 and 1.
        control.life1 = Get<MeshRenderer>(Child(car, "Life1", new Vector3(-1, 1, 0), typeof(MeshRenderer)));
        control.life2 = Get<MeshRenderer>(Child(car, "Life2", new Vector3(0, 1, 0), typeof(MeshRenderer)));
        control.life3 = Get<MeshRenderer>(Child(car, "Life3", new Vector3(1, 1, 0), typeof(MeshRenderer)));
        (control.Player1, control.Player2, control.controlObject) = (player1, player2, car.transform);

        // The buttons are grouped under an object named after the player's controls.
        GameObject buttons = Obj(controls, Vector3.zero);
        // The offsets 20 and 532 split the 1024-pixel screen: player 1's pad spans x 20 to 470
        // (fire at 370 to 470), and player 2's spans 532 to 982.
        control.up = Gui<GUITexture>("up", left + 100, 220, 100, 100);
        control.down = Gui<GUITexture>("down", left + 100, 20, 100, 100);
        control.left = Gui<GUITexture>("left", left, 120, 100, 100);
        control.right = Gui<GUITexture>("right", left + 200, 120, 100, 100);
        control.fire = Gui<GUITexture>("fire", left + 350, 20, 100, 100);
        foreach (GUITexture button in new[] { control.up, control.down, control.left, control.right, control.fire })
            button.transform.parent = buttons.transform;

        // The gun sits 2.5 units out along local -z, the car's front.
        GameObject gun = Child(car, "Gun", new Vector3(0, 0, -2.5f), typeof(Shoot));
        gun.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        // The gun reads the same fire button as the car's control.
        Get<Shoot>(gun).fire = control.fire;
        Get<Shoot>(gun).thePrefab = missile.transform;
        return car;
    }

    // A ball on the ground, rolled by tilt along x into the Switch; the Block hangs above the ground.
    static void Switcher()
    {
        Detector();
        // A one-unit-thick slab centred at y -0.5, so its top face is at y 0.
        Obj("Ground", new Vector3(0, -0.5f, 0), typeof(Collider)).transform.localScale = new Vector3(20, 1, 20);
        // The ball rests on the ground and rolls along x to the Switch 3 units away.
        Obj("Ball", new Vector3(0, 0.5f, 0), typeof(Switcher), typeof(Roll), typeof(Rigidbody), typeof(Collider));
        Obj("Switch", new Vector3(3, 0.5f, 0), typeof(Collider));
        Get<Reactor>(Obj("Block", new Vector3(0, 3, 4), typeof(Reactor), typeof(Renderer), typeof(Collider))).downTexture = new Texture2D();
        GameObject box = Prefab("Box", typeof(Rigidbody), typeof(Collider));
        box.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // Both spawn points, at x 6 and -6, copy the same half-size box template.
        Get<SpawnObject>(Obj("SpawnPoint", new Vector3(6, 3, -4), typeof(SpawnObject))).thePrefab = box;
        Get<SpawnObject>(Obj("SpawnPoint2", new Vector3(-6, 3, -4), typeof(SpawnObject))).thePrefab = box;
        Obj("Spawnbutton", Vector3.zero, typeof(Spawnbutton));
    }

    // The car stands on the ground, its wheel colliders within suspension reach of it; the
    // on-screen buttons overlap at their corners for the diagonals.
    static void SimpleCar()
    {
        Detector();
        Obj("Ground", new Vector3(0, -0.5f, 0), typeof(Collider)).transform.localScale = new Vector3(40, 1, 40);
        // The car body is 2 by 0.6 by 4 and starts 1 unit above the ground.
        GameObject car = CarBody("Car", new Vector3(0, 1, 0), new Vector3(2, 0.6f, 4), typeof(SimpleCar), typeof(Antiroll_Bar));
        SimpleCar control = Get<SimpleCar>(car);
        (WheelCollider[] colliders, Transform[] wheels) = Wheels(car, -0.4f);
        (control.frontWheel1, control.frontWheel2, control.rearWheel1, control.rearWheel2) = (colliders[0], colliders[1], colliders[2], colliders[3]);
        (control.wheelFL, control.wheelFR, control.wheelRL, control.wheelRR) = (wheels[0], wheels[1], wheels[2], wheels[3]);
        (Get<Antiroll_Bar>(car).WheelL, Get<Antiroll_Bar>(car).WheelR) = (colliders[0], colliders[1]);
        GameObject skidmark = Prefab("Skidmark");
        foreach (WheelCollider collider in colliders)
        {
            // Each model is a child of its collider, named with "Model" in place of
            // "WheelCollider": WheelColliderFL gives ModelFL; all four share one skidmark prefab.
            WheelAlignScript model = Get<WheelAlignScript>(Child(collider.gameObject, collider.name.Replace("WheelCollider", "Model"), Vector3.zero, typeof(WheelAlignScript)));
            (model.CorrespondingCollider, model.SlipPrefab) = (collider, skidmark);
        }
        // up spans x 100 to 300 and y 200 to 300, and left spans x 0 to 150 and y 50 to 250, so
        // the corner x 100 to 150, y 200 to 250 presses both.
        control.up = Gui<GUITexture>("up", 100, 200, 200, 100);
        // down (y 0 to 100) overlaps left and right in the strips y 50 to 100.
        control.down = Gui<GUITexture>("down", 100, 0, 200, 100);
        control.left = Gui<GUITexture>("left", 0, 50, 150, 200);
        control.right = Gui<GUITexture>("right", 250, 50, 150, 200);
        control.fire = Gui<GUITexture>("fire", 900, 50, 100, 100);
    }
}
