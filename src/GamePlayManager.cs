/*
 * Runs one level's play session: it tracks rings left, lives, score and stars from raised
 * messages, applies timed buffs to the character, handles death, respawn and failure, and saves
 * results on a win. Awake registers the message handlers and OnDestroy removes them, while Ini
 * must be called to load the level labels, the starting size and the first checkpoint. Buffs share
 * the IEEffect slot and the progress bar, so starting one first resets the character through
 * StopBuffPlayer. Death either respawns at the stored checkpoint or, with no lives left, shows the
 * fail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
	[Header ("Config")]
	public CameraFollowB cam;
	public MainCharacterController mainChar;
	public GameObject mainCharDeadEffect;
	public LayerMask ground_layers;
	public LayerMask water_layers;
	public Image SpeedProcessBar;
	public Text[] Text_LevelNames;
	public Text Text_FPS_Debug;
	public Text Text_Life;
	public Text Text_Score;
	public Text Text_Score_onWinDialog;
	public UIStarBar UI_StarBarLevel;
	public Image Image_LoadingScene;

	[Header ("Physic Config")]
	public float MoveRightForceAdd = 5f;
	public float MoveRightForce = 3f;
	public float waterForce = 15f;
	public float waterForceDown = 10f;
	/// <summary>
	/// Star rating for the level; it drops by one per life lost but never below 1, so 3 becomes 2,
	/// then 1.
	/// </summary>
	public int StarNum = 3;
	public PlayerSize playerStartSize = PlayerSize.SMALL;

	public static GamePlayManager Instance;
	[Header ("Global Value")]
	public Vector3 currentCheckPoint;
	public PlayerSize curentCheckPointSize;
	/// <summary>
	/// Rings still to pass; each pass lowers it, and reaching zero or less raises the all-rings
	/// message.
	/// </summary>
	public int RingNumber;
	public GameObject GateObject;
	public int LifeNum;
	public bool onJumpPower;
	public int Score;

	#region manager

	[Header ("Manager")]
	public UIGameHeader uiGameHeader;
	public UIMainGameMenu uiMainGameMenu;

	#endregion
	/// <summary>
	/// Only one timed effect runs at a time. Replacing it first undoes the old one through StopBuffPlayer,
	/// which resets every effect.
	/// </summary>
	IEnumerator IEEffect;
	float speedProcessValue;
	/// <summary>
	/// Displayed score that DoWinGame tweens from 0 to Score for the win dialog.
	/// </summary>
	float myScoreRun;
	public AudioClip destroyBlock;
	public AudioClip gameOverMusic;

	/// <summary>
	/// Handlers are registered here, before Ini or any ring or status message runs, so none is
	/// missed.
	/// </summary>
	void Awake ()
	{
		Instance = this;
		RingNumber = 0;
		onJumpPower = false;

		SpeedProcessBar.gameObject.SetActive (false);
		Image_LoadingScene.gameObject.SetActive (true);
		Image_LoadingScene.raycastTarget = true;
		UIHome.onLevelSelect = true;

		GameUtils.EventHandlerIni ();
		GameUtils.AddHandler<GameEvent.OnPlayerPassRingEvent> (OnPlayerPassRing);
		GameUtils.AddHandler<GameEvent.OnPlayerStatusChange> (OnPlayerStatusChangeEvent);
	}

	/// <summary>
	/// Unregistering keeps the shared handler list from calling into a destroyed manager after the
	/// scene unloads.
	/// </summary>
	void OnDestroy ()
	{
		GameUtils.RemoveHandler<GameEvent.OnPlayerPassRingEvent> (OnPlayerPassRing);
		GameUtils.RemoveHandler<GameEvent.OnPlayerStatusChange> (OnPlayerStatusChangeEvent);
	}

	void OnPlayerPassRing (GameEvent.OnPlayerPassRingEvent msg)
	{
		RingNumber--;
		uiGameHeader.ShowPanelCount (RingNumber);

		// Uses <= rather than ==, so every further pass after the count reaches zero raises the
		// all-rings message again.
		if (RingNumber <= 0) {
			GameUtils.RaiseMessage (GameEvent.OnPlayerPassAllRingEvent.Instance);
		}
	}

	void OnPlayerStatusChangeEvent (GameEvent.OnPlayerStatusChange msg)
	{
		LifeNum += msg.LifeAdd;
		Score += msg.ScoreAdd;
		// Only a life loss costs a star; a pure score change leaves StarNum alone.
		if (msg.LifeAdd < 0 && StarNum > 1) {
			StarNum--;
		}
		Text_Life.text = "X" + LifeNum.ToString ();
		// The format pads to seven digits, so 1234 shows as 0001234.
		Text_Score.text = Score.ToString ("0000000");
	}

	public void Ini ()
	{
		Debug.Log ("ini with ringnum= " + RingNumber.ToString ());

		PostLevel (GameData.Instance.currentLevel - 1);
		uiGameHeader.ShowPanelCount (RingNumber);
		Text_Life.text = "X" + LifeNum.ToString ();
		Text_Score.text = Score.ToString ("0000000");
		mainChar.MoveRightForce = MoveRightForce;
		mainChar.MoveRightForceAdd = MoveRightForceAdd;

		foreach (var LevelName in Text_LevelNames) {
			LevelName.text = "Level " + GameData.Instance.currentLevel.ToString ();
		}

		Image_LoadingScene.DOFade (0, 1f);
		Image_LoadingScene.raycastTarget = false;
		ChangePlayerSize (playerStartSize);
		mainChar.LoadSize ();
		// The checkpoint is taken after the size is applied and loaded, so the first respawn
		// restores the starting size and position.
		currentCheckPoint = mainChar.transform.position;
		curentCheckPointSize = mainChar.playerSize;
	}

	void Start ()
	{
		
	}

	private void updateFPS ()
	{
		Text_FPS_Debug.text = ((int)(1f / Time.deltaTime)).ToString ();
	}

	void Update ()
	{
		if (mainChar.playerStatus == PlayerStatus.WIN) {
			Text_Score_onWinDialog.text = myScoreRun.ToString ("0000000");
		}
	}

	public void ChangePlayerSize (PlayerSize sizeType)
	{
		mainChar.setSize (sizeType);
	}

	public void JumpPowerPlayer ()
	{

	}

	public void SpeedUpPlayer ()
	{
		// The running effect is stopped and the character reset before the new coroutine starts,
		// so two effects never stack.
		StopBuffPlayer ();
		IEEffect = DoSpeedUpPlayer ();
		StartCoroutine (IEEffect);
	}

	public void BuffPlayer (ItemMapPlaylerBuff.BuffType buffType, float buffTime, Color BarColor)
	{

		StopBuffPlayer ();
		IEEffect = DoBuffPlayer (buffType, buffTime, BarColor);
		StartCoroutine (IEEffect);
	}

	public void StopBuffPlayer ()
	{
		// Every buffed value is reset here whichever effect was running, because the effect being
		// cut off never reaches its own restore step.
		if (IEEffect != null)
			StopCoroutine (IEEffect);
		onJumpPower = false;
		mainChar.setConstanForce (Vector2.zero);
		mainChar.MoveRightForce = MoveRightForce;
		mainChar.MoveRightForceAdd = MoveRightForceAdd;
		mainChar.setGravityScale (1f);
		SpeedProcessBar.gameObject.SetActive (false);
	}

	IEnumerator DoBuffPlayer (ItemMapPlaylerBuff.BuffType buffType, float buffTime, Color BarColor)
	{
		SpeedProcessBar.color = BarColor;
		SpeedProcessBar.gameObject.SetActive (true);
		switch (buffType) {
		case ItemMapPlaylerBuff.BuffType.SpeedUp:
			mainChar.MoveRightForce = MoveRightForce * 1.5f;
			mainChar.MoveRightForceAdd = MoveRightForceAdd * 1.5f;
			break;
		case ItemMapPlaylerBuff.BuffType.JumpPower:
			onJumpPower = true;
			break;
		case ItemMapPlaylerBuff.BuffType.GravityPower:
			mainChar.setGravityScale (-1f);
			break;
		}

		speedProcessValue = 1f;
		// Ticks every 0.1 s for buffTime / 0.1 steps, draining the bar by 0.1 / buffTime each
		// time; with buffTime 3 that is 30 steps of about 0.033, emptying the bar after about 3
		// seconds.
		for (int i = 0; i < buffTime / 0.1f; i++) {
			speedProcessValue -= 0.1f / buffTime;
			SpeedProcessBar.fillAmount = speedProcessValue;
			yield return Yielders.Get (0.1f);
		}

		// Undoes only the change made for this buff type, then hides the bar.
		switch (buffType) {
		case ItemMapPlaylerBuff.BuffType.SpeedUp:
			mainChar.MoveRightForce = MoveRightForce;
			mainChar.MoveRightForceAdd = MoveRightForceAdd;
			break;
		case ItemMapPlaylerBuff.BuffType.JumpPower:
			onJumpPower = false;
			mainChar.setConstanForce (Vector2.zero);
			break;
		case ItemMapPlaylerBuff.BuffType.GravityPower:
			mainChar.setGravityScale (1f);
			break;
		}
		SpeedProcessBar.gameObject.SetActive (false);
	}

	IEnumerator DoSpeedUpPlayer ()
	{
		SpeedProcessBar.gameObject.SetActive (true);
		mainChar.MoveRightForce = MoveRightForce * 2f;
		speedProcessValue = 1f;
		// Drains 0.02 every 0.1 s, so the doubled force lasts about 50 ticks, roughly 5 seconds.
		while (speedProcessValue > 0) {
			speedProcessValue -= 0.02f;
			SpeedProcessBar.fillAmount = speedProcessValue;
			yield return Yielders.Get (0.1f);
		}
		mainChar.MoveRightForce = MoveRightForce;
		SpeedProcessBar.gameObject.SetActive (false);
	}

	IEnumerator DoJumpPowerPlayer ()
	{
		SpeedProcessBar.gameObject.SetActive (true);
		mainChar.MoveRightForce = MoveRightForce * 2f;
		speedProcessValue = 1f;
		while (speedProcessValue > 0) {
			speedProcessValue -= 0.02f;
			SpeedProcessBar.fillAmount = speedProcessValue;
			yield return Yielders.Get (0.1f);
		}
		mainChar.MoveRightForce = MoveRightForce;
		SpeedProcessBar.gameObject.SetActive (false);
	}

	public void RebornPlayer ()
	{
		// Grants exactly one life and then uses the normal respawn path, returning the character
		// to the last checkpoint.
		LifeNum = 1;
		Text_Life.text = "X" + LifeNum.ToString ();
		StopBuffPlayer ();
		StartCoroutine (DoKillPlayer ());
		// Restores normal time before the fail panel is hidden.
		Time.timeScale = 1f;
		uiMainGameMenu.HideFailPanel ();
	}

	public void KillPlayer ()
	{
		PlayGameOverSound ();
		// The shared message instance keeps its old values, so both deltas are set before every
		// raise.
		SingletonClass<GameEvent.OnPlayerStatusChange>.Instance.LifeAdd = -1;
		SingletonClass<GameEvent.OnPlayerStatusChange>.Instance.ScoreAdd = 0;
		GameUtils.RaiseMessage (SingletonClass<GameEvent.OnPlayerStatusChange>.Instance);
		StopBuffPlayer ();

		// LifeNum is read after the message is raised, so this branch sees whatever the handler
		// has applied by then.
		if (LifeNum > 0) {
			StartCoroutine (DoKillPlayer ());
		} else {
			mainChar.setV (Vector2.zero);
			mainChar.setAV (0);
			StartCoroutine (DoFailGame ());
		}
	}

	public void PlayGameOverSound ()
	{
		// Turning looping off lets the game-over track play once instead of repeating.
		MusicManager.Instance.musicSource.loop = false;
		if (destroyBlock != null) {
			MusicManager.Instance.PlayOneShot (destroyBlock);
		}

		if (gameOverMusic) {
			MusicManager.Instance.PlayMusic (gameOverMusic);
		}
	}

	IEnumerator DoFailGame ()
	{
		mainChar.setStatus (PlayerStatus.DEAD);
		mainChar.Kill ();
		mainChar.gameObject.SetActive (false);
		var deadEffect = Instantiate (mainCharDeadEffect, mainChar.transform.position, Quaternion.identity);
		yield return Yielders.Get (1f);
		Destroy (deadEffect);
		// Setting WIN here makes Update copy myScoreRun into the win-dialog text while the fail
		// panel shows.
		mainChar.playerStatus = PlayerStatus.WIN;
		uiMainGameMenu.ShowFailPanel ();
	}

	IEnumerator DoKillPlayer ()
	{
		mainChar.setStatus (PlayerStatus.DEAD);
		mainChar.Kill ();
		mainChar.gameObject.SetActive (false);
		var deadEffect = Instantiate (mainCharDeadEffect, mainChar.transform.position, Quaternion.identity);
		// After a one-second pause for the death effect, the body's motion and forces are cleared
		// before it is shown again at the checkpoint.
		yield return Yielders.Get (1f);
		mainChar.setStatus (PlayerStatus.LIVE);
		Destroy (deadEffect);
		mainChar.myBody.velocity = Vector2.zero;
		mainChar.setAV (0);
		mainChar.setConstanForce (Vector2.zero);
		mainChar.gameObject.SetActive (true);
		mainChar.transform.position = currentCheckPoint;
		mainChar.setSize (curentCheckPointSize);
		MusicManager.Instance.playMusic ();
	}

	public void WinGame ()
	{
		// Results are saved before the character is stopped: the next level is unlocked, and stars
		// and score are stored for this level.
		PostLevel (GameData.Instance.currentLevel);
		GameData.Instance.UpdateLevelUnlock (GameData.Instance.currentLevel + 1);
		UI_StarBarLevel.ShowStar (StarNum);
		GameData.Instance.SetLevelStar (GameData.Instance.currentLevel, StarNum);
		GameData.Instance.SetLevelScore (GameData.Instance.currentLevel, Score);
		// Posts the total over all levels, not just this level's score, to the leaderboard.
		PostScore (GameData.Instance.GetTotalScore ());

		mainChar.playerStatus = PlayerStatus.WIN;
		mainChar.setV (Vector2.zero);
		mainChar.setAV (0);
		StartCoroutine (DoWinGame ());
	}

	public void PlayNextLevel ()
	{
		// Past the last level it goes back to the menu; with 20 levels, finishing level 20 loads
		// Main_Menu instead of level 21.
		if (GameData.Instance.currentLevel >= LevelDataAssetManager.Instance.numLevel ()) {
			Context.LoadLevelAsyn ("Main_Menu", true);
			return;
		}
		GameData.Instance.currentLevel += 1;
		Context.LoadLevelAsyn ("Play", true);
	}

	IEnumerator DoWinGame ()
	{
		yield return Yielders.Get (1f);
		uiMainGameMenu.ShowWinPanel ();
		myScoreRun = 0;
		Debug.Log ("Run Score");
		// Tweens myScoreRun to Score over 2 s; Update shows it each frame because the status is
		// WIN.
		DOTween.To (() => myScoreRun, x => myScoreRun = x, Score, 2f);

		yield return Yielders.Get (2f);
		Debug.Log ("Run Score done " + myScoreRun.ToString ());
	}

	public void PostLevel (int level)
	{
		Debug.Log ("Post Level=" + level.ToString ());
	}

	public void PostScore (int value)
	{
		Context.PostHighScore (value, GPGSIds.leaderboard_high_score);
	}
}
