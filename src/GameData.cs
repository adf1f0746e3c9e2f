/*
 * Stores level progress in PlayerPrefs: the highest unlocked level under "Level" (default 1), and
 * per-level stars and scores under "LevelStar" or "LevelScore" followed by the level index.
 */
using UnityEngine;

public class GameData : SingletonClass<GameData> {

    private int _currentUnlockLevel;
    public int currentLevel;
    public int CurrentUnlockLevel {
        get {
            return _currentUnlockLevel;
        }

        // Every assignment is written straight to PlayerPrefs.
        set {
            _currentUnlockLevel = value;
            PlayerPrefs.SetInt("Level", value);
        }
    }

    public GameData() {
        _currentUnlockLevel = PlayerPrefs.GetInt("Level", 1);
    }

    /// <summary>
    /// Only raises the unlock level. A lower or equal index leaves it unchanged.
    /// </summary>
    public void UpdateLevelUnlock(int i) {
        if (i > _currentUnlockLevel) {
            this.CurrentUnlockLevel = i;
        }
    }

    public int GetLevelStar(int levelIndex) {
        return PlayerPrefs.GetInt("LevelStar" + levelIndex, 0);
    }

    public void SetLevelStar(int levelIndex, int star) {
        PlayerPrefs.SetInt("LevelStar" + levelIndex, star);
    }

    public int GetLevelScore(int levelIndex) {
        return PlayerPrefs.GetInt("LevelScore" + levelIndex, 0);
    }

    public void SetLevelScore(int levelIndex, int score) {
        PlayerPrefs.SetInt("LevelScore" + levelIndex, score);
    }

    public int GetTotalScore() {
        var total = 0;
        // Sums levels 1 through 20, with unsaved levels counting as 0. For example, scores of 100
        // and 50 in levels 1 and 2 give 150.
        for (int i = 1; i <= 20; i++) {
            total += GetLevelScore(i);
        }
        return total;
    }
}
