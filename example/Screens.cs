/*
 * Lays out the objects of three screens the way a loaded scene would hold them, and wires the
 * game's scripts together through their public fields. Each screen class builds everything in its
 * constructor and keeps the scripts a caller will drive in readonly fields. FrameLoop gives a
 * script Awake and Start on the first frame its object is active in hierarchy. Objects made
 * inactive here, such as dialogues, locked panels, the level's pick-up stop and its drop, get no
 * Awake, Start or Update until something activates them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

/// <summary>
/// Does the engine's part of loading a screen: makes the objects a scene would hold, puts the
/// game's scripts on them and sets their public fields.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// The object is parented before its own flag is set. A child made under an inactive parent
    /// therefore stays out of the frame loop through activeInHierarchy, even when its own flag is
    /// true.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static AudioClip Clip(string name, float length = 1)
    {
        return new AudioClip { name = name, length = length };
    }

    public static Vector3 At(float z)
    {
        return new Vector3(0, 0, z);
    }

    /// <summary>Runs frames of the step for that many seconds, or until a scene is asked for.</summary>
    public static void Run(float seconds, float step = 0.25f, Action eachFrame = null)
    {
        // The frame count is seconds / step rounded to the nearest whole number, with halves going
        // to the even one: 0.25 gives 1 frame, 10.5 gives 42, and 0.625 gives 2. lastAsked is
        // checked before each frame, so a run ends right after the frame that asks for a scene,
        // and it runs no frame at all while an earlier ask is still set.
        for (int i = 0; i < Math.Round(seconds / step) && SceneManager.lastAsked == null; i++)
        {
            FrameLoop.Run(step);
            // The callback runs after the whole frame, LateUpdate included.
            eachFrame?.Invoke();
        }
    }
}

/// <summary>The garage: three vehicles, each with its shop button in a panel of its own.</summary>
public class GarageScreen
{
    public readonly CarSelectionScript Selector;
    public readonly CurrentCash Shop;
    public readonly Items_[] Items = new Items_[3];
    public readonly AudioSource CameraAudio;

    public GarageScreen(float startingCash)
    {
        GameObject camera = SceneBuilder.Obj("Main Camera");
        // The tag and the Camera let Camera.main find this object. The AudioSource kept in
        // CameraAudio records every clip played through it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CameraAudio = camera.AddComponent<AudioSource>();

        Shop = SceneBuilder.Add<CurrentCash>("Shop");
        Shop.gameObject.AddComponent<AudioSource>().clip = SceneBuilder.Clip("coin");
        Shop.Current_Cash = startingCash;
        Shop.Cash_Text = SceneBuilder.Add<Text>("CashText");
        Shop.Coins_dnor_Text = SceneBuilder.Add<Text>("CoinsDonorText", null, false);
        // The unlock dialogue starts hidden. Its Price text and Unlock object are active
        // themselves but inactive in hierarchy until the dialogue is shown, while its four result
        // objects start inactive themselves.
        Shop.UnlockDialogue = SceneBuilder.Obj("UnlockDialogue", null, false);
        Shop.Coin_Text_Dialogue = SceneBuilder.Add<Text>("Price", Shop.UnlockDialogue);
        Shop.Unlocked_ = SceneBuilder.Obj("Unlock", Shop.UnlockDialogue);
        Shop.NotEnoughCash_ = SceneBuilder.Obj("NotEnoughCash", Shop.UnlockDialogue, false);
        Shop.Success_ = SceneBuilder.Obj("Success", Shop.UnlockDialogue, false);
        Shop.WatchVideoDialogue = SceneBuilder.Obj("WatchVideo", Shop.UnlockDialogue, false);
        Shop.NoVideoDialogue = SceneBuilder.Obj("NoVideo", Shop.UnlockDialogue, false);
        Shop.All_ads = SceneBuilder.Add<All_Ads_Manager>("AdsManager");

        GameObject selector = SceneBuilder.Obj("Vehicles");
        string[] names = { "Bus", "Jeep", "Truck" };
        GameObject[] vehicles = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            vehicles[i] = SceneBuilder.Obj(names[i], selector);
            // Vehicle i sits at x = 10 * i, and its view child tagged "view" is placed at (10 * i,
            // 2, -6).
            vehicles[i].transform.position = new Vector3(10 * i, 0, 0);
            GameObject view = SceneBuilder.Obj("View", vehicles[i]);
            view.tag = "view";
            view.transform.position = new Vector3(10 * i, 2, -6);
            // Only the Bus panel (i == 0) starts active, so the Jeep and Truck buttons get Awake
            // and Start only once their panels are shown.
            GameObject panel = SceneBuilder.Obj(names[i] + "_Panel", null, i == 0);
            Items[i] = SceneBuilder.Add<Items_>(names[i] + "_Button", panel);
            Items[i].Item_Status = i == 0;
            // The Bus is owned from the start, and prices follow 500 * i * i, giving 0, 500 and
            // 2000.
            Items[i].Item_Price = 500 * i * i;
            // Only the locked items get a Lock child. Items_.Start hides it when the prefs hold an
            // unlock saved under the button's name, for example "Jeep_Button_Item_Status".
            Items[i].LockingChild_Images = i == 0 ? new GameObject[0] : new[] { SceneBuilder.Obj("Lock", Items[i].gameObject) };
        }

        Selector = SceneBuilder.Add<CarSelectionScript>("Garage");
        Selector.All_Items = vehicles;
        Selector.Item_Buttons = Items;
        Selector.Loading_image = SceneBuilder.Obj("Loading", null, false);
        // The selector shares the shop's dialogue objects instead of having its own.
        Selector.UnlockDialogue = Shop.UnlockDialogue;
        Selector.WatchVideo_Dialogue = Shop.WatchVideoDialogue;
        Selector.NoVideo_Dialogue = Shop.NoVideoDialogue;
        Selector.ClickSound = SceneBuilder.Clip("click", 0.2f);
        Selector.Forward_Btn = SceneBuilder.Add<Button>("Forward");
        Selector.Reverse_Btn = SceneBuilder.Add<Button>("Back");
        // The follow script goes on the camera, so the camera is what it moves; its target is left
        // unset here.
        Selector.smooth_follow = camera.AddComponent<SmoothFollow>();
    }
}

/// <summary>The train picker: one camera per train, the red and yellow ones locked.</summary>
public class TrainPickerScreen
{
    public readonly CarSelectionScript1 Picker;

    public TrainPickerScreen()
    {
        Picker = SceneBuilder.Add<CarSelectionScript1>("TrainSelection");
        // Only index 0 starts active, so one train is shown at a time and Program reads which
        // index is active after each switch.
        Picker.CarSelectionCamra = new[] { SceneBuilder.Obj("Train"), SceneBuilder.Obj("RedTrain", null, false), SceneBuilder.Obj("YalloTrain", null, false) };
        Picker.Loading_image = SceneBuilder.Obj("Loading", null, false);
        Picker.ObjectiveDialogue = SceneBuilder.Obj("ObjectiveDialogue", null, false);
        Picker.MainCanves = SceneBuilder.Obj("MainCanvas");
        Picker.Btn1 = SceneBuilder.Obj("Btn1");
        Picker.Btn2 = SceneBuilder.Obj("Btn2");
        // Both lock dialogues and the lock button start hidden; Program checks that moving to
        // index 1 shows the lock button.
        Picker.Dailouge = SceneBuilder.Obj("RedLockDialogue", null, false);
        Picker.Dialouge2 = SceneBuilder.Obj("YellowLockDialogue", null, false);
        Picker.LockDialogues_Btn = SceneBuilder.Obj("LockButton", null, false);
    }
}

/// <summary>A level: the train "Buss" on a straight line of waypoints, a pick-up stop at 100 with
/// a passenger waiting, the drop at 200. The cutscene and the drop start inactive.</summary>
public class LevelScreen
{
    public readonly GameController Controller;
    public readonly SliderController Throttle;
    public readonly Camera_Views Train;
    public readonly LevelObjectivesManager Objectives;
    public readonly Agentcontroller Passenger;
    public readonly EVP.AnimationController PickStop;
    public readonly DropObjective Drop;

    public LevelScreen()
    {
        Controller = SceneBuilder.Add<GameController>("GameController");
        Controller.gameObject.AddComponent<AudioSource>();
        Controller.ClickSound = SceneBuilder.Clip("click", 0.2f);
        Controller.music = SceneBuilder.Clip("music", 60);
        Controller.MainCanves = SceneBuilder.Obj("MainCanvas");
        Controller.GeneralCanvas = SceneBuilder.Obj("GeneralCanvas");
        Controller.Ui_canvas = SceneBuilder.Obj("UiCanvas", null, false);
        // The in-game canvas starts hidden, with the horn and map buttons under it.
        Controller.Ui_canvas_items = new[] { SceneBuilder.Obj("HornButton", Controller.Ui_canvas), SceneBuilder.Obj("MapButton", Controller.Ui_canvas) };
        Controller.PauseDialogue = SceneBuilder.Obj("PauseDialogue", null, false);
        Controller.FailDialouge = SceneBuilder.Obj("FailDialogue", null, false);
        Controller.Toturial = SceneBuilder.Obj("Tutorial", null, false);
        Controller.Help_Dialogue_ = SceneBuilder.Obj("HelpDialogue", null, false);
        Controller.ObjectiveDialouge = SceneBuilder.Obj("ObjectiveDialogue", null, false);
        // Program depends on this child order: Panel is child 0 of the dialogue, Message is child
        // 1 of the panel, and OkButton is child 1 of the dialogue.
        GameObject panel = SceneBuilder.Obj("Panel", Controller.ObjectiveDialouge);
        SceneBuilder.Obj("Title", panel);
        SceneBuilder.Add<Text>("Message", panel).text = "Pick up the passenger";
        SceneBuilder.Obj("OkButton", Controller.ObjectiveDialouge);
        // The timer object carries both the Text that Report reads the time from and the Timer
        // script.
        Controller.Timeee = SceneBuilder.Obj("Timer");
        Controller.Timeee.AddComponent<Text>();
        Controller.Timeee.AddComponent<Timer>();

        GameObject busCamera = SceneBuilder.Obj("BusCamera");
        // This is the level's main camera; the pick-up cutscene gets it as MainBusCam, and Program
        // prints whether its Camera is still enabled afterwards.
        busCamera.tag = "MainCamera";
        busCamera.AddComponent<Camera>();
        busCamera.AddComponent<AudioSource>();

        // Made before the train so that the throttle reaches the wheels in the same frame.
        Throttle = SceneBuilder.Add<SliderController>("SliderController");
        Throttle.SliderObject = SceneBuilder.Add<Slider>("Throttle");
        Throttle.Distance_traveled_text = SceneBuilder.Add<Text>("DistanceTravelled");
        Train = SceneBuilder.Add<Camera_Views>("Buss");
        Throttle.AllTrain = new[] { Train };
        // The train starts kinematic; Program prints the flag again after the pick-up cutscene.
        Train.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        Train.gameObject.AddComponent<AudioSource>();
        Train.TrainSpeed = 10;
        Transform[] waypoints = { SceneBuilder.Obj("Waypoint1").transform, SceneBuilder.Obj("Waypoint2").transform, SceneBuilder.Obj("Waypoint3").transform };
        // The waypoints sit at z = 100 * (i + 1), that is 100, 200 and 300, so the first two line
        // up with the stops.
        for (int i = 0; i < waypoints.Length; i++) waypoints[i].position = SceneBuilder.At(100 * (i + 1));
        // Engine and Coach are two WayPath children that follow the same waypoints. The coach
        // starts at z -12, so both head for z 100 first and the coach arrives 12 units later.
        foreach (string car in new[] { "Engine", "Coach" })
        {
            WayPath path = SceneBuilder.Add<WayPath>(car, Train.gameObject);
            path.waypoints = waypoints;
            path.transform.position = SceneBuilder.At(car == "Engine" ? 0 : -12);
        }
        // Child 0 is the Engine, because it is added first, so positioner is what Drive and Report
        // track.
        Train.positioner = Train.transform.GetChild(0);

        Objectives = SceneBuilder.Add<LevelObjectivesManager>("Objectives");
        // The second stop starts inactive; Program moves the map target to it after the pick-up.
        Objectives.Destinations_Trains = new[] { SceneBuilder.Obj("TrainStop1"), SceneBuilder.Obj("TrainStop2", null, false) };
        Objectives.Destinations_Trains[0].transform.position = SceneBuilder.At(100);
        Objectives.Destinations_Trains[1].transform.position = SceneBuilder.At(200);
        Objectives.Current_Map_object = Objectives.Destinations_Trains[0].transform;
        Objectives.Distance_Text = SceneBuilder.Add<Text>("DistanceText");

        Passenger = SceneBuilder.Add<Agentcontroller>("Passenger");
        // The passenger waits 6 to the side of the first stop at z 100.
        Passenger.transform.position = new Vector3(6, 0, 100);
        Passenger.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();
        Passenger.gameObject.AddComponent<Animator>();
        Anim_Handler pose = Passenger.gameObject.AddComponent<Anim_Handler>();
        pose.Idle_Param_Name = "Idle";
        pose.Move_Param_Name = "Walk";
        pose.Sit_Param_Name = "Sit";
        pose.Is_Move_start = true;

        // The pick-up stop, tagged "Pick", starts inactive; Program activates it once the engine
        // has reached z 100.
        GameObject pick = SceneBuilder.Obj("PickStop", null, false);
        pick.tag = "Pick";
        PickStop = pick.AddComponent<EVP.AnimationController>();
        PickStop.MainCAnves = Controller.MainCanves;
        PickStop.MainBusCam = busCamera;

        // The drop starts inactive as well. Its only child, Passenger2 with an Animation, is made
        // last, and Program reads child 0 to see whether the passenger was dropped.
        Drop = SceneBuilder.Add<DropObjective>("Drop", null, false);
        Drop.MainCanvas = Controller.MainCanves;
        Drop.slider = Throttle.SliderObject.gameObject;
        Drop.nexttarget = new GameObject[7];
        // There are seven next-target objects, all hidden at first; Program checks index 0 after
        // the drop.
        for (int i = 0; i < 7; i++) Drop.nexttarget[i] = SceneBuilder.Obj("NextTarget" + i, null, false);
        SceneBuilder.Obj("Passenger2", Drop.gameObject).AddComponent<Animation>();
    }
}
