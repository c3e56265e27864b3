/*
 * Runs a tap-sequence puzzle. Each tapped button is pushed and its direction is added to a short
 * history, and after every tap that history is compared with six fixed patterns of two to four
 * directions. A match lights its win entry and clears the history. A wrong four-tap sequence
 * unlights every entry and flashes the cat's eyes red. When all entries are lit, the buttons shut
 * off and the door opens, and loading the next level or reloading is guarded to run once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DraleRa {
public class LevelController58 : ILevelController {
public LevelInfoGame levelInfoGame;
public DoorController doorController;
public TouchController touchController;
public DataController dataController;
/// <summary>
/// Indices 0 to 5 are read directly by the pattern checks, so this list needs at least six entries.
/// </summary>
[SerializeField] private List<InfoWin> l_winButtons = new List<InfoWin>();
[SerializeField] private List<Collider2D> l_buttonColliders = new List<Collider2D>();
[SerializeField] private List<SpriteRenderer> l_spritesOff = new List<SpriteRenderer>();
[SerializeField] private SpriteRenderer m_leftCatEyes;
[SerializeField] private SpriteRenderer m_rightCatEyes;

/// <summary>
/// Directions tapped since the last match or mistake. It never grows past four, because a fourth
/// tap always clears it.
/// </summary>
private List<Level58ButtonInfo.Buttons> l_tapButtons = new List<Level58ButtonInfo.Buttons>();
private int winCount;
private bool b_oneTime = true;
private bool b_loadScene;
private Level58ButtonInfo m_level58ButtonInfo;
private int count;


/// <summary>
/// Shorter patterns are matched as soon as they complete. Tapping Left, Right lights entry 3 and
/// clears the history, so Left, Right, Down can only light entry 0 once entry 3 is already lit.
/// Down, Up and Down, Up, Right, Left relate to each other in the same way.
/// </summary>
public override void LevelConditionToFinish() {
if (l_tapButtons.Count == 3) {
	if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Left &&
	    l_tapButtons[1] == Level58ButtonInfo.Buttons.Right &&
	    l_tapButtons[2] == Level58ButtonInfo.Buttons.Down &&
	    l_winButtons[0].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[0].b_isActive = true;
		l_winButtons[0].m_sprActive.enabled = true;
		l_tapButtons.Clear();
	} else if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Left &&
	           l_tapButtons[1] == Level58ButtonInfo.Buttons.Up &&
	           l_tapButtons[2] == Level58ButtonInfo.Buttons.Right &&
	           l_winButtons[1].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[1].b_isActive = true;
		l_winButtons[1].m_sprActive.enabled = true;
		l_tapButtons.Clear();

	} else if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Right &&
	           l_tapButtons[1] == Level58ButtonInfo.Buttons.Down &&
	           l_tapButtons[2] == Level58ButtonInfo.Buttons.Left &&
	           l_winButtons[2].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[2].b_isActive = true;
		l_winButtons[2].m_sprActive.enabled = true;
		l_tapButtons.Clear();
	}
} else if (l_tapButtons.Count == 2) {
	if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Left &&
	    l_tapButtons[1] == Level58ButtonInfo.Buttons.Right &&
	    l_winButtons[3].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[3].b_isActive = true;
		l_winButtons[3].m_sprActive.enabled = true;
		l_tapButtons.Clear();
	} else if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Down &&
	           l_tapButtons[1] == Level58ButtonInfo.Buttons.Up &&
	           l_winButtons[4].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[4].b_isActive = true;
		l_winButtons[4].m_sprActive.enabled = true;
		l_tapButtons.Clear();

	}
} else if (l_tapButtons.Count == 4) {
	if (l_tapButtons[0] == Level58ButtonInfo.Buttons.Down &&
	    l_tapButtons[1] == Level58ButtonInfo.Buttons.Up &&
	    l_tapButtons[2] == Level58ButtonInfo.Buttons.Right &&
	    l_tapButtons[3] == Level58ButtonInfo.Buttons.Left &&
	    l_winButtons[5].b_isActive == false) {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(23);
		}
		l_winButtons[5].b_isActive = true;
		l_winButtons[5].m_sprActive.enabled = true;
		l_tapButtons.Clear();
	} else {
		if (SoundController.Instance != null) {
			SoundController.Instance.PlayMainSound(25);
		}
		l_winButtons.ForEach(p => {
			p.b_isActive = false;
			p.m_sprActive.enabled = false;
		});
		// Stopping first restarts the flash from the beginning instead of running two copies at
		// once.
		StopCoroutine("f_ShowCatRedEyes");
		StartCoroutine("f_ShowCatRedEyes");
		l_tapButtons.Clear();
	}
}
if (l_winButtons.TrueForAll(p => p.b_isActive)) {
	LevelFinish();
}

}
/// <summary>
/// Disabling the colliders stops further taps from changing the lit entries after the win.
/// </summary>
public override void LevelFinish() {
l_spritesOff.ForEach(p => p.enabled = false);
l_buttonColliders.ForEach(p => p.enabled = false);
doorController.OpenDoor();
}
public override void LevelImplementation() {}
public override void LoadNextLevel() {
// The flag makes repeated door triggers load only once, and StartLevel clears it again.
if (!b_loadScene) {
	b_loadScene = true;
	GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene,GetComponent<GameController>().m_timeOnLevel);
	doorController.doorCollider.enabled = false;
	if (FindObjectOfType<LevelManager>()) {
		FindObjectOfType<LevelManager>().CompleteLevel();
	}
	dataController.Save();
	SavePrefs.ExitTime = String.Empty;
	GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
}
}
public override void ReloadLevel() {
if (!b_loadScene) {
	b_loadScene = true;
	doorController.doorCollider.enabled = false;
	dataController.Save();
	SavePrefs.ExitTime = String.Empty;
	GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
}
}
public override void ReloadLevelIfLose() {}
/// <summary>
/// Releases only the most recently tapped button and drops the reference, so a second call does
/// nothing.
/// </summary>
public override void ResetObject(GameObject obj) {
if (m_level58ButtonInfo != null) {
	m_level58ButtonInfo.f_UnPushButton();
	m_level58ButtonInfo = null;
}
}
public override void StartLevel() {
b_loadScene = false;
}
public override void SwipeObject(GameObject obj) {}
public override void TapObject(GameObject obj) {
m_level58ButtonInfo = obj.GetComponent<Level58ButtonInfo>();
if (m_level58ButtonInfo != null) {
	m_level58ButtonInfo.f_PushButton();
	l_tapButtons.Add(m_level58ButtonInfo.m_buttonInfo);
}
// Runs even when the tapped object has no button component, in which case the history is
// unchanged.
LevelConditionToFinish();
}

/// <summary>
/// Tweens both eyes to red over 0.5 s, waits until 1.1 s after the start, then fades them back to
/// white over 0.25 s.
/// </summary>
private IEnumerator f_ShowCatRedEyes() {
m_leftCatEyes.DOColor(Color.red, 0.5f);
m_rightCatEyes.DOColor(Color.red, 0.5f);
yield return new WaitForSeconds(1.1f);
m_leftCatEyes.DOColor(Color.white, 0.25f);
m_rightCatEyes.DOColor(Color.white, 0.25f);
}
}

/// <summary>
/// One lit slot of the puzzle. The controller sets b_isActive and enables m_sprActive together on a
/// match, and clears both on a mistake.
/// </summary>
[Serializable]
public class InfoWin {
public List<Level58ButtonInfo.Buttons> l_buttons;
public bool b_isActive;

public SpriteRenderer m_sprActive;

public void f_SetActive() {
b_isActive = true;
}
}
}
