/*
 * Checks how traffic cars and the water react to the train, and what the forward ray sees. The
 * constructor builds a level without running a frame, so each test adds its objects first.
 * trainHit names the train's object and is delivered with SendMessage, which reaches private
 * OnCollisionEnter handlers.
 */
using UnityEngine;
using Xunit;

public class TrafficTests : EngineTest
{
    readonly LevelScreen level;
    readonly Collision trainHit;

    public TrafficTests()
    {
        level = new LevelScreen();
        trainHit = new Collision { gameObject = level.Train.gameObject };
    }

    [Fact]
    public void A_crash_fails_the_level_and_sounds_at_most_once_per_4_s()
    {
        GameObject car = SceneBuilder.Obj("TrafficCar");
        car.AddComponent<Animation>().Play("Drive");
        car.AddComponent<TrafficCollision>().crashSound = SceneBuilder.Clip("crash");
        AudioSource trainAudio = level.Train.GetComponent<AudioSource>();
        Frames(0.25f);
        // The first hit stops the car's animation, shows the fail dialogue and plays the crash
        // clip once on the train.
        car.SendMessage("OnCollisionEnter", trainHit);
        Assert.Null(car.GetComponent<Animation>().playing);
        Assert.True(level.Controller.FailDialouge.activeSelf);
        Assert.Single(trainAudio.played);

        level.Controller.FailDialouge.SetActive(false);
        // 3.75 s after the first crash, a hit still fails the level but stays silent. At 4 s the
        // sound plays again.
        Frames(3.75f);
        car.SendMessage("OnCollisionEnter", trainHit);
        Assert.True(level.Controller.FailDialouge.activeSelf);
        Assert.Single(trainAudio.played);
        Frames(0.25f);
        car.SendMessage("OnCollisionEnter", trainHit);
        Assert.Equal(2, trainAudio.played.Count);
    }

    [Fact]
    public void Falling_in_the_water_fails_the_level()
    {
        GameObject water = SceneBuilder.Obj("waterPlane");
        water.AddComponent<TrafficCollision>();
        // FailCount on the controller's object records each LevelFailed message sent to that
        // object.
        FailCount fails = level.Controller.gameObject.AddComponent<FailCount>();
        Frames(0.25f);
        water.SendMessage("OnCollisionEnter", trainHit);
        Assert.True(level.Controller.FailDialouge.activeSelf);
        Assert.Equal(1, fails.count);
        Frames(2);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
    }

    [Fact]
    public void The_ray_sees_only_the_first_collider_within_10_ahead()
    {
        Traffic_RayCast ray = SceneBuilder.Add<Traffic_RayCast>("TrafficCar");
        ray.gameObject.AddComponent<Collider>();
        ray.tag = "car";
        GameObject ahead = SceneBuilder.Obj("OtherCar");
        ahead.tag = "car";
        ahead.AddComponent<Collider>();
        ahead.transform.position = SceneBuilder.At(8);
        // The car's own collider does not count. Another car at 8 is seen, but at 11 it is out of
        // range.
        Assert.True(ray.CheckForHit());
        ahead.transform.position = SceneBuilder.At(11);
        Assert.False(ray.CheckForHit());

        ahead.transform.position = SceneBuilder.At(8);
        GameObject wall = SceneBuilder.Obj("Wall");
        wall.AddComponent<Collider>();
        wall.transform.position = SceneBuilder.At(4);
        // A nearer wall at 4 hides the car behind it.
        Assert.False(ray.CheckForHit());
    }
}

/// <summary>Counts the LevelFailed messages that reach the GameController's object.</summary>
class FailCount : MonoBehaviour
{
    public int count;
    /// <summary>
    /// SendMessage finds private methods as well, so this handler needs no public modifier.
    /// </summary>
    void LevelFailed() { count++; }
}
