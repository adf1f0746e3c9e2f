/*
 * Checks the endless mode scene. Each test loads the scene with Start, may begin a run with Roll,
 * then drives the GameController through named clicks, taps and frame steps. It then reads the
 * controller's labels and flags and the shared Block map. Painted lists what the level container
 * shows, so map contents can be compared with drawn cells. Start must run first, because it fills
 * controller, which the other helpers and assertions read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : EngineTest
{
    GameController controller;

    /// <summary>
    /// Sets the HoldJump key before the scene loads, then steps one frame before
    /// GameController.Instance is stored.
    /// </summary>
    void Start(bool holdJumpSeen = true)
    {
        DataManager.setKey("HoldJump", holdJumpSeen);
        Scenes.Endless();
        Engine.Frame();
        controller = GameController.Instance;
    }

    /// <summary>
    /// Starts a run as a player would: a reset without the tutorial panel, quitting the tutorial to
    /// give control, a tap, then the given number of frames.
    /// </summary>
    void Roll(int frames)
    {
        Program.Run("click GameController Reset false");
        Program.Run("click GameController OnQuitTut");
        Input.Tap();
        Engine.Frames(frames);
    }

    /// <summary>
    /// Only active children count, so hidden pooled cells are left out.
    /// </summary>
    List<Transform> Painted()
    {
        var container = controller._levelContainer;
        return Enumerable.Range(0, container.childCount).Select(container.GetChild).Where(t => t.gameObject.activeSelf).ToList();
    }

    [Fact]
    public void ResetBuildsTheMapAfreshAndLocksTheControls()
    {
        Start();
        Roll(30);
        Program.Run("click GameController Reset true");
        // After a reset with the key set, the map holds 6 entries, nothing is painted and the coin
        // label shows the starting 10.
        Assert.Equal(6, Block.map.Count);
        Assert.Empty(Painted());
        Assert.True(controller.UI_PanelTut.activeSelf);
        Assert.False(controller.canControl);
        Assert.False(controller.gameStarted);
        Assert.Equal("10", controller.coinLabel.text);
        Assert.Equal("0 m", controller.scoreLabel.text);
        Program.Run("click GameController Reset false");
        Assert.False(controller.UI_PanelTut.activeSelf);
    }

    [Fact]
    public void TheFirstBlockIsHoldJumpUntilItsKeyIsSet()
    {
        Start(false);
        Program.Run("click GameController Reset true");
        // Without the key the map holds 8 entries, two more than the 6 seen with the key set.
        Assert.Equal(8, Block.map.Count);
    }

    [Fact]
    public void QuittingTheTutorialLetsATapStartTheRun()
    {
        Start();
        Program.Run("click GameController Reset true");
        // A tap before the tutorial is quit must not start the run.
        Input.Tap();
        Engine.Frame();
        Assert.False(controller.gameStarted);
        Program.Run("click GameController OnQuitTut");
        Assert.False(controller.UI_PanelTut.activeSelf);
        Assert.True(controller.canControl);
        Input.Tap();
        Engine.Frame();
        Assert.True(controller.gameStarted);
    }

    [Fact]
    public void RollingPaintsTheColumnsAheadAndGrowsTheMap()
    {
        Start();
        Roll(61);
        // After 61 frames the ball is about 5 units along x, and the score label shows that
        // distance in metres.
        Assert.InRange(BaseCharacterController.Instance.transform.position.x, 5f, 5.2f);
        Assert.Equal("5 m", controller.scoreLabel.text);
        // Block 11 twice, three of tier 1 (width 5), then one of tier 2 (width 4) wrapped in transformers.
        Assert.Equal(38, Block.map.Count);
        Assert.Equal("GiantTransformer", Block.getColumn(32)[2].id);
        Assert.Equal("NormalTransformer", Block.getColumn(37)[2].id);
        // The loop rebuilds the expected cells: map column x+1 is drawn at local x, and rows start
        // at 2. Empty cells and coins are skipped, and each cell is named as its prefab clone plus
        // position.
        Assert.Equal(15, GameController.columnPainted);
        var cells = new List<string>();
        for (int x = 0; x < 15; x++)
        {
            var column = Block.getColumn(x + 1);
            for (int y = 2; y < column.Count; y++)
            {
                if (column[y].id != "" && column[y].id != "Coin")
                    cells.Add(column[y].id + "(Clone) " + new Vector3(x, y));
            }
        }
        // Both lists are sorted, so the names and positions must match but the order of children
        // need not.
        Assert.Equal(cells.OrderBy(c => c), Painted().Select(t => t.gameObject.name + " " + t.localPosition).OrderBy(c => c));
    }

    [Fact]
    public void CellsAreLeftBareWhenThePoolHasNoneFree()
    {
        Start();
        Roll(600);
        // After 600 frames exactly 30 Ground7 cells show; further cells that need one stay bare.
        Assert.Equal(30, Painted().Count(t => t.gameObject.name == "Ground7(Clone)"));
    }

    [Fact]
    public void TouchingACoinCountsItAndShowsThePickup()
    {
        Start();
        Program.Run("click GameController Reset false");
        Program.Run("touch Coin");
        Assert.Equal(11, DataManager.GetCoin());
        Assert.Equal("11", controller.coinLabel.text);
        var pickup = Assert.Single(Painted());
        Assert.Equal("CoinPickup(Clone)", pickup.gameObject.name);
        // The pickup appears at world position (5, 4), and the coin object itself is gone.
        Assert.Equal(new Vector3(5, 4), pickup.position);
        Assert.Null(GameObject.Find("Coin"));
        Assert.Contains("PlayOneShot coin", output.ToString());
    }

    [Fact]
    public void TheBallWearsTheCurrentBall()
    {
        Start();
        Assert.Equal("ball8_1", BaseCharacterController.Instance.firstRenderer.sprite.name);
        Assert.Equal("ball8_2", BaseCharacterController.Instance.secondRenderer.sprite.name);
    }

    [Fact]
    public void TutorialsShowTheirGuideAndHide()
    {
        Start();
        var panel = controller.jumpTutorial;
        Program.Run("click GameController ShowJumpTutorial Tap to jump");
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Tap to jump", panel.guideText.text);
        Program.Run("click GameController HideJumpTutorial");
        Assert.False(panel.gameObject.activeSelf);
        Program.Run("click GameController ShowHoldJumpTutorial Hold to jump higher");
        Assert.Equal("Hold to jump higher", panel.guideText.text);
        Assert.True(panel.gameObject.activeSelf);
        Program.Run("click GameController HideHoldJumpTutorial");
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheBallAndItsAspect()
    {
        Start();
        var camera = Camera.main;
        camera.GetComponent<CameraFollowing>().position = 2;
        BaseCharacterController.Instance.transform.position = new Vector3(7, 3);
        Engine.Frame();
        // With offset 2 and the ball at (7, 3), the camera sits at x = 7 + 2 = 9, y 0, z -10.
        Assert.Equal(new Vector3(9, 0, -10), camera.transform.position);
        Assert.Equal(16f / 9f, camera.aspect);
    }
}
