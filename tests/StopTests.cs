/*
 * Checks the stops of a level: the pick-up cutscene, other cutscenes, drops at various level
 * numbers and the last drop. Level builds a fresh level for a given number and runs one frame.
 * ObjectiveStrip adds an animated object with a Text child, where the tests expect the "Mission
 * Completed" message to appear. Timings count quarter-second frames from the moment a stop object
 * is switched on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StopTests : EngineTest
{
    static LevelScreen Level(int number)
    {
        // The scene list is cleared first so that name and type lookups in the new level cannot
        // reach objects left over from an earlier loop pass.
        FrameLoop.Clear();
        PlayerPrefs.SetInt("Level", number);
        LevelScreen level = new LevelScreen();
        Frames(0.25f);
        return level;
    }

    static Text ObjectiveStrip()
    {
        GameObject strip = SceneBuilder.Obj("ObjectiveStrip");
        strip.AddComponent<Animation>();
        return SceneBuilder.Add<Text>("Label", strip);
    }

    [Fact]
    public void The_pick_cutscene_gives_the_train_back_after_10_s()
    {
        LevelScreen level = Level(4);
        Camera busCamera = level.PickStop.MainBusCam.GetComponent<Camera>();
        // Switching the stop on starts its cutscene. After one frame the bus camera is off and the
        // main canvas is hidden.
        level.PickStop.gameObject.SetActive(true);
        Frames(0.25f);
        Assert.False(busCamera.enabled);
        Assert.False(level.Controller.MainCanves.activeSelf);
        // At 10 s the train is still held kinematic; it is released on the next frame.
        Frames(9.75f);
        Assert.True(level.Train.GetComponent<Rigidbody>().isKinematic);
        Frames(0.25f);
        Assert.False(level.Train.GetComponent<Rigidbody>().isKinematic);
        Assert.True(level.Controller.ObjectiveDialouge.activeSelf);
        Assert.True(level.Controller.MainCanves.activeSelf);
        Assert.False(level.PickStop.gameObject.activeSelf);
        Assert.True(busCamera.enabled);
    }

    [Fact]
    public void Any_other_cutscene_turns_the_map_off_and_completes_the_level()
    {
        LevelScreen level = Level(4);
        Camera map = SceneBuilder.Add<Camera>("MapCamera");
        // A stop tagged "Drop" takes the other cutscene path.
        level.PickStop.gameObject.tag = "Drop";
        level.PickStop.gameObject.SetActive(true);
        Frames(0.25f);
        Assert.False(map.enabled);
        Frames(10);
        Assert.False(level.Controller.GeneralCanvas.activeSelf);
        // LevelEnd is asked four seconds after the canvas goes.
        Frames(4);
        Assert.Equal("LevelEnd", SceneManager.lastAsked);
        Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void A_drop_from_level_4_to_10_shows_the_next_target()
    {
        foreach (int number in new[] { 4, 10 })
        {
            LevelScreen level = Level(number);
            level.Drop.gameObject.SetActive(true);
            Frames(0.25f);
            GameObject passenger = level.Drop.transform.GetChild(0).gameObject;
            Assert.Equal("Move_Walk225", passenger.GetComponent<Animation>().playing);
            // Levels 4 and 10 show nexttarget entries 0 and 6.
            Assert.True(level.Drop.nexttarget[number - 4].activeSelf);
            Assert.False(level.Controller.MainCanves.activeSelf);
            // The passenger is still visible at 4.75 s and hidden at 5 s.
            Frames(4.75f);
            Assert.True(passenger.activeSelf);
            Frames(0.25f);
            Assert.False(passenger.activeSelf);
        }
    }

    [Fact]
    public void A_drop_at_level_2_or_3_completes_the_mission()
    {
        foreach (int number in new[] { 2, 3 })
        {
            LevelScreen level = Level(number);
            Text label = ObjectiveStrip();
            level.Drop.gameObject.SetActive(true);
            Frames(4.25f);
            // The label text is trimmed because only the words are checked.
            Assert.Equal("Mission Completed", label.text.Trim());
            Assert.Equal("default", label.transform.parent.GetComponent<Animation>().playing);
            // Ten seconds after the stop is switched on nothing is asked yet. The next frame asks
            // for LevelEnd.
            Frames(5.75f);
            Assert.Null(SceneManager.lastAsked);
            Frames(0.25f);
            Assert.Equal("LevelEnd", SceneManager.lastAsked);
        }
    }

    [Fact]
    public void The_last_drop_completes_the_mission_whatever_the_level()
    {
        // Level 7 is outside the ranges the other drop tests use, yet the last drop still
        // completes the mission.
        PlayerPrefs.SetInt("Level", 7);
        GameObject canvas = SceneBuilder.Obj("MainCanvas");
        Text label = ObjectiveStrip();
        IsLastDrop drop = SceneBuilder.Add<IsLastDrop>("Drop");
        drop.MainCanvas = canvas;
        Animation passenger = SceneBuilder.Obj("Passenger", drop.gameObject).AddComponent<Animation>();
        Frames(0.25f);
        Assert.Equal("Move_Walk225", passenger.playing);
        Assert.False(canvas.activeSelf);
        Frames(4);
        Assert.Equal("Mission Completed", label.text.Trim());
        Frames(1);
        Assert.False(passenger.gameObject.activeSelf);
        Frames(5);
        Assert.Equal("LevelEnd", SceneManager.lastAsked);
    }
}
