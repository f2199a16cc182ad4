/*
 * Checks the game's scripts with xUnit. Each test derives from SampleScene, whose constructor
 * builds and starts a fresh scene before the test body runs. Tests drive the scene through Frame,
 * Send or SendMessage and read Animator parameters, the agent, AudioSource, Cursor and
 * SceneManager. The static Time, Input, Cursor, Gizmos and SceneManager outlive a test, so some
 * tests set the values they rely on first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Xunit.Assert;

// One class, as the stand-in's statics are shared; each test gets a new scene.
public class GraTests : SampleScene
{
    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        var buttons = new GameObject().AddComponent<ButtonManager>();
        Equal(("Tutorial2", "SampleScene", "Menu"), (Loads(buttons.Tutorial), Loads(buttons.Restrat), Loads(buttons.Back)));
    }

    [Fact]
    public void PlayerWalksAlongItsFacingAndTurnsWithTheMouse()
    {
        Time.deltaTime = 0.1f;
        Input.axes["Horizontal"] = Input.axes["Vertical"] = 1;
        Input.axes["Mouse X"] = 90;
        // FixedUpdate is sent once more before Frame, so the position check follows two
        // FixedUpdate passes and one Update at a step of 0.1.
        Send("FixedUpdate");
        Frame();
        Input.axes.Clear();
        Equal(("(0.5, 0.0, -0.5)", CursorLockMode.Locked, true, true),
            ($"{player.transform.position}", Cursor.lockState, Told(player, "startWalking"), player.GetComponent<AudioSource>().isPlaying));
        Frame();
        False(Told(player, "startWalking"));
    }

    [Fact]
    public void PlayerDiesOnTouchingAnEnemyAndGameOverLoadsTwoSecondsLater()
    {
        // Clock, step and scene name are reset because they are shared. From time 0 at steps of
        // 0.5, the enemy touch comes in the second Frame at time 0.5. No scene is expected at 2.0,
        // after the fourth Frame, and gameOver is expected at 2.5, after the fifth.
        SceneManager.loadedScene = null;
        Time.deltaTime = 0.5f;
        Time.time = 0;
        player.transform.position = sign.transform.position;
        Frame();
        False(Told(player, "Dead"));
        player.transform.position = enemy.transform.position;
        Frame();
        Frame();
        Frame();
        Equal((true, null), (Told(player, "Dead"), SceneManager.loadedScene));
        Frame();
        Equal("gameOver", SceneManager.loadedScene);
    }

    [Fact]
    public void EnemyPatrolsInTurnThenChasesThePlayerUntilItTouchesIt()
    {
        var sound = enemy.GetComponent<AudioSource>();
        // Starting at x 0, the enemy is expected to head for x 3. Then, 0.4 short of each point,
        // it should head for the other one, at speed 1 and with no attack.
        foreach (var (x, next) in new[] { (0f, 3f), (2.6f, -3f), (-2.6f, 3f) })
        {
            enemy.transform.position = new Vector3(x, 0, 30);
            Frame();
            Equal((new Vector3(next, 0, 30), 1f, false), (agent.destination, agent.speed, Told(enemy, "attack")));
        }
        // The player at z 15 and at z 16 is 15 and 14 from the enemy, inside the radius 20 the
        // enemy draws. The sound is reset before each frame and is expected to play on the first
        // chase frame only.
        foreach (var (z, played) in new[] { (15f, true), (16f, false) })
        {
            sound.isPlaying = false;
            player.transform.position = new Vector3(0, 0, z);
            Frame();
            Equal((player.transform.position, 3f, true, played), (agent.destination, agent.speed, Told(enemy, "attack"), sound.isPlaying));
        }
        // After the enemy touches the player, the destination is expected to stay at the last
        // chase target, z 16, even though the player has moved to 17.
        enemy.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
        player.transform.position = new Vector3(0, 0, 17);
        Frame();
        Equal((new Vector3(0, 0, 16), true), (agent.destination, Told(enemy, "done")));
    }

    [Fact]
    public void EnemyWithNoPointsStandsWhereItIsWhileThePlayerIsFar()
    {
        enemy.GetComponent<EnemyController>().patrolPoints = new Transform[0];
        Frame();
        Equal(enemy.transform.position, agent.destination);
    }

    [Fact]
    public void CameraStartsOnFollowAndCSwapsIt()
    {
        Equal((true, false), (cameras.follow.enabled, cameras.eyes.enabled));
        Input.keysDown.Add(KeyCode.C);
        Frame();
        Equal((false, true), (cameras.follow.enabled, cameras.eyes.enabled));
    }

    [Fact]
    public void FootstepsPlayAtARandomVolumeAndPitchOnlyWhenFasterThanTwoOnTheGround()
    {
        // A separate object outside the scene, so Frame does not reach it. Speed 2 on the ground
        // and speed 3 in the air are both expected to stay silent.
        var feet = new GameObject();
        var controller = feet.AddComponent<CharacterController>();
        var sound = feet.AddComponent<AudioSource>();
        feet.AddComponent<FootSteps>();
        feet.SendMessage("Start");
        controller.isGrounded = true;
        controller.velocity = new Vector3(0, 0, 2);
        feet.SendMessage("Update");
        controller.velocity = new Vector3(0, 0, 3);
        controller.isGrounded = false;
        feet.SendMessage("Update");
        False(sound.isPlaying);
        controller.isGrounded = true;
        feet.SendMessage("Update");
        True(sound.isPlaying);
        InRange(sound.volume, 0.8f, 1);
        InRange(sound.pitch, 0.8f, 1.1f);
    }

    [Fact]
    public void MouseCursorIsConfinedAtTheStart()
    {
        new GameObject().AddComponent<MouseCursor>().gameObject.SendMessage("Start");
        Equal(CursorLockMode.Confined, Cursor.lockState);
    }

    [Fact]
    public void PortalsLoadTheirScenes()
    {
        Equal(("Tutorial", "SampleScene"), (Enter<PortalToTutorial>(), Enter<PortalToGameScene>()));
    }

    [Fact]
    public void PrisonerGetsUpWhileThePlayerIsInRange()
    {
        // The prisoner is at (1.5, 0, 12). The player 1.5 away is expected to raise GetUp, and the
        // player exactly 2 away, the drawn radius, to clear it.
        player.transform.position = new Vector3(0, 0, 12);
        Frame();
        True(Told(prisoner, "GetUp"));
        player.transform.position = new Vector3(1.5f, 0, 10);
        Frame();
        False(Told(prisoner, "GetUp"));
    }

    [Fact]
    public void TutorialSignIsVisitedOnlyWhenThePlayerTouchesIt()
    {
        sign.SendMessage("OnCollisionEnter", new Collision { gameObject = enemy });
        False(Told(sign, "Visited"));
        player.transform.position = new Vector3(0, 0, 7.5f);
        Frame();
        True(Told(sign, "Visited"));
    }

    [Fact]
    public void EnemyAndPrisonerDrawTheirRangeInRedInTheEditor()
    {
        enemy.SendMessage("OnDrawGizmosSelected");
        Gizmos.color = default;
        prisoner.SendMessage("OnDrawGizmosSelected");
        Equal(new[] { (Color.red, new Vector3(0, 0, 30), 20f), (Color.red, new Vector3(1.5f, 0, 12), 2f) }, Gizmos.wireSpheres);
    }
}
