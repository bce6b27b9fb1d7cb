/*
 * Checks the train level that LevelScreen builds, starting from a saved level number of 4. It
 * covers the first-run tutorial and the objective dialogue, pause and help, the timing of the
 * level's end, the horn and other buttons, the countdown, the throttle and the distance readouts,
 * and the passengers' walking and poses. "Level" is saved before the screen is built so that the
 * scripts can read it during the one frame the constructor runs. TimerText reads the Text that the
 * Timer writes as "minutes : seconds". The results come from PlayerPrefs, SceneManager.lastAsked,
 * AdNetwork.asked and the clips that were played.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
    readonly LevelScreen level;
    readonly GameController controller;

    public LevelTests()
    {
        // The countdown test expects level 4 to start at "3 : 59".
        PlayerPrefs.SetInt("Level", 4);
        level = new LevelScreen();
        controller = level.Controller;
        Frames(0.25f);
    }

    string TimerText()
    {
        return controller.Timeee.GetComponent<Text>().text;
    }

    [Fact]
    public void The_tutorial_shows_on_the_first_run_only()
    {
        Assert.True(controller.Toturial.activeSelf);
        Assert.False(controller.ObjectiveDialouge.activeSelf);
        controller.TutorialCancel_Button_Click();
        Assert.True(controller.ObjectiveDialouge.activeSelf);
        controller.ObjectiveDialogueOk_Button_Click();
        Assert.False(controller.ObjectiveDialouge.activeSelf);
        Assert.True(controller.Ui_canvas.activeSelf);

        // Only PlayerPrefs survive the clear. Whatever makes the second run skip the tutorial must
        // therefore come from what the first run saved.
        FrameLoop.Clear();
        GameController later = new LevelScreen().Controller;
        Frames(0.25f);
        Assert.False(later.Toturial.activeSelf);
        Assert.True(later.ObjectiveDialouge.activeSelf);
        Assert.False(later.MainCanves.activeSelf);
    }

    [Fact]
    public void Pause_freezes_the_timer_and_a_help_dialogue_stalls_waiting_messages()
    {
        // Pausing disables the Timer component and asks for a pause interstitial.
        controller.PauseBtn();
        Assert.True(controller.PauseDialogue.activeSelf);
        Assert.False(controller.Timeee.GetComponent<Timer>().enabled);
        Assert.Equal(new[] { "pause interstitial" }, AdNetwork.asked);
        string frozen = TimerText();
        // Two seconds is eight frames. The text does not change while the Timer is disabled.
        Frames(2);
        Assert.Equal(frozen, TimerText());
        controller.ResumeBtn();
        Assert.True(controller.Timeee.GetComponent<Timer>().enabled);
        Frames(2);
        Assert.NotEqual(frozen, TimerText());

        controller.NextObjective_Message_Display();
        Assert.Equal("    -> Drive Train To Next Station!!!", controller.ObjectiveDialouge.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);
        // While the help dialogue is open, the objective dialogue stays up through five seconds of
        // frames. Once help is dismissed, it closes within three seconds.
        controller.Help_Dialogue();
        Frames(5);
        Assert.True(controller.ObjectiveDialouge.activeSelf);
        controller.Help_Ok_Button_Click();
        Frames(3);
        Assert.False(controller.ObjectiveDialouge.activeSelf);
    }

    [Fact]
    public void A_completed_level_ends_after_4_s_and_a_failed_one_after_2_s()
    {
        controller.LevelCompleted();
        Assert.False(controller.MainCanves.activeSelf);
        // 3.75 s is fifteen frames with nothing asked. The sixteenth frame asks for LevelEnd, so
        // the completed path takes 4 s.
        Frames(3.75f);
        Assert.Null(SceneManager.lastAsked);
        Frames(0.25f);
        Assert.Equal("LevelEnd", SceneManager.lastAsked);
        Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));

        // lastAsked already holds LevelEnd here, so the failed path is checked through the
        // "LevelEnd" pref. Two seconds later it reads "GameOver".
        controller.LevelFailed();
        Assert.True(controller.FailDialouge.activeSelf);
        Frames(2);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void The_horn_is_refused_while_one_plays_and_the_other_buttons_act()
    {
        AudioSource source = controller.GetComponent<AudioSource>();
        // The horn clip is 1.5 s long. A second press at 1.25 s is refused, and a third press at
        // 1.5 s is accepted.
        AudioClip horn = SceneBuilder.Clip("horn", 1.5f);
        controller.Play_horn_sound(horn);
        Frames(1.25f);
        controller.Play_horn_sound(horn);
        Assert.Single(source.played);
        Frames(0.25f);
        controller.Play_horn_sound(horn);
        Assert.Equal(2, source.played.Count);

        controller.PlayMusic();
        Assert.Equal(new[] { controller.music }, Camera.main.GetComponent<AudioSource>().played);
        controller.Manage_Ui_Canvas_Items(false);
        Assert.False(controller.Ui_canvas_items[1].activeSelf);
        // timeScale is set to 0 first to show that HomeBtn sets it back to 1.
        Time.timeScale = 0;
        controller.HomeBtn();
        Assert.Equal("Home", SceneManager.lastAsked);
        Assert.Equal(1, Time.timeScale);
        controller.RestartBtn();
        Assert.Equal("GamePlay", SceneManager.lastAsked);
    }

    [Fact]
    public void The_countdown_runs_out_and_ends_the_level()
    {
        Assert.Equal("3 : 59", TimerText());
        while (SceneManager.lastAsked == null) Frames(0.25f);
        // The seconds are not padded, so zero shows as "0 : 0".
        Assert.Equal("0 : 0", TimerText());
        Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
        Assert.Equal("LevelEnd", SceneManager.lastAsked);
    }

    [Fact]
    public void The_countdown_takes_its_minutes_from_the_level()
    {
        foreach (int levelNumber in new[] { 1, 6, 11 })
        {
            PlayerPrefs.SetInt("Level", levelNumber);
            // Each timer gets its own Text object and reads the level number saved just before its
            // first frame.
            Timer timer = SceneBuilder.Add<Text>("Timer" + levelNumber).gameObject.AddComponent<Timer>();
            Frames(0.25f);
            Assert.Equal(levelNumber == 1 ? "2 : 59" : levelNumber == 6 ? "4 : 59" : "-1 : 59", timer.GetComponent<Text>().text);
        }
    }

    [Fact]
    public void The_throttle_drives_the_train_and_counts_the_distance()
    {
        Slider slider = level.Throttle.SliderObject;
        // A throttle of 0.5 gives a speed of 5. After one second the positioner is at 5, and the
        // second child is 12 behind it at -7.
        slider.value = 0.5f;
        Frames(1);
        Assert.Equal(5f, level.Train.transform.GetChild(1).GetComponent<WayPath>().speed);
        Assert.Equal(SceneBuilder.At(5), level.Train.positioner.position);
        Assert.Equal(SceneBuilder.At(-7), level.Train.transform.GetChild(1).position);

        // The readout stays empty through 3.5 s. It shows "1" once 3.75 s have passed since the
        // calls.
        level.Throttle.Distance_();
        level.Throttle.Distance_();
        Frames(3.5f);
        Assert.Equal("", level.Throttle.Distance_traveled_text.text);
        Frames(0.25f);
        Assert.Equal("1", level.Throttle.Distance_traveled_text.text);
        // At a throttle of 0.05, six more seconds add nothing to the readout.
        slider.value = 0.05f;
        level.Throttle.Distance_();
        Frames(6);
        Assert.Equal("1", level.Throttle.Distance_traveled_text.text);

        // With a throttle of 10 for five seconds, the positioner ends at 300.
        slider.value = 10;
        Frames(5);
        Assert.Equal(SceneBuilder.At(300), level.Train.positioner.position);
    }

    [Fact]
    public void The_distance_readout_rounds_before_scaling_by_5()
    {
        // The readout starts at 500.
        Assert.Equal("500", level.Objectives.Distance_Text.text);
        // 87.4 and 87.5 sit on either side of a rounding step. Because the value is rounded before
        // it is multiplied by 5, the readout jumps from 65 straight to 60.
        level.Train.positioner.position = SceneBuilder.At(87.4f);
        Frames(0.25f);
        Assert.Equal("65", level.Objectives.Distance_Text.text);
        level.Train.positioner.position = SceneBuilder.At(87.5f);
        Frames(0.25f);
        Assert.Equal("60", level.Objectives.Distance_Text.text);
    }

    [Fact]
    public void Passengers_walk_to_their_stop_and_hold_one_pose()
    {
        Animator animator = level.Passenger.GetComponent<Animator>();
        // From its first frame the passenger heads for a point at 100, with "Forward" at 0.5 and
        // "Walk" set.
        Assert.Equal(SceneBuilder.At(100), level.Passenger.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(0.5f, animator.GetFloat("Forward"));
        Assert.True(animator.GetBool("Walk"));
        Frames(10);
        Assert.Equal(SceneBuilder.At(100), level.Passenger.transform.position);
        level.Passenger.Idle();
        Assert.Equal(0, animator.GetFloat("Forward"));

        Anim_Handler pose = level.Passenger.GetComponent<Anim_Handler>();
        // Each pose sets exactly one of the three flags. Sit and idle also set the yaw to 127,
        // even after the yaw has been zeroed.
        pose.Handle_Anim("sit");
        Assert.Equal(new[] { false, false, true }, new[] { animator.GetBool("Idle"), animator.GetBool("Walk"), animator.GetBool("Sit") });
        Assert.Equal(127, pose.transform.localEulerAngles.y);
        pose.transform.localEulerAngles = new Vector3();
        pose.Handle_Anim("idle");
        Assert.Equal(new[] { true, false, false }, new[] { animator.GetBool("Idle"), animator.GetBool("Walk"), animator.GetBool("Sit") });
        Assert.Equal(127, pose.transform.localEulerAngles.y);
        pose.Walk_Run();
        Assert.Equal(new[] { false, true, false }, new[] { animator.GetBool("Idle"), animator.GetBool("Walk"), animator.GetBool("Sit") });

        Agentcontroller_Drop dropped = SceneBuilder.Add<Agentcontroller_Drop>("Dropped");
        dropped.gameObject.AddComponent<NavMeshAgent>();
        dropped.gameObject.AddComponent<Animator>();
        // The dropped passenger takes its destination from the Destination transform, which is at
        // 200 here, and walks at speed 0.6 after its first frame.
        dropped.Destination = level.Objectives.Destinations_Trains[1].transform;
        Frames(0.25f);
        Assert.Equal(SceneBuilder.At(200), dropped.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(0.6f, dropped.GetComponent<NavMeshAgent>().speed);
    }
}
