/*
 * Builds and drives the in-game HUD from quads assigned in the scene. These are a speed gauge of
 * tinted cells arranged on an arc, ammo cells, pooled floating score pop-ups, timed banner
 * messages, a sliding achievement notice and a pause menu that lists missions. CustomAwake
 * registers the instance in GameContext, then lays everything out through ConfigGui, which also
 * lays out the menu and the achievement notice. CustomUpdate refreshes the gauge each frame. The
 * animations are coroutines started by name, and currentMessage lets only one banner message play
 * at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameGui : BaseGui
{
    #region Private Static Constants
    /// <summary>
    /// Radius in unscaled units from the gauge center to every engine cell. ConfigGui uses it as
    /// the local offset of the helper satellite.
    /// </summary>
    private const float ENGINE_CELL_OFFSET = 48.0f;
    /// <summary>
    /// Zero here, so centerLocation is exactly the clock's location.
    /// </summary>
    private const float ENGINE_CENTER_OFFSET = 0.0f;
    private const float NUMBER_WIDTH = 12.0f;
    /// <summary>
    /// A banner message stays fully opaque for MESSAGE_DURATION seconds, then fades to transparent
    /// over MESSAGE_FADE_DURATION seconds.
    /// </summary>
    private const float MESSAGE_DURATION = 3.0f;
    private const float MESSAGE_FADE_DURATION = 1.0f;
    /// <summary>
    /// Seconds the achievement notice rests at its on-screen position between sliding in and
    /// sliding out.
    /// </summary>
    private const float ACH_SHOW = 1.5F;

    /// <summary>
    /// These statics get their values from screen size and Scale in AwakeAchievements, so they hold
    /// real positions only after that runs. ACH_SLIDE_DURATION's initializer runs once per type, so
    /// once it is set to 0.25 it stays that way.
    /// </summary>
    private static Vector2 ACH_OFF_POSITION;
    private static Vector2 ACH_ON_POSITION;
	private static Vector2 ACH_ICON_OFFSET;
	private static Vector2 ACH_TEXT_OFFSET;
    private static float ACH_SLIDE_DURATION = 0.5F;

	/// <summary>
	/// The star sits 32 units up and left of its mission icon, times Scale.
	/// </summary>
	private static Vector2 STAR_OFFSET = new Vector2(-32, -32);
    #endregion

    #region UI Components
    public GUIQuadObj clock;
    public GUIQuadObj pause;
    public GUIQuadObj bonusLarge;
    public GUIQuadObj steer;
    public GUIQuadObj banner;
    public GameText gameText;
	public GUIQuadObj[] engineCells;
	public Transform quadManager1;
	
	public GUIQuadObj[] ammoCells;
	
	public GUIQuadObj messageStartGame;
	public GUIQuadObj messageJet;
	public GUIQuadObj messageCannon;
	public GUIQuadObj messageMagnet;
	
	public GUIQuadObj achievementIcon;
	public GUIQuadObj achievementTextBackground;
	private Vector2 achievementIconPosition;
	private Vector2 achievementTextBackgroundPosition;
	private Vector2 txtAchievementPosition;
	
	public GUIQuadObj menuBackground;
	public GUIQuadObj menuHeader;
	public GUIQuadObj menuHeader2;
	public GUIQuadObj menuTitle;
	public GUIQuadObj[] menuMissions;
	public GUIQuadObj[] menuMissionIcons;
	public GUIQuadObj[] menuMissionStars;
	public GUIQuadObj menuButtonRetry;
	public GUIQuadObj menuButtonQuit;
	public GUIQuadObj menuButtonResume;
    #endregion

    #region Private Fields
    private Vector2 centerLocation;
	private bool[] engineCellState;
	private bool[] ammoCellState;
	
	private float cellTimeUnit = 1.0f / 18.0f;
	
	/// <summary>
	/// A pool of pop-up quads. A hidden quad counts as free, which is how ShowScore picks one.
	/// </summary>
	private GUIQuadObj[] bonusSmall;
	/// <summary>
	/// Five white tints from opaque down to 0.2 alpha. ShowScoreRoutine steps through them by
	/// index, one per fade step.
	/// </summary>
	private Color[] alphaColors;
	
	private Color cell1Color;
	private Color cell2Color;
	private Color cell3Color;
	private Color cellColorDisabled;
	
	private int cellCount;
	private int ammoCount;
	
	/// <summary>
	/// GuiMessage.None means no banner is playing. ShowGuiMessage starts a new one only in that
	/// state.
	/// </summary>
	private GuiMessage currentMessage;
	/// <summary>
	/// This starts at the slot count and is replaced by the capped achievement count in
	/// ConfigureAchievements. SetMenuVisible also loops up to it.
	/// </summary>
	private int numberOfAchievements = GameSettings.NO_OF_ACHIEV_IN_MENU;
    #endregion

	protected override void CustomAwake ()
	{
		GameContext.Current.GameGUI = this;
		
		// base.CustomAwake runs before ConfigGui, and ConfigGui reads the Scale, ScaleVector and
		// screen limits the base class exposes.
		base.CustomAwake();
		ConfigGui();
		
		bonusSmall = new GUIQuadObj[32];
		
		for (int i = 0; i < 32; ++i)
		{
			// Finds the children by zero-padded name: i = 5 looks up "CollectSmall05". The quad
			// starts hidden so the pool sees it as free.
			bonusSmall[i] = quadManager1.FindChild("CollectSmall" + i.ToString("00")).GetComponent<GUIQuadObj>();
			bonusSmall[i].mVisible = false;
			bonusSmall[i].mUV = new Vector2(21, 958);
			bonusSmall[i].mWidth = 21;
			bonusSmall[i].mHeight = 14;
            bonusSmall[i].mDepth = 14;
		}
		
		foreach (GUIQuadObj g in engineCells)
		{
			g.mUV = new Vector2(196, 23);
            g.mDepth = 15;
		}
		
		// This runs after the previous loop, so the cells end with this UV and keep only the depth
		// of 15 set there.
		foreach (GUIQuadObj o in engineCells)
		{
			o.mUV = new Vector2(2, 1021);
		}
		
		alphaColors  = new Color[5];
		alphaColors[0] = new Color(1, 1, 1, 1);
		alphaColors[1] = new Color(1, 1, 1, 0.8f);
		alphaColors[2] = new Color(1, 1, 1, 0.6f);
		alphaColors[3] = new Color(1, 1, 1, 0.4f);
		alphaColors[4] = new Color(1, 1, 1, 0.2f);
		
		// Every banner is centered horizontally, placed 180 scaled units below the top limit, and
		// starts hidden.
		AwakeMessageQuadObj(messageCannon);
		AwakeMessageQuadObj(messageJet);
		AwakeMessageQuadObj(messageMagnet);
		AwakeMessageQuadObj(messageStartGame);
	}
	
		
	protected override void CustomStart()
	{
		base.CustomStart ();
		SetMenuVisible(false);
	}
	
    protected override void CustomUpdate()
	{
		base.CustomUpdate();
		UpdateSpeed();
		
		if (Application.platform == RuntimePlatform.Android)
		{
			// Reacting on key up means one press toggles pause once, not on every frame the key is
			// held.
			if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu))
			{
				GameContext.Current.GameManager.TogglePause();
			}
		}
	}
	
	private void AwakeMessageQuadObj(GUIQuadObj obj)
	{
		obj.mScale = ScaleVector;
		obj.mLocation = new Vector2(Screen.width * 0.5f, UpperLimit + 180 * Scale);
		obj.mVisible = false;
	}
	
	private void ConfigGui()
	{
		cellCount = engineCells.Length;
		// Both state arrays start all false. That matches the disabled tint and hidden ammo set
		// below, so UpdateSpeed and SetAmmoCells change only the cells that need it.
		engineCellState = new bool[cellCount];
		
		ammoCount = ammoCells.Length;
		ammoCellState = new bool[ammoCount];
        // The three band colors for low, middle and high speed cells, plus the tint for unlit
        // cells. Components are in 0–255.
        cell1Color = GetRGB(106, 195, 0);
        cell2Color = GetRGB(255, 170, 0);
        cell3Color = GetRGB(255, 42, 0);
        cellColorDisabled = GetRGB(57, 56, 55);
		
		// Background quads
		clock.mScale = ScaleVector;
        // Anchors the clock's top-left corner at the top-left limits by offsetting its center by
        // half its scaled size.
        clock.mLocation = new Vector2(LeftLimit + (clock.mWidth * 0.5f) * Scale, UpperLimit + (clock.mHeight * 0.5f) * Scale);
		
		pause.mScale = ScaleVector;
        // Places the pause button at the top-right, with its size padded by 32 units so that it
        // sits further in from the corner.
        pause.mLocation = new Vector2(RightLimit - ((pause.mWidth+32) *0.5f) * Scale, 
                                      UpperLimit + ((pause.mHeight+32) * 0.5f) * Scale);
		
		banner.mScale = ScaleVector;
		banner.mLocation = new Vector2(Screen.width / 2.0f, 46f * Scale);
		// The banner is shown only when the game is not the full version. AwakeAchievements also
		// lowers the notice to clear it.
		banner.mVisible = !GameSettings.IsFullVersion;
		
		
		
		steer.mScale = ScaleVector;
        steer.mLocation = new Vector2(Screen.width * 0.5f, Screen.height - (steer.mHeight * 0.5f) * Scale);
		
		// Be sure to change color after changing the transparency in PSD
		steer.mColor = new Color(1, 1, 1, 0.2f);
		
		// GameText reads clockCenter in its CustomStart to place the score text beside the gauge.
		centerLocation = clock.mLocation - new Vector2(ENGINE_CENTER_OFFSET, ENGINE_CENTER_OFFSET) * Scale;
		gameText.clockCenter = centerLocation;
		
		float radius = ENGINE_CELL_OFFSET;
		
		// A pivot at the origin with a child placed radius units up. Rotating the pivot and
		// reading the child's world position gives the point on the circle at that angle. These
		// objects are not destroyed here.
		GameObject goCenter = new GameObject("GoCenter");
		Transform center = goCenter.transform;
		center.position = Vector3.zero;
		
		GameObject goSatelite = new GameObject("goSatelite");
		Transform satelite = goSatelite.transform;
		satelite.parent = center;
		satelite.localPosition = new Vector3(0, radius, 0);
		
		// The sweep advances 15° per cell. With 18 cells the last one lands at -127.5 + 17 × 15 =
		// 127.5°, so the arc is symmetric around the top.
		float angle = -127.5f; // start vector angle for rotation
		
		for (int i = 0; i < cellCount; ++i)
		{
			GUIQuadObj n = engineCells[i];
			
			center.eulerAngles = new Vector3(0f, 0f, angle);
			
			n.mScale = ScaleVector;
			// The offset is subtracted because this layout's y grows downward. At angle 0 the
			// child is at (0, 48), so the cell goes 48 × Scale above the center. At -127.5° it
			// goes to the lower left.
			n.mLocation = centerLocation - new Vector2(satelite.position.x * Scale, satelite.position.y * Scale);

			// Rotates each cell by the opposite of the pivot angle.
			n.mRotation = new Vector3(0f, 0f, -angle);
			n.mColor = cellColorDisabled;
			
			angle += 15f;
		}
		
		foreach (GUIQuadObj q in ammoCells)
		{
			q.mScale = ScaleVector;
			q.mVisible = false;
		}
		
		// Needs at least five ammo cells. Cell 1 sits 42 units below the center, cells 0 and 2 sit
		// 11 units to either side of it, and cells 3 and 4 sit at (-6, +11) and (+6, +11) from it.
		ammoCells[1].mLocation = centerLocation + new Vector2(0, 42) * Scale;
		
		ammoCells[0].mLocation = ammoCells[1].mLocation - new Vector2(11, 0) * Scale;
		ammoCells[2].mLocation = ammoCells[1].mLocation + new Vector2(11, 0) * Scale;
		ammoCells[3].mLocation = ammoCells[1].mLocation - new Vector2(6, -11) * Scale;
		ammoCells[4].mLocation = ammoCells[1].mLocation + new Vector2(6, 11) * Scale;
		
		AwakeMenu();
		AwakeAchievements();
	}
	
	private void AwakeMenu()
	{
        // Stretches the background by a 40 × 60 factor and centers it on the screen.
        menuBackground.mScale = new Vector2(40.0f, 60.0f) * Scale;
		menuBackground.mLocation = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		
		menuHeader.mScale = ScaleVector;
        menuHeader.mLocation = new Vector2(Screen.width * 0.5f, UpperLimit + (menuHeader.mHeight * 0.5f) * Scale);
		
		menuHeader2.mScale = ScaleVector;
        menuHeader2.mLocation = new Vector2(Screen.width * 0.5f, UpperLimit + (116 + menuHeader2.mHeight * 0.5f) * Scale);
		
		menuTitle.mScale = ScaleVector;
        menuTitle.mLocation = menuHeader.mLocation + new Vector2(-8.0f, 2.0f) * Scale;
		
		menuMissions[0].mScale = ScaleVector;
        // Stacks the missions edge to edge just below header2: each center is the previous center
        // plus half of both heights.
        menuMissions[0].mLocation = new Vector2(Screen.width*0.5f, menuHeader2.mLocation.y + (menuHeader2.mHeight*0.5f) * Scale + (menuMissions[0].mHeight*0.5f) * Scale);
		
		menuMissions[1].mScale = ScaleVector;
		menuMissions[1].mLocation = new Vector2(Screen.width*0.5f, menuMissions[0].mLocation.y + (menuMissions[0].mHeight*0.5f) * Scale + (menuMissions[1].mHeight*0.5f) * Scale);
		
		menuMissions[2].mScale = ScaleVector;
		menuMissions[2].mLocation = new Vector2(Screen.width*0.5f, menuMissions[1].mLocation.y + (menuMissions[1].mHeight*0.5f) * Scale + (menuMissions[2].mHeight*0.5f) * Scale);
		
		menuButtonRetry.mScale = ScaleVector;
        // Retry is centered, Quit sits at one sixth and Resume at five sixths of the width, all
        // with their bottom edge 62 scaled units above the screen bottom.
        menuButtonRetry.mLocation = new Vector2(Screen.width * 0.5f, Screen.height - (62 + menuButtonRetry.mHeight * 0.5f) * Scale);
		
		menuButtonQuit.mScale = ScaleVector;
        menuButtonQuit.mLocation = new Vector2(Screen.width * (1 / 6.0f), Screen.height - (62 + menuButtonQuit.mHeight * 0.5f) * Scale);
		
		menuButtonResume.mScale = ScaleVector;
        menuButtonResume.mLocation = new Vector2(Screen.width * (5 / 6.0f), Screen.height - 62 * Scale - menuButtonResume.mHeight * 0.5f * Scale);
		ConfigureAchievements();
	}
	
	private void ConfigureAchievements()
	{
        UnityEngine.Debug.Log("Configuring Achievements");
        ArrayList all = AchievementManager.SortedAvailableAchievements;
		
		// Caps the count at the menu slots. With 2 achievements available and 3 slots, the third
		// icon and star stay hidden. menuMissionIcons and menuMissionStars need at least
		// NO_OF_ACHIEV_IN_MENU entries.
		numberOfAchievements = Mathf.Min(all.Count, GameSettings.NO_OF_ACHIEV_IN_MENU);
		
        for (int i = 0; i < GameSettings.NO_OF_ACHIEV_IN_MENU; ++i)
		{
			// Hides every slot first, so slots past the capped count stay hidden.
			menuMissionIcons[i].mVisible = false;
			menuMissionStars[i].mVisible = false;
		}
		
		for (int i = 0; i < numberOfAchievements; ++i)
		{
			Achievement ach = (Achievement) all[i];
			
			menuMissionIcons[i].mScale = ScaleVector;
            menuMissionIcons[i].mLocation = new Vector2(128 * Scale, menuMissions[i].mLocation.y);
			// The icon shows the achievement's atlas position, and its star appears only when the
			// achievement is global.
			menuMissionIcons[i].mUV = ach.IconPosition;
			menuMissionIcons[i].mVisible = true;
			
			menuMissionStars[i].mLocation = menuMissionIcons[i].mLocation + (STAR_OFFSET * Scale);
			menuMissionStars[i].mVisible = ach.IsGlobal;
		}
	}
	
    /// <summary>
    /// Same layout as ConfigureAchievements but through the property setters, rerun each time the
    /// menu opens, with the mission texts and the level.
    /// </summary>
    private void RefreshAchievements()
    {
        UnityEngine.Debug.Log("Configuring Achievements");
        ArrayList all = AchievementManager.SortedAvailableAchievements;

        numberOfAchievements = Mathf.Min(all.Count, GameSettings.NO_OF_ACHIEV_IN_MENU);
        for (int i = 0; i < GameSettings.NO_OF_ACHIEV_IN_MENU; ++i)
        {
            menuMissionIcons[i].Visible = false;
            menuMissionStars[i].Visible = false;
        }

        for (int i = 0; i < numberOfAchievements; ++i)
        {
            Achievement ach = (Achievement)all[i];

            menuMissionIcons[i].Scale = ScaleVector;
            menuMissionIcons[i].Location = new Vector2(128 * Scale, menuMissions[i].mLocation.y);
            menuMissionIcons[i].UV = ach.IconPosition;
            menuMissionIcons[i].Visible = true;

            menuMissionStars[i].Location = menuMissionIcons[i].mLocation + (STAR_OFFSET * Scale);
            menuMissionStars[i].Visible = ach.IsGlobal;
            // GameText sizes this array with the same capped count, so both index the same slots.
            // Description is used as a format string with Value as its first argument.
            gameText.txtPausedAchievementsText[i].Text = string.Format(ach.Description, ach.Value);
        }
        // Pads the level to two digits, so level 7 shows as "level: 07".
        gameText.txtPausedLevel.Text = string.Format("level: {0:00}", GameData.Current.GetPlayerLevel());
    }

	private void AwakeAchievements()
	{
		// The off position puts the notice's center above the screen top by half its height plus
		// 16. The on position mirrors it below the top.
		ACH_OFF_POSITION = new Vector2(Screen.width * 0.5f + 64 * Scale, -(achievementTextBackground.mHeight * 0.5f + 16) * Scale);
        ACH_ON_POSITION = new Vector2(Screen.width * 0.5f + 64 * Scale, (achievementTextBackground.mHeight * 0.5f + 16) * Scale);
        // Non-full builds lower the on position by 96 units, while full builds halve the slide
        // time to 0.25 seconds.
        if (!GameSettings.IsFullVersion) ACH_ON_POSITION.y += 96 * Scale; // for banner
        else ACH_SLIDE_DURATION = 0.25F;
        
        // The icon sits 150 units left of the background center, and the text 96 units left and 24
        // up.
        ACH_ICON_OFFSET = new Vector2(-150 * Scale, 0);
        ACH_TEXT_OFFSET = new Vector2(-96 * Scale, -24 * Scale);

        achievementTextBackground.mScale = ScaleVector;
		achievementTextBackground.mLocation = ACH_OFF_POSITION;
		
		achievementIcon.mScale = ScaleVector;
		achievementIcon.mLocation = achievementTextBackground.mLocation + ACH_ICON_OFFSET;
		
		txtAchievementPosition = achievementTextBackground.mLocation + ACH_TEXT_OFFSET;
		
		achievementIcon.mVisible = false;
		achievementTextBackground.mVisible = false;
	}
	
	public void ShowScoreLarge(Vector2 screenLocation)
	{
		// Only one large pop-up can show at a time. Calls made while it is visible are ignored.
		if (!bonusLarge.mVisible)
		{
			// Flips y from a bottom-origin point into this y-down layout. A point 100 above the
			// bottom of an 800-high screen becomes y 700.
			screenLocation.y = Screen.height - screenLocation.y;
			
			bonusLarge.Visible = true;
			bonusLarge.Location = screenLocation;
			bonusLarge.Tint = alphaColors[0];
			
			// Started by name with its single argument.
			StartCoroutine("ShowScoreRoutine", bonusLarge);
		}
	}
	
    public void ShowScore(Vector2 screenLocation)
    {
        // Takes the first hidden pool quad. If all 32 are showing, the pop-up is dropped.
        GUIQuadObj available = null;
		
        foreach (GUIQuadObj one in bonusSmall)
        {
            if (!one.mVisible)
            {
                available = one;
                break;
            }
        }

        if (available != null)
        {
            screenLocation.y = Screen.height - screenLocation.y;
            // Adds up to 20 units of random jitter on each axis so that pop-ups do not stack
            // exactly.
            screenLocation += new Vector2(UnityEngine.Random.Range(-20f, 20f), UnityEngine.Random.Range(-20f, 20f));

            available.Visible = true;
            available.Location = screenLocation;
            available.Tint = alphaColors[0];

            StartCoroutine("ShowScoreRoutine", available);
        }
    }

    IEnumerator ShowScoreRoutine(GUIQuadObj obj)
    {
        // A random unit direction. Each of the five steps moves the quad one unit along it.
        Vector2 moveDir = new Vector2(UnityEngine.Random.Range(-20f, 20f), UnityEngine.Random.Range(-20f, 20f));
        moveDir.Normalize();

		// A large pop-up lasts 5 × 0.2 = 1 second and a small one 5 × 0.1 = 0.5 seconds. Alpha
		// falls from 1 to 0.2, then the quad is hidden.
		float waitFor = (obj == bonusLarge) ? 0.2f : 0.1f;

        for (int i = 0; i < 5; ++i)
        {
			obj.Tint = alphaColors[i];
            obj.Location = obj.mLocation + moveDir;
            yield return new WaitForSeconds(waitFor);
        }

        obj.Visible = false;
    }
	
	public void ShowGuiMessage(GuiMessage type)
	{
		// Requests that arrive while a message plays are dropped, not queued.
		if (currentMessage == GuiMessage.None)
		{
			currentMessage = type;
			StartCoroutine("ShowGuiMessageRoutine");
		}
	}
	
	IEnumerator ShowGuiMessageRoutine()
	{
		GUIQuadObj obj = null;
		
		switch (currentMessage)
		{
			case GuiMessage.PowerupCannon:	obj = messageCannon; break;
			case GuiMessage.PowerupJet:		obj = messageJet; break;
			case GuiMessage.PowerupMagnet:	obj = messageMagnet; break;
			case GuiMessage.StartGame:		obj = messageStartGame; break;
		}
		
		// A type with no quad, such as None, clears the slot so later messages can still start.
		if (obj == null)
		{
			currentMessage = GuiMessage.None;
			yield break;
		}
		
		obj.Visible = true;
		
		// Forces alpha back to 1 so a quad left faded by an earlier run starts fully opaque.
		Color tmpColor = obj.Tint;
		tmpColor.a = 1;
		obj.Tint = tmpColor;
		
		yield return new WaitForSeconds(MESSAGE_DURATION);
		
		float ttl = MESSAGE_FADE_DURATION;
		
		// Each pass waits about a frame, then sets alpha to the fraction of the fade time left.
		// With 0.25 s left, alpha is 0.25.
		while (ttl > 0)
		{
			yield return new WaitForSeconds(Time.deltaTime);
			ttl -= Time.deltaTime;
			
			tmpColor.a = (ttl / MESSAGE_FADE_DURATION);
			obj.Tint = tmpColor;
		}
		
		obj.Visible = false;
		currentMessage = GuiMessage.None;
	}
	
	void UpdateSpeed()
	{
		float velocity = GameContext.Current.Bike.AvgVelocity;
		
		// One lit cell per 10 units of average velocity. For example, 87 becomes 8.7, which rounds
		// to 9 cells, clamped to the number of cells.
		int show = Mathf.RoundToInt(velocity / 10f);
		show = Mathf.Clamp(show, 0, cellCount);
		
		// Only cells whose state changes are retinted. Cells 0–5 use the first band color, 6–11
		// the second, and 12 and up the third.
		for (int i = 0; i < show; ++i)
		{
			if (!engineCellState[i])
			{
				engineCellState[i] = true;
				if (i < 6)
					engineCells[i].Tint = cell1Color;
				else if (i < 12)
					engineCells[i].Tint = cell2Color;
				else
					engineCells[i].Tint = cell3Color;
			}
		}
		
		for (int i = show; i < cellCount; ++i)
		{
			if (engineCellState[i])
			{
				engineCellState[i] = false;
				engineCells[i].Tint = cellColorDisabled;
			}
		}
	}
	
	/// <summary>
	/// ammo must be in 0..ammoCount, because both loops index the arrays with it directly.
	/// </summary>
	public void SetAmmoCells(int ammo)
	{
		for (int i = 0; i < ammo; ++i)
		{
			if (!ammoCellState[i])
			{
				ammoCellState[i] = true;
				ammoCells[i].Visible = true;
			}
		}
		
		for (int i = ammo; i < ammoCount; ++i)
		{
			if (ammoCellState[i])
			{
				ammoCellState[i] = false;
				ammoCells[i].Visible = false;
			}
		}
	}

	public void ShowAchievement(AchievementType achiv)
	{
		UnityEngine.Debug.Log("Showing Achievement: " + achiv.ToString());
		
		Achievement ach = AchievementManager.GetAchievement(achiv);
		// A newer notice takes the quads over from one still showing.
		StopCoroutine("ProcessShowAchievement");
		// Passes the looked-up achievement as the coroutine's single argument.
		StartCoroutine("ProcessShowAchievement", ach);
	}
	
	IEnumerator ProcessShowAchievement(Achievement achievement)
	{
		GUITextObj txtAchievement = GameContext.Current.GameText.txtAchievement;
		
		UnityEngine.Debug.Log("Achievment UV: " + achievementIcon.UV);
		
		achievementIcon.Visible = true;
		achievementIcon.UV = achievement.IconPosition;
		
		txtAchievement.Enabled = true;
        txtAchievement.Text = string.Format(achievement.Description, achievement.Value);
		
		achievementTextBackground.Visible = true;
		// Starts from the off position, so a notice restarted by ShowAchievement slides in again
		// from the top.
		achievementTextBackground.Location = ACH_OFF_POSITION;
		achievementIcon.Location = achievementTextBackground.mLocation + ACH_ICON_OFFSET;
		txtAchievement.Location = achievementTextBackground.mLocation + ACH_TEXT_OFFSET;
		
		float ttl = 0;
		while (ttl < ACH_SLIDE_DURATION)
		{
			yield return new WaitForSeconds(Time.deltaTime);
			ttl += Time.deltaTime;
			
			// Linear slide: with ttl at 0.25 of a 0.5 s slide, newY is halfway between the off and
			// on positions. The icon and text follow the background at fixed offsets.
			float newY = ACH_OFF_POSITION.y + (ACH_ON_POSITION.y - ACH_OFF_POSITION.y) * ttl / ACH_SLIDE_DURATION;
			achievementTextBackground.Location = new Vector2(ACH_ON_POSITION.x, newY);
			achievementIcon.Location = achievementTextBackground.mLocation + ACH_ICON_OFFSET;
			txtAchievement.Location = achievementTextBackground.mLocation + ACH_TEXT_OFFSET;
		}
		
		// Rests on screen for ACH_SHOW seconds before sliding back.
		yield return new WaitForSeconds(ACH_SHOW);
		
		ttl = 0;
		while (ttl < ACH_SLIDE_DURATION)
		{
			yield return new WaitForSeconds(Time.deltaTime);
			ttl += Time.deltaTime;
			
			// The same interpolation run backwards, from the on position to the off position.
			float newY = ACH_ON_POSITION.y - (ACH_ON_POSITION.y - ACH_OFF_POSITION.y) * ttl / ACH_SLIDE_DURATION;
			achievementTextBackground.Location = new Vector2(ACH_ON_POSITION.x, newY);
			achievementIcon.Location = achievementTextBackground.mLocation + ACH_ICON_OFFSET;
			txtAchievement.Location = achievementTextBackground.mLocation + ACH_TEXT_OFFSET;
		}
		
		// If ShowAchievement stops this coroutine early, these lines are skipped and the next run
		// shows the quads again.
		achievementIcon.Visible = false;
		achievementTextBackground.Visible = false;
		txtAchievement.Enabled = false;
	}
	
    public void SetMenuVisible(bool state)
    {
        menuBackground.Visible = state;
		menuHeader.Visible = state;
		menuHeader2.Visible = state;
		menuTitle.Visible = state;
		
		menuMissions[0].Visible = state;
		menuMissions[1].Visible = state;
		menuMissions[2].Visible = state;
		
		// When showing, this makes every star visible. RefreshAchievements then sets each star by
		// IsGlobal, so it must run after this loop.
		for (int i = 0; i < numberOfAchievements; ++i)
		{
			menuMissionIcons[i].Visible = state;
			menuMissionStars[i].Visible = state;
		}
		
		// The buttons are enabled along with their visibility, so hidden buttons do not take taps.
		menuButtonRetry.Visible = state;
		menuButtonRetry.Enabled = state;
		menuButtonQuit.Visible = state;
		menuButtonQuit.Enabled = state;
		menuButtonResume.Visible = state;
		menuButtonResume.Enabled = state;
		
		gameText.txtPausedLevel.Enabled = state;
		foreach (GUITextObj txt in gameText.txtPausedAchievementsText)
			txt.Enabled = state;
		
		// The score and the pause button are the inverse of the menu: they hide while it is open.
		GameContext.Current.GameText.txtScore.Enabled = !state;
		
		pause.Enabled = !state;

        // Mission icons, texts and the level are recomputed on each open so they reflect the
        // current achievements.
        if (state) RefreshAchievements();
    }
}
