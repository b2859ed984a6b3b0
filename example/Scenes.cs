// The host's part of the scenes: each builder makes the objects and components that the Unity
// scene would hold and sets their public fields as the editor would. Sprites and materials are
// blank placeholders that carry only a name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Assigning by key replaces any earlier builder, so Register can run again, as each test's
        // constructor does.
        Engine.Builders["intro"] = () => Make<timertwo>("intro");
        Engine.Builders["snim"] = () => Make<timer>("snim");
        Engine.Builders["tut"] = Tutorial;
        Engine.Builders["main"] = MainMenu;
        Engine.Builders["cbc"] = () => Challenge<GameOneSelector>();
        // Challenge returns the ball, so top bins adds tbkick to the ball beside kick.
        Engine.Builders["tbc"] = () => Challenge<GameTwoSelector>().AddComponent<tbkick>();
        Engine.Builders["fkc"] = () => Challenge<GameThreeSelector>();
        Engine.Builders["fktbc"] = () => Challenge<GameFourSelector>();
        Engine.Builders["locker"] = Locker;
        Engine.Builders["bootroom"] = BootRoom;
    }

    /// <summary>
    /// The GameObject constructor puts the object into the playing scene, so builders must run
    /// inside Engine.Load after it has emptied the lists.
    /// </summary>
    private static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static Sprite[] Sprites(params string[] names)
    {
        return names.Select(name => new Sprite { name = name }).ToArray();
    }

    private static Material[] BootMaterials()
    {
        // Index i holds material "boot" + i, for four boots numbered 0 to 3, and the tests read
        // the worn boot by that name.
        return Enumerable.Range(0, 4).Select(i => new Material { name = "boot" + i }).ToArray();
    }

    private static Slider MakeSlider(string name, float value)
    {
        var slider = Make<Slider>(name);
        slider.value = value;
        return slider;
    }

    private static void Tutorial()
    {
        var tutorial = new GameObject("tutorial");
        tutorial.AddComponent<Image>();
        var guide = tutorial.AddComponent<tutor>();
        guide.TutorialSprites = Sprites("tutorial0", "tutorial1", "tutorial2");
        guide.ContinueText = Make<Text>("ContinueText");
    }

    private static void MainMenu()
    {
        var manager = Make<mainmanager>("menu");
        manager.crossbarHighText = Make<Text>("crossbarHighText");
        manager.topBinsHighText = Make<Text>("topBinsHighText");
        manager.freekickHighText = Make<Text>("freekickHighText");
        manager.freekickTopBinsHighText = Make<Text>("freekickTopBinsHighText");
        Make<mainmenu>("display").speed = 45;
    }

    // A boot that wears the equipped boot's material.
    private static GameObject WornBoot()
    {
        var shoe = new GameObject("boot");
        shoe.AddComponent<MeshRenderer>();
        shoe.AddComponent<bootroom>().BootMaterials = BootMaterials();
        return shoe;
    }

    // The selector comes first, so that its Start sets "game" before kick reads it. Returns the ball.
    private static GameObject Challenge<TSelector>() where TSelector : Component, new()
    {
        Make<TSelector>("selector");
        var ball = new GameObject("ball");
        ball.AddComponent<Rigidbody>();
        var shot = ball.AddComponent<kick>();

        // The boot stands behind the ball, its right axis pointing away from the goal.
        var shoe = WornBoot();
        // Turning (1, 0, 0) by 90° about the up axis through the ball at the origin gives (0, 0,
        // -1). The right axis turns the same way, to (0, 0, -1), away from the goal at z = 30.
        shoe.transform.position = new Vector3(1, 0, 0);
        shoe.transform.RotateAround(ball.transform.position, Vector3.up, 90);
        var aim = shoe.AddComponent<boot>();
        aim.ball = ball;
        aim.speed = 30;
        aim.OrbitSlider = MakeSlider("OrbitSlider", 1);
        aim.lean = MakeSlider("lean", 1);

        shot.boot = shoe;
        shot.PowerSlider = MakeSlider("PowerSlider", 0);
        shot.CurveSlider = MakeSlider("CurveSlider", 0);
        shot.PowerIndicator = Make<Image>("PowerIndicator");
        shot.win = Make<Image>("win");
        // The result image starts 3000 units to the left, and the tests expect a hit to bring it
        // to x = 0.
        shot.win.transform.localPosition = new Vector3(-3000, 0, 0);
        shot.wins = Sprites("none", "score", "miss");
        shot.ScoreText = Make<Text>("ScoreText");
        shot.main = new GameObject("main");
        // The tests see this object's Camera switched off and on by hits on the "cam" trigger.
        shot.CameraObject = Make<Camera>("camera").gameObject;

        // The objects whose triggers the ball meets.
        var goal = Make<goalmove>("goal").gameObject;
        goal.transform.position = new Vector3(0, 0, 30);
        var wall = Make<wallmanager>("wall").gameObject;
        wall.transform.localPosition = new Vector3(-15, 0, 12);
        // Host's hit command finds these objects by tag: win for the goal and wall for the wall.
        goal.tag = "win";
        wall.tag = "wall";
        goal.AddComponent<Collider>();
        wall.AddComponent<Collider>();
        foreach (var tag in new[] { "one", "two", "tree", "miss", "cam" })
        {
            // Each remaining trigger is a bare collider object whose name and tag are the same
            // word.
            Make<Collider>(tag).gameObject.tag = tag;
        }
        return ball;
    }

    private static void Locker()
    {
        Make<locker>("locker");
        // The locker shows the equipped boot, using the same worn boot as the challenges.
        WornBoot();
    }

    private static void BootRoom()
    {
        // The boot room's boot gets bootsale in place of the bootroom component that WornBoot
        // adds.
        var shoe = new GameObject("boot");
        shoe.AddComponent<MeshRenderer>();
        var sale = shoe.AddComponent<bootsale>();
        sale.BootMaterials = BootMaterials();
        sale.UnlockSprites = Sprites("locked", "unlocked", "equipped");
        var buut = new GameObject("buut");
        // The tests read buut's sprite to tell locked, unlocked and equipped apart, so buut needs
        // an Image.
        buut.AddComponent<Image>();
        sale.buut = buut.AddComponent<Button>();
        sale.PrimaryDescription = Make<Text>("PrimaryDescription");
        sale.SecondaryDescription = Make<Text>("SecondaryDescription");
    }
}
