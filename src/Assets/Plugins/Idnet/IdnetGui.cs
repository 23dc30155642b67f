/*
 * Draws an in-game account and leaderboard window with Unity's immediate-mode GUI, with one
 * GuiState subclass per screen held in the state machine Cfsm. Awake registers the states and
 * starts in ClosedState; Update forwards to Cfsm.UpdateActiveState each frame, and OnGUI calls the
 * active state's ShowGui, which draws the shared frame and then that state's CustomGui. The states
 * share the component's StatusText, Interactable and PasswordField, plus the static ScreenCenter,
 * BoxRect and ContentRect kept by GuiState. Login, registration, logout and paging go through
 * Idnet.I, and LoginRegisterGuiCallback is the callback passed to Login and Register.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IdnetGui : MonoBehaviour
{
  /// <summary>
  /// Drawn as the top-right close button in every screen except the leaderboard, which uses
  /// GameClose instead.
  /// </summary>
  public Texture2D CloseButtonTexture;
  public Texture CompanyLogo;
  public Font Font;
  /// <summary>
  /// Leaderboard background, drawn 800x800 and offset from ContentRect by fractions of its own
  /// width.
  /// </summary>
  public Texture GameBg;
  public Font Gamefont;
  public Texture LoadingImage;
  public Texture GameClose;
  /// <summary>
  /// Row background drawn behind each leaderboard entry.
  /// </summary>
  public Texture stripe;

  public Texture GreenButtonBG;
  public Texture RedButtonBG;
  public GUISkin Skin;

  public GUIStyle loginButStyle;
  public GUIStyle linkStyle;
  /// <summary>
  /// Style of the status TextArea; StatusTextColor reads and writes its normal text color.
  /// </summary>
  public GUIStyle responseStyle;
  /// <summary>
  /// Shared by all leaderboard labels and buttons; LeaderboardState sets its font and per-row text
  /// color every frame.
  /// </summary>
  public GUIStyle leaderboardeStyle;



  /// <summary>
  /// Every Enter and error handler sets this together with StatusText, so the two always change as
  /// a pair.
  /// </summary>
  public Color StatusTextColor
  {
    get
    {
      return responseStyle.normal.textColor;
    }
    set
    {
      responseStyle.normal.textColor = value;
    }
  }

  /// <summary>
  /// Text color of the leaderboard row whose Pid matches the current user; other rows are black.
  /// </summary>
  public readonly Color IdnetBlue = new Color(24F / 256F, 84F / 256F, 165F / 256F);

  /// <summary>
  /// Holds one instance of each GuiState subclass; SetState&lt;T&gt; switches screens by type.
  /// </summary>
  public ClassFiniteStateMachine<GuiState> Cfsm = new ClassFiniteStateMachine<GuiState>();

  /// <summary>
  /// False blocks input: ShowGui sets GUI.enabled from it and draws LoadingImage while it is false.
  /// </summary>
  public bool Interactable = true;
  [HideInInspector]
  public string PasswordField = string.Empty;
  public string StatusText = string.Empty;

  #region State Updates

  void Awake()
  {
    Cfsm.AddState(new ClosedState(this));
    Cfsm.AddState(new ClosingState(this));
    Cfsm.AddState(new AutoLoginState(this));
    Cfsm.AddState(new LoginState(this));
    Cfsm.AddState(new RegisterState(this));
    Cfsm.AddState(new ProfileState(this));
    Cfsm.AddState(new LeaderboardState(this));
    Cfsm.AddState(new ListAchievementsState(this));
    Cfsm.AddState(new ListUserLevelsState(this));
    // Starting in ClosedState keeps OnGUI silent until another state is set.
    Cfsm.SetState<ClosedState>();
  }

  void Update()
  {
    Cfsm.UpdateActiveState();
  }

  #region Login and Register Callbacks

  /// <summary>
  /// The user argument is not read here; only the exception is stored before the window closes, and
  /// nothing happens when ClosedLoginRegister is null.
  /// </summary>
  public void LoginRegisterGuiCallback(Idnet.User user, Exception exception)
  {
    if (Idnet.I.ClosedLoginRegister == null)
    {
      return;
    }
    Idnet.I.LoginRegisterException = exception;
    Idnet.I.CloseGui();
  }

  #endregion
  #endregion

  #region OnGUI Drawing
  void OnGUI()
  {
    // ClosedState clears useGUILayout, so this check hides the window while closed.
    if (!useGUILayout) { return; }

    if (Cfsm.ActiveState == null) { return; }

    Cfsm.ActiveState.ShowGui();
  }
  #endregion

  public class AutoLoginState : GuiState
  {
    public AutoLoginState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "Browser Auto-Login";
      }
    }

    /// <summary>
    /// Input stays blocked for the whole auto-login attempt; Exit re-enables it, and ShowGui shows
    /// the loading image meanwhile.
    /// </summary>
    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "Attempting to login using the browser. Please wait.";
      Gui.Interactable = false;
    }

    protected override void CustomGui()
    {

    }

    protected override void Exit()
    {
      Gui.Interactable = true;
    }
  }

  public class LoginState : GuiState
  {
    public LoginState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "Login";
      }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "id.net login. Please enter your details below.";
    }

    protected override void CustomGui()
    {
      // The login form uses the smaller 333x300 box instead of the full 400x420 one.
      UpdateSmallRects();

      GUI.skin.settings.selectionColor = Color.grey;
      GUI.skin.settings.doubleClickSelectsWord = true;
      GUI.skin.settings.cursorFlashSpeed = 1.0f;
      var buttonRect = EmailNicknamePasswordFields();
      buttonRect.height *= 2;

      GUI.enabled = Gui.Interactable && Idnet.User.Current.Email.Length > 4 && Gui.PasswordField.Length > 4;

      if (GUI.Button(new Rect(ScreenCenter.x + 40, ScreenCenter.y - 15, 170, 30), "LOGIN", Gui.loginButStyle))
      {
        // The result comes back through LoginRegisterGuiCallback, which closes the GUI and records
        // any exception.
        Idnet.I.Login(Idnet.User.Current.Email, Gui.PasswordField, Gui.LoginRegisterGuiCallback);
      }

      buttonRect.height /= 2;
      buttonRect.y += 70;
      // The links below depend only on Interactable, not on the field lengths.
      GUI.enabled = Gui.Interactable;

      if (GUI.Button(new Rect(ScreenCenter.x + 58, ScreenCenter.y + 30, 80, 15), "Forgot Password?", Gui.linkStyle))
      {
        Application.OpenURL("https://www.id.net/accounts/password/new");
      }

      buttonRect.x -= 70;
      buttonRect.y += 40;


      GUI.Label(new Rect(ScreenCenter.x - 45, ScreenCenter.y + 59, 160, 20), "Don't have an account?");
      if (GUI.Button(new Rect(ScreenCenter.x + 96, ScreenCenter.y + 62, 125, 18), "Create an Account", Gui.linkStyle))
      {

        // Switches to the register screen; the email typed so far stays in Idnet.User.Current and
        // is shown there.
        Gui.Cfsm.SetState<RegisterState>();
      }

      buttonRect.x -= 70;

    }

    protected override void Exit()
    {
      // Calls SaveLocally on the current user when this state is left, keeping the edited email
      // with the user.
      Idnet.User.Current.SaveLocally();
    }
  }

  public class RegisterState : GuiState
  {
    public RegisterState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "Register";
      }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "id.net account registration. Please enter your details below.";
    }

    protected override void CustomGui()
    {
      UpdateSmallRects();

      // yOffset 95 with the nickname row places Email at ScreenCenter.y - 95, Nickname at - 55 and
      // Password at - 15.
      var buttonRect = EmailNicknamePasswordFields(95, true);

      // Registration also needs a nickname of at least 2 characters, besides the 5-character
      // minimums on email and password.
      GUI.enabled = Gui.Interactable && Idnet.User.Current.Email.Length > 4 && Idnet.User.Current.Nickname.Length > 1 && Gui.PasswordField.Length > 4;
      buttonRect.height *= 2;

      if (GUI.Button(new Rect(ScreenCenter.x + 40, ScreenCenter.y + 25, 170, 30), "REGISTER", Gui.loginButStyle))
      {
        Idnet.I.Register(Idnet.User.Current.Email, Gui.PasswordField, Idnet.User.Current.Nickname, Gui.LoginRegisterGuiCallback);
      }

      buttonRect.height /= 2;
      buttonRect.y += 70;
      GUI.enabled = Gui.Interactable;

      GUI.Label(new Rect(ScreenCenter.x - 19, ScreenCenter.y + 71, 160, 20), "Already have an account?");
      buttonRect.x += 70;
      if (GUI.Button(new Rect(ScreenCenter.x + 114, ScreenCenter.y + 74, 120, 18), "Login here", Gui.linkStyle))
      {
        Gui.Cfsm.SetState<LoginState>();
      }
      buttonRect.x -= 70;
      buttonRect.y += 40;

    }

    protected override void Exit()
    {
      Idnet.User.Current.SaveLocally();
    }
  }

  public class ProfileState : GuiState
  {
    public ProfileState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "PROFILE";
      }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "You are logged into to id.net.";
    }

    protected override void CustomGui()
    {
      UpdateSmallRects();


      // readOnly hides the password row and discards edits to email and nickname, so the profile
      // only displays them.
      var buttonRect = EmailNicknamePasswordFields(95, true, true);
      buttonRect.height *= 2;
      GUI.enabled = Gui.Interactable;

      if (GUI.Button(new Rect(ScreenCenter.x + 40, ScreenCenter.y + 25, 170, 30), "LOGOUT", Gui.loginButStyle))
      {
        // Logout gets no callback; the window goes straight to ClosingState, which counts down to
        // ClosedState.
        Idnet.I.Logout(null);
        Gui.Cfsm.SetState<ClosingState>();
      }
    }
  }

  public class LeaderboardState : GuiState
  {
    /// <summary>
    /// Highscores come in pages of this many; it drives the rank numbering and whether NEXT is
    /// enabled.
    /// </summary>
    const int LeaderboardPageSize = 10;

    public LeaderboardState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      // An empty title matches ShowGui, which skips the titled box for this state.
      get { return string.Empty; }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = string.Empty;
    }

    protected override void CustomGui()
    {
      Gui.leaderboardeStyle.font = Gui.Gamefont;
      // The full-size rects are used here, so ContentRect is 380 wide and 320 high.
      UpdateRects();

      GUI.Box(new Rect(ContentRect.x - Gui.GameBg.width / 3.5f, ContentRect.y - Gui.GameBg.width / 4.15f, 800, 800), Gui.GameBg, GUIStyle.none);

      var highscores = Idnet.I.Highscores;

      var bottom = -20;
      // Ranks continue across pages: page 3 gives firstRank (3 - 1) * 10 + 1 = 21, and with 10
      // entries pageEnd is 30.
      var firstRank = (Idnet.I.LeaderboardPage - 1) * LeaderboardPageSize + 1;

      // An empty page makes pageEnd firstRank - 1, for example "21 / 20".
      var pageEnd = firstRank + highscores.Count - 1;


      float scoreWidth = ContentRect.width;
      scoreWidth -= 85; // space for pid at start
      scoreWidth -= 95; // space for 'I' at start

      // With ContentRect 380 wide, scoreWidth is 380 - 85 - 95 - 80 = 120, used as the nickname
      // label width and to place the score column.
      scoreWidth -= 80;
      if (GUI.Button(new Rect(ScreenCenter.x + 23, ScreenCenter.y - 240, 200, 200), Gui.GameClose, GUIStyle.none))
      {
        Idnet.I.CloseGui();
      }


      GUI.skin.label.fontSize = 11;

      bottom += 36;


      GUI.color = Color.white;



      bottom += 27;


      // After these steps bottom is 47, so the first stripe starts at ContentRect.y + 7 and each
      // row moves down 30.
      bottom += 4;

      for (var i = 0; i < highscores.Count; i++)
      {
        var nickname = highscores[i].Nickname;
        // Entries with no nickname show as "Anonymous".
        if (string.IsNullOrEmpty(nickname)) { nickname = "Anonymous"; }

        var displayRank = i;
        displayRank += firstRank;

        Gui.leaderboardeStyle.normal.textColor = Idnet.User.Current.Pid == highscores[i].Pid ? Gui.IdnetBlue : Color.black;
        GUI.DrawTexture(new Rect(ContentRect.x + 8 - 135, ContentRect.y + (bottom - 40), 575, 37), Gui.stripe);

        GUI.Label(new Rect(ContentRect.x + 8 + 150, ContentRect.y + bottom - 28, 85, 18), displayRank.ToString(), Gui.leaderboardeStyle);

        GUI.Label(new Rect(ContentRect.x + 85 - 170, ContentRect.y + bottom - 28, scoreWidth, 18), nickname, Gui.leaderboardeStyle);
        GUI.Label(new Rect(ContentRect.x + 85 + scoreWidth + 126, ContentRect.y + bottom - 28, 95, 18), highscores[i].Score.ToString(), Gui.leaderboardeStyle);
        bottom += 30;
      }



      // The paging controls sit at a fixed offset, whatever the number of rows.
      bottom = 320;


      Gui.leaderboardeStyle.normal.textColor = Color.black;
      // PREVIOUS is disabled on the first page, where firstRank is 1.
      GUI.enabled = Gui.Interactable && (firstRank > 1);
      float buttonWidth = ContentRect.width / 3;

      GUI.Label(new Rect(ContentRect.x - 56 + 30, ContentRect.y + bottom - 19, 140, 140), Gui.GreenButtonBG, Gui.leaderboardeStyle);

      if (GUI.Button(new Rect(ContentRect.x - 30 + 30, ContentRect.y + bottom + 5, buttonWidth, 18), "PREVIOUS", Gui.leaderboardeStyle))
      {
        // The page changes first and RefreshLeaderboard is called after it, so the refresh uses
        // the new page number.
        Idnet.I.LeaderboardPage--;
        Idnet.I.RefreshLeaderboard();
      }
      buttonWidth = ContentRect.width / 3;
      GUI.enabled = Gui.Interactable;
      GUI.color = Color.grey;

      GUI.Label(new Rect(ContentRect.x + buttonWidth, ContentRect.y + bottom, buttonWidth, 18), firstRank + " / " + pageEnd, Gui.linkStyle);
      GUI.color = Color.white;

      // NEXT is enabled only when the page came back full; a short page is taken as the last one,
      // though a last page holding exactly 10 still enables it.
      GUI.enabled = Gui.Interactable && (!(highscores.Count < LeaderboardPageSize));

      GUI.Label(new Rect(ContentRect.x + buttonWidth + buttonWidth - 60 + 30, ContentRect.y + bottom - 21, 140, 140), Gui.RedButtonBG, Gui.leaderboardeStyle);
      if (GUI.Button(new Rect(ContentRect.x + buttonWidth + buttonWidth - 30 + 48, ContentRect.y + bottom + 5, buttonWidth, 18), "NEXT", Gui.leaderboardeStyle))
      {
        Idnet.I.LeaderboardPage++;
        Idnet.I.RefreshLeaderboard();
      }

      // The logo sits 100 right and 15 lower than where ShowGui places it in the other screens.
      if (GUI.Button(new Rect(BoxRect.x + (BoxRect.width - Gui.CompanyLogo.width - 6) + 100, BoxRect.y + (BoxRect.height - Gui.CompanyLogo.height - 6 + 15),
                            Gui.CompanyLogo.width, Gui.CompanyLogo.height), Gui.CompanyLogo, Gui.linkStyle))
      {
        Application.OpenURL("https://www.id.net");
      }

      GUI.enabled = Gui.Interactable;
    }

    private void DrawLeaderboardModeButton(float bottom, float buttonWidths, int textHeight, string text, int index)
    {
      // index is compared with the LeaderboardMode value cast to int, so button positions and enum
      // values must line up.
      var isCurrentScore = ((int)Idnet.I.LeaderboardModeValue) == index;
      GUI.color = isCurrentScore ? Color.grey : Color.white;
      if (GUI.Button(new Rect(ContentRect.x + (buttonWidths * index), bottom, buttonWidths, textHeight), text, Gui.linkStyle))
      {
        Idnet.I.LeaderboardModeValue = (Idnet.LeaderboardMode)index;
        // Picking a different mode resets to page 1; clicking the current mode refreshes and keeps
        // the page.
        if (!isCurrentScore) { Idnet.I.LeaderboardPage = 1; }
        Idnet.I.RefreshLeaderboard();
      }
    }

    /// <summary>
    /// The list argument is not read; the method only resets the status line.
    /// </summary>
    public void LeaderboardsUpdated(List<Highscore> highscores)
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = string.Empty;
    }
  }

  public class ListAchievementsState : GuiState
  {
    const float SMALL_BORDER = 10;
    const float ACHIEVEMENT_HEIGHT = 85;
    const float ACHIEVEMENT_SPACE = 5;
    const int ACHIEVEMENT_BORDER = 5;
    /// <summary>
    /// Also used as the label font size (10) for descriptions and details.
    /// </summary>
    const int ACHIEVEMENT_BORDER_X2 = ACHIEVEMENT_BORDER * 2;

    /// <summary>
    /// Stays null until AchievementListUpdated runs, so CustomGui draws only the status text before
    /// then.
    /// </summary>
    List<PlayerAchievement> _achievements;
    Rect _scrollViewRect;
    Rect _contentRect;
    Vector2 _scrollDelta;

    public ListAchievementsState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "Achievements";
      }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "Loading your achievements...";
    }

    protected override void CustomGui()
    {
      UpdateRects();

      // An empty list draws nothing; the status text set in AchievementListUpdated explains it
      // instead.
      if (_achievements != null && _achievements.Count > 0)
      {
        DisplayAchievements(_achievements);
      }
    }

    void DisplayAchievements(List<PlayerAchievement> achievements)
    {
      // Draw a scrollable view
      GUI.color = new Color(0.8f, 0.8f, 0.8f);
      GUI.Box(ContentRect, string.Empty);
      GUI.color = Color.white;
      // The scroll position is read back from BeginScrollView each frame so scrolling persists
      // between frames.
      _scrollDelta = GUI.BeginScrollView(_scrollViewRect, _scrollDelta, _contentRect, false, true);

      var achievementRect = _contentRect;
      achievementRect.height = ACHIEVEMENT_HEIGHT;
      foreach (var achievement in achievements)
      {
        DrawAchievement(achievement, achievementRect);
        // Each card takes 85 pixels plus 5 of space, matching the content height that UpdateRects
        // computes.
        achievementRect.y += ACHIEVEMENT_HEIGHT + ACHIEVEMENT_SPACE;
      }

      GUI.EndScrollView();
    }

    void DrawAchievement(PlayerAchievement achievement, Rect bounds)
    {
      // Locked achievements are drawn disabled; ShowGui sets GUI.enabled back to true after
      // CustomGui.
      GUI.enabled = achievement.HasUserUnlocked;

      var restoreFontSize = GUI.skin.label.fontSize;
      var restoreAlignment = GUI.skin.label.alignment;
      GUI.color = new Color(0.1f, 0.1f, 0.1f);
      GUI.Box(bounds, string.Empty);
      // The icon is square: 85 - 10 - 10 - 5 - 10 = 50 pixels per side, leaving room under it for
      // the difficulty strip.
      var imageWidthHeight = bounds.height - SMALL_BORDER - SMALL_BORDER - ACHIEVEMENT_SPACE - SMALL_BORDER;
      var imageRect = new Rect(bounds.x + ACHIEVEMENT_SPACE, bounds.y + ACHIEVEMENT_SPACE, imageWidthHeight, imageWidthHeight);

      GUI.color = Color.white;
      GUI.Box(imageRect, achievement.IconTexture);

      GUI.skin.label.normal.textColor = Color.white;
      GUI.skin.label.fontSize = 12;

      GUI.color = Color.white;
      var titleLeftOffset = imageWidthHeight + SMALL_BORDER;
      var titleRect = new Rect(bounds.x + titleLeftOffset, bounds.y + ACHIEVEMENT_SPACE, bounds.width - titleLeftOffset - ACHIEVEMENT_SPACE, 20);
      GUI.Label(titleRect, achievement.achievement);

      GUI.skin.label.normal.textColor = achievement.HasUserUnlocked ? Color.grey : Color.white;
      GUI.skin.label.fontSize = ACHIEVEMENT_BORDER_X2;

      var descriptionRect = titleRect;
      descriptionRect.height = 50;
      descriptionRect.y += 20;
      GUI.Label(descriptionRect, achievement.description);

      // Throws InvalidOperationException for any Difficulty value not listed in AchievementColor.
      var color = AchievementColor(achievement.DifficultyValue);

      var colorRect = new Rect(bounds.x + ACHIEVEMENT_SPACE, imageRect.y + imageRect.height + ACHIEVEMENT_SPACE, imageRect.width, ACHIEVEMENT_SPACE);
      GUI.color = color;
      GUI.Box(colorRect, string.Empty);

      GUI.color = Color.white;
      var detailsRect = new Rect(bounds.x + ACHIEVEMENT_SPACE, bounds.y + (bounds.height - 20), bounds.width - SMALL_BORDER, 20);
      GUI.skin.label.fontSize = ACHIEVEMENT_BORDER_X2;
      GUI.skin.label.normal.textColor = color;
      GUI.Label(detailsRect, achievement.DifficultyValue.ToString());

      GUI.skin.label.normal.textColor = Color.white;
      GUI.skin.label.alignment = TextAnchor.MiddleRight;
      // The same rect as the difficulty label, right-aligned, so the two texts share one line on
      // opposite sides.
      GUI.Label(detailsRect, (achievement.HasUserUnlocked ? "UNLOCKED" : "Created") + " on " + achievement.DateAchieved);

      GUI.skin.label.fontSize = restoreFontSize;

      GUI.skin.label.alignment = restoreAlignment;
      // Font size and alignment are put back as they were, but the text color is set to black
      // rather than to its earlier value.
      GUI.skin.label.normal.textColor = Color.black;
    }

    static Color AchievementColor(PlayerAchievement.Difficulty difficultyValue)
    {
      switch (difficultyValue)
      {
        case PlayerAchievement.Difficulty.Easy:
          return Color.green;
        case PlayerAchievement.Difficulty.Medium:
          return Color.yellow;
        case PlayerAchievement.Difficulty.Hard:
          return Color.red;
        case PlayerAchievement.Difficulty.Unknown:
          return Color.grey;
        default:
          throw new InvalidOperationException("No color for Difficulty " + difficultyValue);
      }
    }

    public override void UpdateRects()
    {
      base.UpdateRects();
      // With ContentRect at 380x320, the scroll view is 360x300 and the content width 340 after
      // the scroll bar.
      _scrollViewRect = ReduceByBorder(ContentRect, SMALL_BORDER);
      _contentRect = _scrollViewRect;
      _contentRect.width -= 20; // Scroll bar
      // Height comes from Idnet.User.Current.Achievements, not from _achievements; 5 items need 5
      // * 90 = 450, and fewer never drop below the 300 view height.
      _contentRect.height = Mathf.Max(Idnet.User.Current.Achievements.Count * (ACHIEVEMENT_HEIGHT + ACHIEVEMENT_SPACE), _scrollViewRect.height);
    }

    Rect ReduceByBorder(Rect startingRect, float border)
    {
      var borderX2 = border * 2;
      return new Rect(startingRect.x + border, startingRect.y + border, startingRect.width - borderX2, startingRect.height - borderX2);
    }

    public void AchievementListUpdated(List<PlayerAchievement> achievements)
    {
      // AsyncCache gets this component, and the rects are rebuilt for the new count before the
      // status text is set.
      _achievements = achievements;
      foreach (var achievement in _achievements)
      {
        achievement.AsyncCache(Gui);
      }

      UpdateRects();

      Gui.StatusTextColor = Color.grey;
      if (achievements.Count > 0)
      {
        Gui.StatusText = "Congratulations! You have " + achievements.Count + " achievements.";
      }
      else
      {
        Gui.StatusText = "The developer has not set up any achievements.";
      }
    }
  }


  public class ListUserLevelsState : GuiState
  {
    int _pageIndex;

    public ListUserLevelsState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "User Levels";
      }
    }

    protected override void Enter()
    {
      Gui.StatusTextColor = Color.grey;
      Gui.StatusText = "Loading worldwide user maps...";
      // Each visit starts at the first page.
      _pageIndex = 0;
    }

    protected override void CustomGui()
    {
      ListUserLevels(Idnet.User.Current.Achievements, _pageIndex);
    }

    void ListUserLevels(List<PlayerAchievement> achievements, int startIndex)
    {

    }
  }

  public class ClosedState : GuiState
  {
    public ClosedState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return string.Empty;
      }
    }

    protected override void Enter()
    {
      // OnGUI checks useGUILayout, so clearing it hides the window; Exit turns it back on for the
      // next state.
      Gui.useGUILayout = false;
      Idnet.I.CloseGui();
    }

    protected override void Exit()
    {
      Gui.useGUILayout = true;
    }

    protected override void CustomGui()
    {

    }
  }

  public class ClosingState : GuiState
  {
    public ClosingState(IdnetGui gui)
      : base(gui)
    {
    }

    public override string Title
    {
      get
      {
        return "Idnet";
      }
    }

    protected override void Enter()
    {
      // Appends to the current message, so "You are logged into to id.net." becomes "... Closing"
      // and then gains three dots.
      Gui.StatusText += ". Closing";
      Gui.Interactable = true;
      // The coroutine runs on the MonoBehaviour because GuiState is not a component.
      Gui.StartCoroutine(CR_MoveToClosedState());
    }

    IEnumerator CR_MoveToClosedState()
    {
      // Three waits of 0.4 seconds, so ClosedState is set about 1.2 seconds after entering.
      for (var i = 0; i < 3; ++i)
      {
        yield return new WaitForSeconds(0.4f);
        Gui.StatusText += ".";
      }
      Gui.Cfsm.SetState<ClosedState>();
    }

    protected override void CustomGui()
    {

    }
  }

  #region GUI State

  public abstract class GuiState : State
  {
    public const float GUI_WIDTH = 400;
    public const float GUI_HEIGHT = 420;
    public const float CLOSE_BUTTON_WIDTH_HEIGHT = 25;
    /// <summary>
    /// Height of the status area at the top of the box; ContentRect starts 10 pixels below it.
    /// </summary>
    public const float STATUS_TEXT_END_OFFSET = 65;

    protected readonly IdnetGui Gui;

    /// <summary>
    /// Static, so every state and the static rects share one center, cached by RefreshScreenCenter.
    /// </summary>
    public static Vector2 ScreenCenter;

    public abstract string Title { get; }

    protected abstract void CustomGui();

    protected GuiState(IdnetGui gui)
      : base(null, null, null)
    {
      Gui = gui;
    }

    #region GUI Rects
    public static Rect BoxRect
    {
      get;
      private set;
    }

    public static Rect ContentRect
    {
      get;
      private set;
    }

    public static bool RefreshScreenCenter()
    {
      // For a 1280x720 screen the center is (640 - 95, 360 - 3) = (545, 357).
      var newScreenCenter = new Vector2((Screen.width * 0.5f) - 95, (Screen.height * 0.5f) - 3);
      // Returning false when nothing changed lets Update skip recomputing the rects.
      if (newScreenCenter == ScreenCenter) { return false; }
      ScreenCenter = newScreenCenter;
      return true;
    }

    protected Rect EmailNicknamePasswordFields(int yOffset = 95, bool includeNicknameField = false, bool readOnly = false)
    {
      GUI.enabled = Gui.Interactable;
      GUI.skin.label.fontSize = 15;
      // Starts at ContentRect's top-left and moves down as rows are added; the returned rect ends
      // below the last field.
      var buttonRect = new Rect(ContentRect.x, ContentRect.y, ContentRect.width, 30);

      GUI.Label(new Rect(ScreenCenter.x - 50, ScreenCenter.y - yOffset, 95, 22), "Email");
      buttonRect.y += CLOSE_BUTTON_WIDTH_HEIGHT;
      var email = GUI.TextField(new Rect(ScreenCenter.x + 40, ScreenCenter.y - yOffset, 170, 22), Idnet.User.Current.Email);
      // In readOnly mode the TextField is still drawn, but its edits are dropped.
      if (!readOnly) { Idnet.User.Current.Email = email; }
      yOffset -= 40;

      buttonRect.y += 40;

      if (includeNicknameField)
      {
        GUI.Label(new Rect(ScreenCenter.x - 50, ScreenCenter.y - yOffset, 95, 22), "Nickname");
        buttonRect.y += CLOSE_BUTTON_WIDTH_HEIGHT;
        var nickname = GUI.TextField(new Rect(ScreenCenter.x + 40, ScreenCenter.y - yOffset, 170, 22), Idnet.User.Current.Nickname);
        buttonRect.y += 40;
        if (!readOnly) { Idnet.User.Current.Nickname = nickname; }
        yOffset -= 40;
      }
      if (!readOnly)
      {
        GUI.Label(new Rect(ScreenCenter.x - 50, ScreenCenter.y - yOffset, 95, 22), "Password");
        buttonRect.y += CLOSE_BUTTON_WIDTH_HEIGHT;
        Gui.PasswordField = GUI.PasswordField(new Rect(ScreenCenter.x + 40, ScreenCenter.y - yOffset, 170, 22), Gui.PasswordField, '*');
      }

      buttonRect.y += 55;
      // Size 0 puts the label back to the font's default size before other labels are drawn.
      GUI.skin.label.fontSize = 0;
      return buttonRect;
    }
    #endregion

    public virtual void UpdateRects()
    {
      BoxRect = new Rect(ScreenCenter.x - 80, ScreenCenter.y - 180, GUI_WIDTH, GUI_HEIGHT);
      // BoxRect is 400x420, so ContentRect is 380 wide and 420 - 65 - 35 = 320 high, starting 75
      // below the box top.
      ContentRect = new Rect(BoxRect.x + 10, BoxRect.y + STATUS_TEXT_END_OFFSET + 10, BoxRect.width - 20, BoxRect.height - STATUS_TEXT_END_OFFSET - 35);

    }

    public virtual void UpdateSmallRects()
    {
      // The small box is 333.3333 wide and 300 high, giving ContentRect 313.3333 by 200.
      BoxRect = new Rect(ScreenCenter.x - 80, ScreenCenter.y - 180, 333.3333f, GUI_HEIGHT - 120);
      ContentRect = new Rect(BoxRect.x + 10, BoxRect.y + STATUS_TEXT_END_OFFSET + 10, BoxRect.width - 20, BoxRect.height - STATUS_TEXT_END_OFFSET - 35);

    }

    #region State Updates
    public void ShowGui()
    {
      // Reset the GUI skin to defaults
      GUI.skin = Gui.Skin;
      GUI.skin.font = Gui.Font;
      GUI.skin.settings.cursorColor = Color.black;
      GUI.color = Color.white;
      // The leaderboard draws its own background, so the titled box, close button and logo are
      // skipped when the active state's ToString() equals this nested type name.
      if (Gui.Cfsm.ActiveState.ToString() != "IdnetGui+LeaderboardState")
      {
        GUI.Box(BoxRect, Title);
      }

      GUI.enabled = Gui.Interactable;
      // GUI.enabled is set before CustomGui so every control in it follows Interactable unless the
      // state overrides it.
      CustomGui();
      GUI.color = Color.white;
      GUI.enabled = true;

      if (!Gui.Interactable)
      {
        GUI.DrawTexture(new Rect(ScreenCenter.x + 90, ScreenCenter.y, 60, 60), Gui.LoadingImage);
      }

      // Drawn after CustomGui, so the status text lies on top of the state's controls.
      GUI.TextArea(new Rect(BoxRect.x + 33, BoxRect.y + 33, BoxRect.width - 46.2f, STATUS_TEXT_END_OFFSET), Gui.StatusText, Gui.responseStyle);

      if (Gui.Cfsm.ActiveState.ToString() != "IdnetGui+LeaderboardState")
      {

        if (GUI.Button(new Rect(BoxRect.x + (BoxRect.width - CLOSE_BUTTON_WIDTH_HEIGHT - 6), BoxRect.y + 3,
                                CLOSE_BUTTON_WIDTH_HEIGHT, CLOSE_BUTTON_WIDTH_HEIGHT),
                         Gui.CloseButtonTexture, GUIStyle.none))
        {
          Idnet.I.CloseGui();
        }
      }
      if (Gui.Cfsm.ActiveState.ToString() != "IdnetGui+LeaderboardState")
      {

        if (GUI.Button(new Rect(BoxRect.x + (BoxRect.width - Gui.CompanyLogo.width - 6), BoxRect.y + (BoxRect.height - Gui.CompanyLogo.height - 6),
                               Gui.CompanyLogo.width, Gui.CompanyLogo.height), Gui.CompanyLogo, Gui.linkStyle))
        {
          Application.OpenURL("https://www.id.net");
        }
      }
    }

    protected override void Update()
    {
      // When the screen center moves, both layouts are rebuilt, the small one last, so the static
      // rects hold the small layout until a state's CustomGui calls UpdateRects again.
      if (RefreshScreenCenter())
      {
        UpdateRects();
        UpdateSmallRects();
      }
    }




    #endregion
  }
  #endregion

  #region Error Handling

  /// <summary>
  /// Clears the busy state so the user can retry, and shows a fixed red message whatever the
  /// exception holds.
  /// </summary>
  public void ServerException(ServerException serverException)
  {
    Interactable = true;
    StatusTextColor = Color.red;
    StatusText = "Please check your connection. The server may be down for maintenance.";
  }

  public void ApiException(Exception exception)
  {
    Interactable = true;
    StatusTextColor = Color.red;
    // A message "Invalid password" shows as "Invalid password.. Please try again." in red.
    StatusText = exception.Message + ".. Please try again.";
  }
  #endregion
}
