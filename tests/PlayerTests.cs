/*
 * Checks Steve's keyboard and touch movement, his footstep sounds, and how his healing shows in
 * the hearts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    static Player_Steve Steve { get { return Player_Steve.Instance; } }

    /// <summary>
    /// One second of W moves Steve toward negative z, to 0.5, facing that way. S and A together
    /// cover 5.5 in a second, no more than one key, and later steps play grass.
    /// </summary>
    [Fact]
    public void KeysMoveThePlayerNoFasterDiagonallyWithFootsteps()
    {
        Play(1);
        Run("key W down", "wait 1", "key W up", "wait 0.1");
        Assert.Equal(0.5f, Steve.transform.position.z, 0.05f);
        Assert.True(Steve.transform.forward.z < -0.9f);
        var shown = Run("show");
        Assert.Contains("stone", shown);
        var start = Steve.transform.position;
        Run("key S down", "key A down", "wait 1");
        Assert.Equal(5.5f, (Steve.transform.position - start).magnitude, 0.2f);
        Run("key A up", "wait 0.5", "show");
        Assert.Contains("grass", Run("wait 0.5", "show"));
    }

    /// <summary>
    /// Dragging the joystick 40 right for 1 s takes Steve to x 17.25, and he stops there on
    /// release. MouseR is held only while the attack button is down.
    /// </summary>
    [Fact]
    public void PhoneJoystickAndAttackButton()
    {
        Game.Phone = true;
        Play(1);
        Assert.NotNull(GameObject.Find("TouchUI"));
        Run("mouse 0 0", "pointer down Joystick", "mouse 40 0", "pointer drag Joystick", "wait 1");
        Assert.Equal(17.25f, Steve.transform.position.x, 0.05f);
        Run("pointer up Joystick", "wait 0.5");
        Assert.Equal(17.25f, Steve.transform.position.x, 0.05f);
        Run("pointer down AttackButton", "wait 0.1");
        Assert.True(InputCenter.instance.MouseR);
        Run("pointer up AttackButton", "wait 0.1");
        Assert.False(InputCenter.instance.MouseR);
    }

    /// <summary>
    /// At 15, hearts H0 to H6 are full, H7 half and H8 empty, so each heart is 2 points. Healing
    /// reaches 16 within 2.6 s and stops at 20.
    /// </summary>
    [Fact]
    public void HealthHealsFlashesAndTheHeartsFollowIt()
    {
        PlayWithoutWaves(1);
        Run("wait 3.1");
        Steve.Hurt(6);
        Run("wait 0.1");
        Assert.Equal(15, Steve.Health);
        Assert.Equal(Color.red, Steve.Mat[0].material.color);
        Assert.Equal("heart_half", Get("H7", "Image", "sprite"));
        Assert.Equal("heart_full", Get("H6", "Image", "sprite"));
        Assert.Equal("heart_empty", Get("H8", "Image", "sprite"));
        Assert.Equal("heart_hit", Get("Heart0", "Image", "sprite"));
        Assert.Equal(1, One<Heart>().GetComponent<Animator>().GetInteger("IsShake"));
        Run("wait 0.6");
        Assert.Equal(Color.white, Steve.Mat[0].material.color);
        Assert.Equal(2, One<Heart>().GetComponent<Animator>().GetInteger("IsShake"));
        Run("wait 2.5");
        Assert.Equal(16, Steve.Health);
        Run("wait 12.1");
        Assert.Equal(20, Steve.Health);
        Run("wait 3.1");
        Assert.Equal(20, Steve.Health);
    }
}
