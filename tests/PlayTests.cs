/*
 * Checks the level play scene. Start sets the level and the ball's start size, loads the scene and
 * steps one frame. Tests then push the GamePlayManager through events, buff calls, named clicks
 * and frame steps, and read its labels, fields and the ball. Raise sends the shared player status
 * event that changes lives and score. Several tests step fixed frame counts on both sides of a
 * delay, so those counts bound the manager's timing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayTests : EngineTest
{
    GamePlayManager play;
    MainCharacterController ball;

    /// <summary>
    /// The level is set before the scene loads, and the size on the loaded manager before the first
    /// frame runs.
    /// </summary>
    void Start(int level = 2, PlayerSize size = PlayerSize.SMALL)
    {
        GameData.Instance.currentLevel = level;
        Scenes.Play();
        play = GamePlayManager.Instance;
        play.playerStartSize = size;
        ball = play.mainChar;
        Engine.Frame();
    }

    static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    /// <summary>
    /// The event is one shared instance, so both fields are set on every call rather than keeping
    /// values from an earlier raise.
    /// </summary>
    static void Raise(int lifeAdd, int scoreAdd)
    {
        GameEvent.OnPlayerStatusChange.Instance.LifeAdd = lifeAdd;
        GameEvent.OnPlayerStatusChange.Instance.ScoreAdd = scoreAdd;
        GameUtils.RaiseMessage(GameEvent.OnPlayerStatusChange.Instance);
    }

    [Fact]
    public void StartingALevelShowsItAndTakesTheCheckpoint()
    {
        Start(2, PlayerSize.BIG);
        Assert.NotNull(GameObject.Find("Level2"));
        Assert.Null(GameObject.Find("Level1"));
        Assert.Equal("3", Text("Rings"));
        Assert.Equal("X3", Text("Life"));
        Assert.Equal("0000000", Text("Score"));
        Assert.All(play.Text_LevelNames, t => Assert.Equal("Level 2", t.text));
        Assert.False(play.Image_LoadingScene.raycastTarget);
        Engine.Frames(30);
        // The loading image fades: about half after 30 frames and gone after 61. The BIG ball then
        // has scale 2, and its position and size are the checkpoint.
        Assert.InRange(play.Image_LoadingScene.color.a, 0.4f, 0.6f);
        Engine.Frames(31);
        Assert.Equal(0f, play.Image_LoadingScene.color.a);
        Assert.Equal(new Vector3(2, 2, 1), ball.transform.localScale);
        Assert.Equal(ball.transform.position, play.currentCheckPoint);
        Assert.Equal(PlayerSize.BIG, play.curentCheckPointSize);
    }

    [Fact]
    public void EachRingCountsDownAndTheLastRaisesAllRings()
    {
        Start();
        int allRings = 0;
        GameUtils.AddHandler<GameEvent.OnPlayerPassAllRingEvent>(e => allRings++);
        GameUtils.RaiseMessage(GameEvent.OnPlayerPassRingEvent.Instance);
        GameUtils.RaiseMessage(GameEvent.OnPlayerPassRingEvent.Instance);
        // Level 2 starts with 3 rings: two passes leave 1, and the third raises the all-rings
        // event once.
        Assert.Equal("1", Text("Rings"));
        Assert.Equal(0, allRings);
        GameUtils.RaiseMessage(GameEvent.OnPlayerPassRingEvent.Instance);
        Assert.Equal("0", Text("Rings"));
        Assert.Equal(1, allRings);
    }

    [Fact]
    public void LivesAndScoreFollowAndALostLifeCostsAStarDownToOne()
    {
        Start();
        Raise(-1, 42);
        Assert.Equal("X2", Text("Life"));
        Assert.Equal("0000042", Text("Score"));
        // Lives go 3, 2, 3, 2, 1. Stars drop with each lost life, stay put on a gained one and
        // stop at 1.
        Assert.Equal(2, play.StarNum);
        Raise(1, 0);
        Assert.Equal(2, play.StarNum);
        Raise(-1, 0);
        Raise(-1, 0);
        Assert.Equal(1, play.StarNum);
        Assert.Equal("X1", Text("Life"));
    }

    [Fact]
    public void BuffsTakeEffectRunDownAndEnd()
    {
        Start();
        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.SpeedUp, 1f, new Color(1, 0, 0));
        // A one-second SpeedUp multiplies the base forces 3 and 5 by 1.5, giving 4.5 and 7.5. Red
        // shows as a bar with green 0 whose fill runs down; after 70 frames the forces and the bar
        // are back.
        Assert.Equal(4.5f, ball.MoveRightForce);
        Assert.Equal(7.5f, ball.MoveRightForceAdd);
        Assert.True(play.SpeedProcessBar.gameObject.activeSelf);
        Assert.Equal(0f, play.SpeedProcessBar.color.g);
        Engine.Frames(30);
        Assert.InRange(play.SpeedProcessBar.fillAmount, 0.3f, 0.6f);
        Engine.Frames(40);
        Assert.Equal(3f, ball.MoveRightForce);
        Assert.Equal(5f, ball.MoveRightForceAdd);
        Assert.False(play.SpeedProcessBar.gameObject.activeSelf);

        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.JumpPower, 1f, Color.white);
        Assert.True(play.onJumpPower);
        Engine.Frames(70);
        Assert.False(play.onJumpPower);

        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.GravityPower, 1f, Color.white);
        Assert.Equal(-1f, ball.myBody.gravityScale);
        Engine.Frames(70);
        Assert.Equal(1f, ball.myBody.gravityScale);
    }

    [Fact]
    public void SpeedUpLastsAboutFiveSecondsAndStopUndoesEveryBuff()
    {
        Start();
        play.SpeedUpPlayer();
        // SpeedUpPlayer doubles the force from 3 to 6; it still holds after 270 frames and is back
        // after 330.
        Assert.Equal(6f, ball.MoveRightForce);
        Engine.Frames(270);
        Assert.Equal(6f, ball.MoveRightForce);
        Engine.Frames(60);
        Assert.Equal(3f, ball.MoveRightForce);

        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.JumpPower, 5f, Color.white);
        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.SpeedUp, 5f, Color.white);
        // A new buff ends the one before it. SpeedUp ends JumpPower, GravityPower ends SpeedUp,
        // and SpeedUpPlayer or SpeedUp put gravity back to 1.
        Assert.False(play.onJumpPower);
        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.GravityPower, 5f, Color.white);
        Assert.Equal(5f, ball.MoveRightForceAdd);
        play.SpeedUpPlayer();
        Assert.Equal(1f, ball.myBody.gravityScale);
        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.GravityPower, 5f, Color.white);
        play.BuffPlayer(ItemMapPlaylerBuff.BuffType.SpeedUp, 5f, Color.white);
        Assert.Equal(1f, ball.myBody.gravityScale);
        Engine.Frames(10);
        // StopBuffPlayer resets every buff at once, and 400 more frames show that no leftover
        // timer changes the speed.
        play.StopBuffPlayer();
        Assert.Equal(1f, ball.myBody.gravityScale);
        Assert.Equal(3f, ball.MoveRightForce);
        Assert.Equal(5f, ball.MoveRightForceAdd);
        Assert.False(play.SpeedProcessBar.gameObject.activeSelf);
        Engine.Frames(400);
        Assert.Equal(3f, ball.MoveRightForce);
    }

    [Fact]
    public void DeathRespawnsTheBallAtTheCheckpoint()
    {
        Start(2, PlayerSize.BIG);
        var checkpoint = ball.transform.position;
        ball.setSize(PlayerSize.SMALL);
        ball.transform.position = new Vector3(9, 4);
        ball.myBody.velocity = new Vector2(3, 1);
        Program.Run("click GamePlayManager KillPlayer");
        // Killing the player logs the break sound, hides the ball and takes a life; the ball
        // reappears between 55 and 61 frames later.
        Assert.Contains("PlayOneShot destroyBlock", output.ToString());
        Assert.Contains("Play gameOver", output.ToString());
        Assert.False(ball.gameObject.activeSelf);
        Assert.Equal("X2", Text("Life"));
        Engine.Frames(55);
        Assert.False(ball.gameObject.activeSelf);
        Engine.Frames(6);
        Assert.True(ball.gameObject.activeSelf);
        Assert.Equal(PlayerStatus.LIVE, ball.playerStatus);
        // The respawn restores the checkpoint position and BIG size and clears the velocity set
        // before death.
        Assert.Equal(checkpoint, ball.transform.position);
        Assert.Equal(Vector3.zero, (Vector3)ball.myBody.velocity);
        Assert.Equal(PlayerSize.BIG, ball.playerSize);
        Assert.Contains("Play background (loop)", output.ToString());
    }

    [Fact]
    public void TheLastLifeShowsTheFailPanelAndRebornGivesOneLife()
    {
        Start();
        play.LifeNum = 1;
        Program.Run("click GamePlayManager KillPlayer");
        // With one life left, death shows the fail panel instead of a respawn. RebornPlayer grants
        // one life and respawns after the same delay.
        Engine.Frames(61);
        Assert.True(play.uiMainGameMenu.FailPanel.activeSelf);
        Assert.False(ball.gameObject.activeSelf);
        Program.Run("click GamePlayManager RebornPlayer");
        Assert.Equal("X1", Text("Life"));
        Assert.False(play.uiMainGameMenu.FailPanel.activeSelf);
        Engine.Frames(61);
        Assert.True(ball.gameObject.activeSelf);
        Assert.Equal(play.currentCheckPoint, ball.transform.position);
    }

    [Fact]
    public void NothingPlaysWhileTheMusicIsOff()
    {
        DataManager.SetMusic(false);
        Start();
        Program.Run("click GamePlayManager KillPlayer");
        Engine.Frames(61);
        // No Play text appears at all, so neither sounds nor music were started.
        Assert.DoesNotContain("Play", output.ToString());
    }

    [Fact]
    public void WinningSavesTheLevelAndCountsTheScoreUp()
    {
        Start();
        Social.localUser.Authenticate(success => { });
        GameData.Instance.SetLevelScore(1, 100);
        // Losing one life leaves 2 stars. The leaderboard gets 600: the level 1 score of 100 plus
        // the 500 just won.
        Raise(-1, 500);
        Program.Run("click GamePlayManager WinGame");
        Assert.Equal(3, GameData.Instance.CurrentUnlockLevel);
        Assert.Equal(2, GameData.Instance.GetLevelStar(2));
        Assert.Equal(500, GameData.Instance.GetLevelScore(2));
        Assert.Equal(new long[] { 600 }, Social.scores[GPGSIds.leaderboard_high_score]);
        Assert.Equal(new[] { true, true, false }, play.UI_StarBarLevel.stars.Select(s => s.gameObject.activeSelf));
        Assert.False(play.uiMainGameMenu.WinPanel.activeSelf);
        // The win panel opens after 61 frames, and the score counts up to 500 over the next
        // frames.
        Engine.Frames(61);
        Assert.True(play.uiMainGameMenu.WinPanel.activeSelf);
        Engine.Frames(60);
        Assert.InRange(int.Parse(Text("WinScore")), 200, 300);
        Engine.Frames(70);
        Assert.Equal("0000500", Text("WinScore"));
    }

    [Fact]
    public void NextLevelLoadsPlayAndTheMenuAfterTheLast()
    {
        Start(1);
        Program.Run("click GamePlayManager PlayNextLevel");
        Assert.Equal("Play", SceneManager.loadedScene);
        Assert.Equal(2, GameData.Instance.currentLevel);
        Engine.Frame();
        Assert.Equal("3", Text("Rings"));
        GameData.Instance.currentLevel = 3;
        // Level 3 is the last, so the next level returns to the main menu.
        Program.Run("click GamePlayManager PlayNextLevel");
        Assert.Equal("Main_Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void CameraFollowsHalfAUnitAboveTheBallInsideItsBounds()
    {
        Start();
        var cam = play.cam;
        ball.transform.position = new Vector3(30, 5);
        Engine.Frame();
        Assert.InRange(cam.transform.position.x, 0.1f, 29f);
        Engine.Frames(120);
        // The camera eases toward the ball: partly there after one frame, and after 120 it rests
        // half a unit above it at z -10.
        Assert.InRange((new Vector3(30, 5.5f, -10) - cam.transform.position).magnitude, 0f, 0.001f);
        ball.transform.position = new Vector3(500, -50);
        Engine.Frames(120);
        // A far target is clamped to the level bounds, here (100, 0).
        Assert.InRange((new Vector3(100, 0, -10) - cam.transform.position).magnitude, 0f, 0.001f);

        cam.debugPrefab = new GameObject("Marker");
        cam.Ini(0, 0, 20, 10, new Vector2(5, 3));
        // Ini shrinks the rectangle by the vector on each side: min (0 + 5, 0 + 3), max (20 - 5,
        // 10 - 3). The debug markers include the outer corner (20, 10) and the inner corner (15,
        // 7).
        Assert.Equal(new[] { 5f, 3f, 15f, 7f }, new[] { cam.minX, cam.minY, cam.maxX, cam.maxY });
        var markers = Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Marker(Clone)").Select(t => t.position).ToList();
        Assert.Equal(8, markers.Count);
        Assert.Contains(new Vector3(20, 10), markers);
        Assert.Contains(new Vector3(15, 7), markers);
    }
}
