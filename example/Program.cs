/*
 * Runs three screens of the game in turn from empty prefs, acting as a player would: a screen
 * class lays out the objects, SceneBuilder.Run or FrameLoop.Run steps frames, and button methods
 * are called between frames, with what they changed printed. FrameLoop.Clear has to come between
 * screens, because it empties the scene and resets the scene asked for; otherwise every later
 * SceneBuilder.Run would stop before its first frame. Drive moves the level's train by holding the
 * throttle and replaying its drag event each frame.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for three screens, one after the other: builds each screen's objects
/// with the game's scripts on them, runs frames and taps the buttons a player would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A fresh install: no saved balance, unlocks or tutorial flag.
        PlayerPrefs.DeleteAll();
        Garage();
        FrameLoop.Clear();
        TrainPicker();
        FrameLoop.Clear();
        Level();
    }

    static void Garage()
    {
        Console.WriteLine("== Garage");
        GarageScreen garage = new GarageScreen(1000);
        // With the default 0.25 s step this is a single frame, which is when the new objects get
        // Awake and Start.
        SceneBuilder.Run(0.25f);
        Console.WriteLine("Balance before: " + garage.Shop.Cash_Text.text);
        garage.Selector.SelectNext();
        SceneBuilder.Run(1);
        garage.Selector.PlayBtn();
        // Items[1] is the Jeep button, which GarageScreen prices at 500 * 1 * 1 = 500, so the
        // starting 1000 covers it.
        Console.WriteLine("Locked " + garage.Items[1].name + ": unlock dialogue open " + garage.Shop.UnlockDialogue.activeSelf + " at price " + garage.Shop.Coin_Text_Dialogue.text);
        garage.Shop.Unlock_Button();
        Console.WriteLine("Bought: " + garage.Shop.Success_.activeSelf + "; balance after: " + garage.Shop.Cash_Text.text);
        garage.Selector.PlayBtn();
        // This runs up to eight frames and stops after the first frame that asks for a scene.
        SceneBuilder.Run(2);
        Console.WriteLine("Vehicle chosen: " + garage.Selector.All_Items[PlayerPrefs.GetInt("SelectedCArs")].name + "; scene asked: " + SceneManager.lastAsked);
    }

    static void TrainPicker()
    {
        Console.WriteLine("== Train picker");
        TrainPickerScreen screen = new TrainPickerScreen();
        SceneBuilder.Run(0.25f);
        CarSelectionScript1 picker = screen.Picker;
        picker.Next_SwitchCar();
        Console.WriteLine("Showing RedTrain " + picker.CarSelectionCamra[1].activeSelf + ", lock button " + picker.LockDialogues_Btn.activeSelf);
        picker.Play_Btn_Selection();
        Console.WriteLine("Red train locked, its dialogue shows: " + picker.Dailouge.activeSelf);
        picker.Next_SwitchCar();
        picker.Next_SwitchCar();
        Console.WriteLine("Wrapped to the first train: " + picker.CarSelectionCamra[0].activeSelf);
        picker.Play_Btn_Selection();
        Console.WriteLine("Scene asked: " + SceneManager.lastAsked);
    }

    static void Level()
    {
        Console.WriteLine("== Level");
        // The level number is set before the screen is built, so it is already in the prefs when
        // the level's scripts get their first frame.
        PlayerPrefs.SetInt("Level", 4);
        LevelScreen level = new LevelScreen();
        SceneBuilder.Run(0.25f);
        Console.WriteLine("Tutorial shown: " + level.Controller.Toturial.activeSelf);
        level.Controller.TutorialCancel_Button_Click();
        level.Controller.ObjectiveDialogueOk_Button_Click();

        Drive(level, 100);
        Console.WriteLine("At the stop: the pick-up cutscene starts");
        // The stop object starts inactive, so its scripts wake at the next frame.
        level.PickStop.gameObject.SetActive(true);
        // 10.5 s in 0.25 s steps is 42 frames.
        SceneBuilder.Run(10.5f);
        // Child 0 of the dialogue is its panel, and child 1 of the panel is the Message text, as
        // LevelScreen builds them.
        Text message = level.Controller.ObjectiveDialouge.transform.GetChild(0).GetChild(1).GetComponent<Text>();
        Console.WriteLine("Cutscene over: \"" + message.text.Trim() + "\"; passenger at " + level.Passenger.transform.position
            + "; bus camera " + level.PickStop.MainBusCam.GetComponent<Camera>().enabled + ", train kinematic " + level.Train.GetComponent<Rigidbody>().isKinematic);

        // This points the distance readout at the second stop, at z 200, for the next leg.
        level.Objectives.Current_Map_object = level.Objectives.Destinations_Trains[1].transform;
        Drive(level, 200);
        Console.WriteLine("At the drop");
        level.Drop.gameObject.SetActive(true);
        SceneBuilder.Run(6);
        // The drop's only child is the waiting passenger, so that child being inactive is printed
        // as dropped.
        Console.WriteLine("Passenger dropped: " + !level.Drop.transform.GetChild(0).gameObject.activeSelf + "; next target shown: " + level.Drop.nexttarget[0].activeSelf);
    }

    /// <summary>Pushes the throttle until the engine reaches stopAt, then lets it go.</summary>
    static void Drive(LevelScreen level, float stopAt)
    {
        level.Throttle.SliderObject.value = 1;
        Transform engine = level.Train.positioner;
        // The loop ends once the engine's z reaches stopAt, or after 400 frames (100 s at 0.25 s)
        // if it never does.
        for (int frame = 1; engine.position.z < stopAt && frame <= 400; frame++)
        {
            FrameLoop.Run(0.25f);
            // The throttle's drag event.
            level.Throttle.Distance_();
            // A report every 12 frames comes every 3 s of game time.
            if (frame % 12 == 0) Report(level);
        }
        level.Throttle.SliderObject.value = 0;
        // One more frame runs with the throttle at 0 before the final report.
        FrameLoop.Run(0.25f);
        Report(level);
    }

    static void Report(LevelScreen level)
    {
        Console.WriteLine("Train at " + level.Train.positioner.position + ", distance " + level.Objectives.Distance_Text.text
            + ", travelled " + level.Throttle.Distance_traveled_text.text + ", time " + level.Controller.Timeee.GetComponent<Text>().text);
    }
}
