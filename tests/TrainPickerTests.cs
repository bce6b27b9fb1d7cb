/*
 * Tests the train picker screen against a saved progress value. The Picker helper stores that
 * value under "unlocking_no_pref", builds the screen and runs a quarter second of frames, and the
 * tests then drive the picker's buttons. They check which camera and lock dialog are shown, which
 * scene name is requested, and what unlock and selection prefs are written.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TrainPickerTests : EngineTest
{
    static CarSelectionScript1 Picker(int progress)
    {
        PlayerPrefs.SetInt("unlocking_no_pref", progress);
        CarSelectionScript1 picker = new TrainPickerScreen().Picker;
        // The frames run before any assertion reads the picker or the prefs it writes.
        Frames(0.25f);
        return picker;
    }

    [Fact]
    public void Locked_trains_show_their_lock_and_the_first_train_plays()
    {
        CarSelectionScript1 picker = Picker(0);
        // At progress 0, pressing Previous on the first train still leaves camera 0 active.
        picker.Previous_SwitchCar();
        Assert.True(picker.CarSelectionCamra[0].activeSelf);

        picker.Next_SwitchCar();
        Assert.True(picker.CarSelectionCamra[1].activeSelf);
        Assert.False(picker.CarSelectionCamra[0].activeSelf);
        Assert.True(picker.LockDialogues_Btn.activeSelf);
        // Playing a locked train opens Dailouge and requests no scene.
        picker.Play_Btn_Selection();
        Assert.True(picker.Dailouge.activeSelf);
        Assert.Null(SceneManager.lastAsked);
        picker.Cancel_Btn();
        Assert.False(picker.Dailouge.activeSelf);
        picker.LockDialogue_Btn();
        Assert.True(picker.Dailouge.activeSelf);

        picker.Next_SwitchCar();
        Assert.False(picker.Dailouge.activeSelf);
        // The lock button on the third train opens Dialouge2, not Dailouge.
        picker.LockDialogue_Btn();
        Assert.True(picker.Dialouge2.activeSelf);
        // Next from the third camera, index 2, returns to index 0.
        picker.Next_SwitchCar();
        Assert.True(picker.CarSelectionCamra[0].activeSelf);
        Assert.False(picker.CarSelectionCamra[2].activeSelf);
        Assert.False(picker.LockDialogues_Btn.activeSelf);
        picker.Play_Btn_Selection();
        Assert.Equal("LevelSelection", SceneManager.lastAsked);
        Assert.True(picker.Loading_image.activeSelf);
        Assert.False(picker.MainCanves.activeSelf);

        picker.Goes_Free_Mode();
        Assert.Equal("FreeMode", SceneManager.lastAsked);
        picker.Goes_Career_Mode();
        Assert.Equal("SceneChooseScreen", SceneManager.lastAsked);
    }

    [Fact]
    public void Progress_unlocks_red_at_3_and_yellow_at_6()
    {
        Picker(2);
        // At progress 2 RedTrain_Lock is still unset, so it reads as the empty string; progress 3
        // is the first value that unlocks it.
        Assert.Equal("", PlayerPrefs.GetString("RedTrain_Lock"));
        Picker(3);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("RedTrain_Lock"));
        Assert.Equal("", PlayerPrefs.GetString("YellowTrain_Lock"));

        CarSelectionScript1 picker = Picker(6);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("YellowTrain_Lock"));
        picker.Next_SwitchCar();
        picker.Next_SwitchCar();
        Assert.False(picker.LockDialogues_Btn.activeSelf);
        picker.LockDialogue_Btn();
        Assert.False(picker.Dialouge2.activeSelf);
        picker.Play_Btn_Selection();
        Assert.Equal("LevelSelection", SceneManager.lastAsked);
        // Two Next presses from index 0 select index 2, which Play stores under "SelectedCArs".
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCArs"));
    }
}
