/*
 * Drives the end-of-run summary screen. CustomAwake lays out the header, content panels, buttons
 * and five achievement slots from the base scale. The first CustomUpdate starts a coroutine that
 * counts the score up, reveals each statistic line with a click, then shows unlocked achievements
 * while counting the level up. EndGameText owns the text objects this class fills in. The Android
 * back and menu keys leave the screen, and destroying it tears down the action manager, game
 * context and game data.
 */
using UnityEngine;
using System.Collections;

public class EndGameGui : BaseGui {
    private const float SCORE_ANIMATION_DURATION = 0.5f;
    private const float DETAILS_DELAY = 0.3f;
    public GUIQuadObj summaryHeader2;
    public GUIQuadObj[] summaryContent;
    public GUIQuadObj summaryQuitButton;
    public GUIQuadObj summaryRetryButton;
    public GUIQuadObj[] summaryAchievements;
    public GUIQuadObj summarySimulationComplete;
    public EndGameText gameText;
    /// <summary>
    /// Static, so the clips are loaded once and kept across later loads of this screen.
    /// </summary>
    private static AudioClip counterSound;
    private static AudioClip lineSound;
    private bool didStart;
    /// <summary>
    /// Leaving the summary ends the session: all three shared objects are destroyed along with this
    /// screen.
    /// </summary>
    private void OnDestroy() {
        ActionManager.DestroyActionManager();
        GameContext.DestroyContext();
        GameData.Destroy();
    }
    protected override void CustomAwake() {
        base.CustomAwake();
        if (counterSound == null) {
            counterSound = (AudioClip)Resources.Load("ScoreCounter");
        }
        if (lineSound == null) {
            lineSound = (AudioClip)Resources.Load("ScoreClick");
        }
        Debug.Log("Creating End Game GUI");
        summarySimulationComplete.mScale = ScaleVector;
        summarySimulationComplete.mLocation = new Vector2(Screen.width * 0.5f, UpperLimit + summarySimulationComplete.mHeight * 0.5f * Scale);
        summaryHeader2.mScale = ScaleVector;
        // The header's top sits at 212 reference pixels, so its centre is 212 plus half its
        // height, all scaled: with height 100 at scale 0.5 that is (212 + 50) × 0.5 = 131.
        summaryHeader2.mLocation = new Vector2(Screen.width * 0.5f, (212f + summaryHeader2.mHeight * 0.5f) * Scale);
        summaryContent[0].mScale = ScaleVector;
        // Each panel stacks below the previous one, with centre = previous centre + half the
        // previous height + half its own height, scaled; continuing the example, a panel 200 high
        // lands at 131 + 25 + 50 = 206.
        summaryContent[0].mLocation = new Vector2(Screen.width * 0.5f, summaryHeader2.mLocation.y + summaryHeader2.mHeight * 0.5f * Scale + summaryContent[0].mHeight * 0.5f * Scale);
        for (int i = 1; i < summaryContent.Length; i++) {
            summaryContent[i].mScale = ScaleVector;
            summaryContent[i].mLocation = new Vector2(Screen.width * 0.5f, summaryContent[i - 1].mLocation.y + summaryContent[i - 1].mHeight * 0.5f * Scale + summaryContent[i].mHeight * 0.5f * Scale);
        }
        summaryQuitButton.mScale = ScaleVector;
        // The buttons sit 96 scaled pixels below the last panel's centre and 132 scaled pixels in
        // from each side.
        summaryQuitButton.mLocation = new Vector2(132f * Scale, summaryContent[summaryContent.Length - 1].mLocation.y + 96f * Scale);
        summaryRetryButton.mScale = ScaleVector;
        summaryRetryButton.mLocation = new Vector2(RightLimit - 132f * Scale, summaryQuitButton.mLocation.y);
        foreach (GUIQuadObj achievementQuad in summaryAchievements) {
            achievementQuad.mScale = ScaleVector;
            achievementQuad.mVisible = false;
        }
        // Slot 2 is centred 480 scaled pixels below the header; slots 1 and 0 step left and slots
        // 3 and 4 step right by each slot's own width, so the array needs at least five entries.
        summaryAchievements[2].mLocation = new Vector2(Screen.width * 0.5f, summaryHeader2.mLocation.y + 480f * Scale);
        summaryAchievements[1].mLocation = new Vector2(summaryAchievements[2].mLocation.x - summaryAchievements[1].mWidth * Scale, summaryAchievements[2].mLocation.y);
        summaryAchievements[0].mLocation = new Vector2(summaryAchievements[1].mLocation.x - summaryAchievements[0].mWidth * Scale, summaryAchievements[2].mLocation.y);
        summaryAchievements[3].mLocation = new Vector2(summaryAchievements[2].mLocation.x + summaryAchievements[3].mWidth * Scale, summaryAchievements[2].mLocation.y);
        summaryAchievements[4].mLocation = new Vector2(summaryAchievements[3].mLocation.x + summaryAchievements[4].mWidth * Scale, summaryAchievements[2].mLocation.y);
    }
    protected override void CustomUpdate() {
        base.CustomUpdate();
        // Started from the first update, which comes after every Start, so EndGameText has already
        // created the text objects the coroutine enables.
        if (!didStart) {
            didStart = true;
            StartCoroutine("ShowStatisticsAnimation");
        }
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu)) {
                // After a new high score, both keys lead to the high score scene and record
                // whether back (true) or menu (false) was pressed; otherwise back retries and menu
                // returns to the main menu, matching SummaryQuitButton.
                if (GameData.Current.HasJustImprovedHighScore) {
                    GameData.SummaryDidRestart = Input.GetKeyUp(KeyCode.Escape);
                    Application.LoadLevel("HighScoreScene");
                } else if (Input.GetKeyUp(KeyCode.Escape)) {
                    Application.LoadLevel("GameScene");
                } else if (Input.GetKeyUp(KeyCode.Menu)) {
                    Application.LoadLevel("MainMenuScene");
                }
            }
        }
    }
    private IEnumerator ShowStatisticsAnimation() {
        gameText.txtSummaryScore.Enabled = true;
        gameText.txtLevel.Enabled = true;
        gameText.txtSummaryLeft.Enabled = true;
        gameText.txtSummaryRight.Enabled = true;
        yield return new WaitForSeconds(DETAILS_DELAY);
        AudioManager.PlayClip(counterSound);
        float ttl = 0f;
        int score = GameContext.Current.TotalScore;
        // Counts up over half a second. The Min clamp makes the last pass show the exact score:
        // for 1200 at ttl 0.25 the text reads SCORE: 000600, and at any ttl past 0.5 it reads
        // 001200.
        while (ttl < SCORE_ANIMATION_DURATION) {
            yield return new WaitForSeconds(Time.deltaTime);
            ttl += Time.deltaTime;
            gameText.txtSummaryScore.Text = string.Format("SCORE: {0:000000}", Mathf.Min(ttl, SCORE_ANIMATION_DURATION) * score / SCORE_ANIMATION_DURATION);
        }
        yield return new WaitForSeconds(DETAILS_DELAY);
        // Each block below appends one label line and one value line and plays a click, so the two
        // columns stay paired row by row.
        int time = Mathf.RoundToInt(GameContext.Current.gameDuration);
        string labels = "simulation time:";
        string values = GameData.FormatTime(time);
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n\n{0} m covered:", Mathf.RoundToInt(GameContext.Current.Distance));
        values = values + "\n\n" + GameContext.Current.DistanceTraveledScore;
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n{0} protons collected:", GameContext.Current.ProtonsCollected);
        values = values + "\n" + GameContext.Current.GetProtonsScore();
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n{0} atoms collected:", GameContext.Current.AtomsCollected);
        values = values + "\n" + GameContext.Current.GetAtomsScore();
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n{0} power-ups collected:", GameContext.Current.PowerupsCollected);
        values = values + "\n" + GameContext.Current.GetPowerupScore();
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n{0} accelerators passed:", GameContext.Current.AcceleratorsUsed);
        values = values + "\n" + GameContext.Current.GetAcceleratorScore();
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        yield return new WaitForSeconds(DETAILS_DELAY);
        labels += string.Format("\n{0}% level multiplier:", GameData.Current.GetPlayerScoreModifierAsInt());
        values = values + "\n" + GameContext.Current.MultiplierScore;
        gameText.txtSummaryLeft.Text = labels;
        gameText.txtSummaryRight.Text = values;
        PlaySound();
        if (GameContext.Current.collectedAchievements.Count > 0) {
            yield return new WaitForSeconds(DETAILS_DELAY);
            gameText.txtSummaryAchievements.Enabled = true;
            // Starts from the level before this run's achievements and adds one per slot shown, so
            // with level 7 and two achievements the text steps 06, then 07.
            int oldLevel = GameData.Current.GetPlayerLevel() - GameContext.Current.collectedAchievements.Count;
            // Only five slots exist, so any further achievements are not shown and the level stops
            // counting at the fifth.
            int count = Mathf.Min(5, GameContext.Current.collectedAchievements.Count);
            int i = 0;
            while (i < count) {
                yield return new WaitForSeconds(DETAILS_DELAY);
                GUIQuadObj o = summaryAchievements[i];
                AchievementType t = (AchievementType)GameContext.Current.collectedAchievements[i];
                Achievement ach = AchievementManager.GetAchievement(t);
                o.Visible = true;
                o.UV = ach.IconPosition;
                oldLevel++;
                gameText.txtLevel.Text = string.Format("level: {0:00}", oldLevel);
                i++;
            }
        }
    }
    private void PlaySound() {
        AudioManager.PlayClip(lineSound);
    }
}
