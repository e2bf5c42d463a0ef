/*
 * Loads the gameplay scene and drives it with Host commands. It then checks spawning, obstacle
 * damage, repair, the shadow, the wheelie and the coin's spin on the objects themselves.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    static float Health(string name)
    {
        return Host.Find(name).GetComponent<HealthScript>().health;
    }

    [Fact]
    public void SpawnsSelectedCar()
    {
        PlayerPrefs.SetInt(Constant.SelectedCar, 2);
        Scenes.Load("Gameplay");
        GameObject car = Host.Find("Player");
        Assert.Equal("Car2(Clone)", car.name);
        // Spawn point 2 lies at x = 2 × 10.
        Assert.Equal(20f, car.transform.position.x);
        Assert.Same(car, Host.Find("RCCCamera").GetComponent<RCC_Camera>().playerCar);
        Assert.Same(car.transform.GetChild(1).gameObject, car.GetComponent<ShadowControler>().shadowPlaner);
    }

    [Fact]
    public void ObstaclesDamage()
    {
        Scenes.Load("Gameplay");
        // The first named object is the one that receives the hit: Drum receives Player, and
        // WoodBox receives Enemy. Waiting 0.1 s gives 3 frames.
        Do("hit Drum Player", "hit WoodBox Enemy", "wait 0.1");
        Assert.Equal(95f, Health("Player"));
        Assert.True(Shown("Explosion") && Shown("Box") && !Shown("Pieces"));
        Do("wait 0.2");
        Assert.Equal(95f, Health("Enemy"));
        Assert.True(!Shown("Box") && Shown("Pieces"));
        Do("wait 7");
        Assert.False(Shown("Pieces"));
    }

    [Fact]
    public void ObstacleIgnoresOtherTagsAndHitsWithinTwoSeconds()
    {
        Scenes.Load("Gameplay");
        // The Coin hit and the second Player hit 1.9 s later must not count. After 2.1 s in all, a
        // hit takes health from 95 to 90.
        Do("hit Drum Coin", "hit Drum Player", "wait 1.9", "hit Drum Player");
        Assert.Equal(95f, Health("Player"));
        Do("wait 0.2", "hit Drum Player");
        Assert.Equal(90f, Health("Player"));
    }

    [Fact]
    public void Repair()
    {
        Scenes.Load("Gameplay");
        Do("click ondownRepair");
        Assert.True(Host.Find("Player").GetComponent<RCC_CarControllerV3>().repairNow);
    }

    [Fact]
    public void ShadowFollowsFrontLeftWheelEveryFourthFrame()
    {
        Scenes.Load("Gameplay");
        Do("set FrontLeftWheel WheelCollider isGrounded false", "wait 0.07");
        // This is the load frame plus round(0.07 × 30) = 2 frames; "wait 0.03" then adds the
        // fourth frame.
        Assert.Equal(3, Time.frameCount);
        Assert.True(Shown("Shadow"));
        Do("wait 0.03");
        Assert.False(Shown("Shadow"));
        Do("set FrontLeftWheel WheelCollider isGrounded true", "wait 0.13");
        Assert.True(Shown("Shadow"));
    }

    [Fact]
    public void Wheelie()
    {
        Scenes.Load("Gameplay");
        // After 57 frames the wheelie still holds, and 6 more frames end it.
        Do("click RotateOnAxis", "wait 1.9");
        Assert.True(Host.Find("Player").GetComponent<PlayerWheelie>().rotate);
        Do("wait 0.2");
        Assert.False(Host.Find("Player").GetComponent<PlayerWheelie>().rotate);
    }

    [Fact]
    public void Spin()
    {
        Scenes.Load("Gameplay");
        float start = Host.Find("Coin").transform.rotation.eulerAngles.y;
        Do("wait 1");
        // The 30 frames in one second must add 20 degrees, checked to two decimals.
        Assert.Equal(start + 20f, Host.Find("Coin").transform.rotation.eulerAngles.y, 2);
    }
}
