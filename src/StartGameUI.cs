/*
 * Runs the start menu of a Unity scene: page switching, the 2/4 player count picker, per-panel
 * join and color selection, and the Continue gate that loads the next level. Player records are
 * kept in the shared GameManager.players list and car materials in GameManager.m_CarMaterial;
 * ReSetUI empties both, and the head and join handlers add one record per panel. Update polls that
 * list every frame through CheckContinue, which enables Continue and sets the message board text,
 * then advances the blink, slide, head-fly-in and light-pulse animations. ClickOnContinue sorts
 * the players by panel, builds the material list in the same order and loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// 游戏最初的UI界面的所有动画效果，都位于此。
/// </summary>
public class StartGameUI : MonoBehaviour
{
    /// <summary>
    /// Car materials, looked up in AssignMaterial by a player's color number minus one, so color
    /// numbers 1 to 4 need at least four entries here.
    /// </summary>
    public Material[] m_materials;
    /// <summary>
    /// Number of player records created since the last ReSetUI; each new join gets count+1 as its
    /// m_PlayerNumber, so these numbers follow join order until SortPlayers renumbers them.
    /// </summary>
    int count;
    public GameObject m_MainPage;//游戏开始界面
    public GameObject m_ChoseCars;//游戏再开后的点击Play的画面
    public GameObject m_options;//游戏Option选项
    public GameObject m_credits;//游戏制作团队选项
    public RectTransform m_PLayers_2Button;//2 player
    public RectTransform m_Players_4Button;//4 player
    //2或则4选项 的移动控制
    private float m_ChosePlayersMoveSpeed;//移动速度
    /// <summary>
    /// Target value for the Lerp that ramps m_ChosePlayersMoveSpeed, in anchored units per second.
    /// </summary>
    private float m_ChosePlayersMaxMoveSpeed = 4000;//最大移动速度
    /// <summary>
    /// Set by the pointer enter/exit handlers; on the next frame PlayerAmountChoseAnimation zeroes
    /// the speed and clears this flag, so each slide starts from rest.
    /// </summary>
    private bool m_GetMaxSpeed;//加工器，仅用作获取最大速度
    /// <summary>
    /// True makes both count buttons collapse to y = 0, where only the chosen count stays visible;
    /// false spreads them to about ±15 with both shown. Starts collapsed.
    /// </summary>
    private bool m_IsOpened = true;
    /// <summary>
    /// Chosen count; decides which button stays active once the buttons are collapsed.
    /// </summary>
    private bool m_IsTwoPlayer = true;
    //player选择
    public GameObject[] m_PlayersPanels;//player选择的界面
    //2或4个player选择字体的控制
    public Sprite[] m_PlayerHeadSources;//面板卡通人物字体，索引值0:red,1:green,2:blue,3:purple
    public Image[] m_PlayerHeads;//4个面板卡通人物字体
    public Sprite m_PlayerGrayHead;//面板卡通字体初始化时为灰色
    /// <summary>
    /// Indexed by panel number minus one; stops a second click on the same panel from adding a
    /// second player record.
    /// </summary>
    private bool[] m_IsOpenNewPlayers=new bool[4];//记录是否已经创建了player
    /// <summary>
    /// Filled with m_HeadMaxMoveSpeed in Start and passed into PlayerHeadAnimation as the fly-in
    /// speed.
    /// </summary>
    private float[] m_HeadMoveSpeed = new float[4];
    /// <summary>
    /// Set when a color is taken on a panel and cleared by PlayerHeadAnimation once that head
    /// reaches the origin.
    /// </summary>
    private bool[] m_DoHeadAnimation = new bool[4];
    private float m_HeadMaxMoveSpeed = 300;
    public GameObject[] m_ClickJoins;//4个点击head后的出现的join
    public Sprite[] m_PlayerNumberSources;//2面板：1，2；4面板：1,2,3,4；
    public Image[] m_PlayerNumbers;//4个面板的player号
    public Sprite[] controlWaysSources;//控制方式
    public Image[] ControlWays;//控制方式显示
    //选择车辆的颜色
    public Image[] m_HeadBacks;//车头底部
    public GameObject[] m_BackLights;
    public GameObject[] m_CarChosePad;
    /// <summary>
    /// Index j shows color number j+1 (red = 1 ... purple = 4); UpDateColorsChosen and ReSetUI
    /// restore panel images from here.
    /// </summary>
    public Sprite[] m_PlayerColorSources;//red, green, blue , purple.
    public GameObject[] m_PlayerColorPanels;//颜色选择的界面
    public Sprite m_GrayColor;//只有一个车可以选用某个颜色，一旦其中一个选了就是灰色，其他的不能再选
    /// <summary>
    /// Four images per panel, in the order of the localColorNumber passed by the
    /// ClickOn*Red/Green/Blue/Purple handlers (0 red ... 3 purple).
    /// </summary>
    public Image[] m_FirstPlayerColors;
    public Image[] m_SecondPlayerColors;
    public Image[] m_ThirdPlayerColors;
    public Image[] m_FourthPlayerColors;
    //continue选项
    public Image m_Continue;
    public Image m_continueBack;//Continue的掩盖动画
    private bool m_IsContinueOpen = false;
    private bool m_IsAnimatContinueback = false;
    /// <summary>
    /// Countdown for the Continue overlay blink; it restarts at m_ContinueAmountTime after every
    /// toggle.
    /// </summary>
    private float m_ContinueTimer;
    private float m_ContinueAmountTime = 0.5f;
    public Sprite m_ReadyContinue;
    public Sprite m_NoReadyContinue;
    //游戏文字面板，显示游戏中玩家状态
    public Text m_MessageBoard;
    /// <summary>
    /// Visible phase of the message board blink; it is never reset, so a new hover continues from
    /// the last phase.
    /// </summary>
    private bool m_Isopen;
    private float timer = 0.5f;
    private float amountTime = 0.5f;
    private bool m_StartContinueAnimate = false;
    private bool m_IsReadyContinue = false;
    /// <summary>
    /// False while the ready state holds; lets the not-ready branches of CheckContinue hide the
    /// board once, on the frame the ready state is lost.
    /// </summary>
    private bool m_CheckAgain = true;
    //借鉴大厅文字板的标志和
    private float m_FirstJoinTimer;
    private float m_SecondJoinTimer;
    private float m_ThirdJoinTimer;
    private float m_FourthJoinTimer;
    private bool m_FirstJoinIsopen = false;
    private bool m_SecondJoinIsopen = false;
    private bool m_ThirdJoinIsopen = false;
    private bool m_FourthJoinIsopen = false;
    private bool m_FinishFirstJoinAnimation = false;
    private bool m_FinishSecondJoinAnimation = false;
    private bool m_FinishThirdJoinAnimation = false;
    private bool m_FinishFourthJoinAnimation = false;
    private float m_JoinAmountTime = 0.5f;
    //AUDIO
    public AudioSource m_BackSound;
    public AudioSource m_Click;
    public AudioSource m_Car_Break;
    public AudioSource m_MouseOver;
    public Image m_Music;
    public Image m_SoundFX;
    private bool m_IsOpenFX = true;
    private bool m_IsOpenMx = true;
    //Chose Car Sceen
    public Image m_CarChosePagebackBottomLight;
    private bool m_IsBottomLightGetHigh=false;//决定底部光环是升高还是降低

    void Start()
    {
        for (int i = 0; i < 4; i++)
        {
            // All four heads share the same starting fly-in speed.
            m_HeadMoveSpeed[i] = m_HeadMaxMoveSpeed;
        }
        m_ContinueTimer = m_ContinueAmountTime;
        // Clears GameManager.players and m_CarMaterial and resets every panel, so all the panel
        // arrays must hold four assigned elements before the first frame.
        ReSetUI();//让界面刷新干净
        timer = amountTime;
        m_FirstJoinTimer=m_SecondJoinTimer=m_ThirdJoinTimer=m_FourthJoinTimer= m_JoinAmountTime;
        // ReSetUI already hides the board; this keeps it hidden in case later Start lines change
        // that.
        m_MessageBoard.gameObject.SetActive(false);
        // The options follow the choice kept from an earlier visit: each local flag starts
        // opposite to the global one, and its click flips both back and sets the icon.
        m_IsOpenMx = !GameManager.isOpenMX;
        ClickOnMusic();
        m_IsOpenFX = !GameManager.isOpenFX;
        ClickOnSoundFX();
    }
    void Update()
    {   
        DoPlayersHeadAnimation();//面板人物出现动画
        // Read every frame, so ClickOnMusic takes effect on the next frame without touching the
        // AudioSource itself.
        if (GameManager.isOpenMX) m_BackSound.volume = 0.3f;
        else m_BackSound.volume = 0;
        // Runs before the animations so m_IsReadyContinue, which gates PlayContinueAnimation
        // below, reflects this frame's player list.
        CheckContinue();
        if(m_StartContinueAnimate)
        {
            AnimatMessageBoard();
        }
        // Each join prompt blinks until its head or join is clicked; ReSetUI clears these flags so
        // the prompts blink again.
        if(!m_FinishFirstJoinAnimation)
        {
            AnimationFirstJoin();
        }
        if(!m_FinishSecondJoinAnimation)
        {
            AnimationSecondJoin();
        }
        if(!m_FinishThirdJoinAnimation)
        {
            AnimationThirdJoin();
        }
        if(!m_FinishFourthJoinAnimation)
        {
            AnimationFourthJoin();
        }
        PlayerAmountChoseAnimation();//2或则4选项的移动控制
        if (m_IsReadyContinue)
            PlayContinueAnimation();
        CarChosePagebackBottomLightAnimation();
    }
    //加工器2号或则4号的选项面板的移动动画
    void PlayerAmountChoseAnimation()
    {
        // Collapsed state: the 2 button starts above 0 and moves down, the 4 button starts below 0
        // and moves up.
        if (m_IsOpened)
        {
            if (m_GetMaxSpeed)
            {
                m_ChosePlayersMoveSpeed = 0;
                m_GetMaxSpeed = false;
            }
            if (!m_GetMaxSpeed)
            {
                // Eases toward the maximum by 10% of the remaining gap each frame, e.g. 0 → 400 →
                // 760 → 1084, so the ramp rate depends on frame count.
                m_ChosePlayersMoveSpeed = Mathf.Lerp(m_ChosePlayersMoveSpeed, m_ChosePlayersMaxMoveSpeed, 0.1f);
            }
            // A step is speed × deltaTime, up to about 64 units at 60 fps, so the button stops at
            // the first frame past 0 and can rest past it by up to one step.
            if (m_PLayers_2Button.anchoredPosition.y > 0)
            {
                m_PLayers_2Button.anchoredPosition = new Vector2(m_PLayers_2Button.anchoredPosition.x, m_PLayers_2Button.anchoredPosition.y - Time.deltaTime * m_ChosePlayersMoveSpeed);
            }
            else
            {
                // Only once a button has arrived does it hide if it is not the chosen count.
                if (m_IsTwoPlayer)
                    m_PLayers_2Button.gameObject.SetActive(true);
                else
                    m_PLayers_2Button.gameObject.SetActive(false);
            }
            if (m_Players_4Button.anchoredPosition.y < 0)
            {
                m_Players_4Button.anchoredPosition = new Vector2(m_Players_4Button.anchoredPosition.x, m_Players_4Button.anchoredPosition.y + Time.deltaTime * m_ChosePlayersMoveSpeed);
            }
            else
            {
                if (!m_IsTwoPlayer)
                    m_Players_4Button.gameObject.SetActive(true);
                else
                    m_Players_4Button.gameObject.SetActive(false);
            }
        }
        else
        {
            if (m_GetMaxSpeed)
            {
                m_ChosePlayersMoveSpeed = 0;
                m_GetMaxSpeed = false;
            }
            if (!m_GetMaxSpeed)
            {
                // Same ramp as the collapsed branch, with a slightly faster 0.11 factor.
                m_ChosePlayersMoveSpeed = Mathf.Lerp(m_ChosePlayersMoveSpeed, m_ChosePlayersMaxMoveSpeed, 0.11f);
            }
            // Spread state: the 2 button rises to 15 and the 4 button sinks to -15;
            // PointerOverOpenPlayer has already activated both.
            if (m_PLayers_2Button.anchoredPosition.y < 15)
            {
                m_PLayers_2Button.anchoredPosition = new Vector2(m_PLayers_2Button.anchoredPosition.x, m_PLayers_2Button.anchoredPosition.y + Time.deltaTime * m_ChosePlayersMoveSpeed);
            }
            if (m_Players_4Button.anchoredPosition.y > -15)
            {
                m_Players_4Button.anchoredPosition = new Vector2(m_Players_4Button.anchoredPosition.x, m_Players_4Button.anchoredPosition.y - Time.deltaTime * m_ChosePlayersMoveSpeed);
            }
        }

    }
    void PlayContinueAnimation()
    {
        // Called only while the ready state holds; the overlay blinks every m_ContinueAmountTime
        // (0.5 s) until CheckContinue reports not ready and hides it.
        m_ContinueTimer -= Time.deltaTime;
        if (m_ContinueTimer <= 0)
        {
            if (!m_IsContinueOpen)
                m_continueBack.gameObject.SetActive(true);
            else
                m_continueBack.gameObject.SetActive(false);
            m_ContinueTimer = m_ContinueAmountTime;
            m_IsContinueOpen = !m_IsContinueOpen;
        }
    }
    //面部灯效果
    public void PointOverFirstpad()
    {
        PlayMouseOver();
        // Hover enlarges the pad from (0.75, 7) to (0.78, 7.5) and lights its back light;
        // PointOutFirstpad restores both. The other three pads repeat this for indices 1 to 3.
        m_CarChosePad[0].GetComponent<RectTransform>().localScale = new Vector3(0.78f, 7.5f, 1);
        m_BackLights[0].SetActive(true);
    }
    public void PointOutFirstpad()
    {
        m_CarChosePad[0].GetComponent<RectTransform>().localScale = new Vector3(0.75f , 7 , 1);
        m_BackLights[0].SetActive(false);
    }
    public void PointOverSecondpad()
    {
        PlayMouseOver();
        m_CarChosePad[1].GetComponent<RectTransform>().localScale = new Vector3(0.78f, 7.5f, 1);
        m_BackLights[1].SetActive(true);
    }
    public void PointOutSecondpad()
    {
        m_CarChosePad[1].GetComponent<RectTransform>().localScale = new Vector3(0.75f , 7 , 1);
        m_BackLights[1].SetActive(false);
    }
    public void PointOverThirdpad()
    {
        PlayMouseOver();
        m_CarChosePad[2].GetComponent<RectTransform>().localScale = new Vector3(0.78f, 7.5f, 1);
        m_BackLights[2].SetActive(true);
    }
    public void PointOutThirdpad()
    {
        m_CarChosePad[2].GetComponent<RectTransform>().localScale = new Vector3(0.75f , 7 , 1);
        m_BackLights[2].SetActive(false);
    }
    public void PointOverFourthpad()
    {
        PlayMouseOver();
        m_CarChosePad[3].GetComponent<RectTransform>().localScale = new Vector3(0.78f, 7.5f, 1);
        m_BackLights[3].SetActive(true);
    }
    public void PointOutFourthpad()
    {
        m_CarChosePad[3].GetComponent<RectTransform>().localScale = new Vector3(0.75f , 7 , 1);
        m_BackLights[3].SetActive(false);
    }
    //游戏 continue,让他文字面板显示状态变化；
    public void PointOverToContinue()
    {
        PlayMouseOver();
        // When ready, CheckContinue keeps the board shown with "Ready to play", so blinking only
        // runs while the board carries a not-ready message.
        if (m_IsReadyContinue)
            m_StartContinueAnimate = false;
        else
            m_StartContinueAnimate = true;
    }
    public void PointExitToContinue()
    {
        m_StartContinueAnimate = false;
        // Hides the board at once; if the ready state holds, CheckContinue shows it again on the
        // next frame.
        m_MessageBoard.gameObject.SetActive(false);
    }
    void AnimatMessageBoard()
    {
        // Toggles the board every amountTime seconds, e.g. 0.5 s shown, 0.5 s hidden.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            m_Isopen = !m_Isopen;
            if (!m_Isopen)
                m_MessageBoard.gameObject.SetActive(false);
            else
                m_MessageBoard.gameObject.SetActive(true);
            timer = amountTime;
        }
    }
    void CheckContinue()
    {
        // Runs every frame. Ready means more than one player and a nonzero m_PlayerColorNumber for
        // every player, where 0 means no color chosen yet.
        if (GameManager.players.Count > 1)
        {
            int coloredCount = 0;
            for (int i = 0; i < GameManager.players.Count; i++)
            {
                if (GameManager.players[i].m_PlayerColorNumber != 0)
                   coloredCount++;
            }
            // coloredCount equals Count only when no player still holds color number 0.
            if (coloredCount == GameManager.players.Count)
            {
                m_CheckAgain = false;
                m_IsReadyContinue = true;
                // Re-activated every frame while ready, which overrides any blink from
                // AnimatMessageBoard.
                m_MessageBoard.gameObject.SetActive(true);
                m_MessageBoard.text = "Ready to play";
                m_Continue.sprite = m_ReadyContinue;
                m_Continue.gameObject.GetComponent<Button>().enabled = true;
            }
            else
            {
                // Hides the board only on the first not-ready frame after a ready one, so a
                // running blink is not cut off on later frames.
                if(!m_CheckAgain)
                {
                    m_MessageBoard.gameObject.SetActive(false);
                    m_CheckAgain = true;
                }
                m_IsReadyContinue = false;
                m_MessageBoard.text = "some one does not choose color";
                m_Continue.sprite = m_NoReadyContinue;
                m_Continue.gameObject.GetComponent<Button>().enabled = false;
                // Stops the ready blink overlay from staying visible after a color is dropped.
                m_continueBack.gameObject.SetActive(false);
            }
        }
        else
        {
            // With zero or one player only the text and flags change here; the sprite and button
            // state are reset in ReSetUI.
            if (!m_CheckAgain)
            {
                m_MessageBoard.gameObject.SetActive(false);
                m_CheckAgain = true;
            }
            m_IsReadyContinue = false;
            m_continueBack.gameObject.SetActive(false);
            m_MessageBoard.text = "Need more players";
        }
    }
    //******
    //游戏最开始和结尾的点击参数
    public void ClickOnQuit()
    {
        PlayClickSound();
        
        Application.Quit();
    }
    public void ClickOnBack()
    {
        PlayClickSound();
        // Back returns to the main page from any of the three sub pages.
        m_MainPage.SetActive(true);
        m_ChoseCars.SetActive(false);
        m_options.SetActive(false);
        m_credits.SetActive(false);
    }
    public void ClickOnOptions()
    {
        PlayClickSound();
        m_MainPage.SetActive(false);
        m_ChoseCars.SetActive(false);
        m_options.SetActive(true);
        m_credits.SetActive(false);
    }
    public void ClickOnCredits()
    {
        PlayClickSound();
        m_MainPage.SetActive(false);
        m_ChoseCars.SetActive(false);
        m_options.SetActive(false);
        m_credits.SetActive(true);
    }
    public void ClickOnPlay()
    {
        PlayClickSound();
        // Options and credits are left unchanged here; they are hidden whenever the main page is
        // reached through Back.
        m_MainPage.SetActive(false);
        m_ChoseCars.SetActive(true);
    }
    //文字框管理
    void AnimationFirstJoin()
    {
        // Same countdown and toggle pattern as AnimatMessageBoard, driving join prompt 0; the next
        // three methods do the same for prompts 1 to 3.
        m_FirstJoinTimer -= Time.deltaTime;
        if(m_FirstJoinTimer<=0)
        {
            m_FirstJoinIsopen = !m_FirstJoinIsopen;
            if (!m_FirstJoinIsopen)
                m_ClickJoins[0].SetActive(false);
            else
                m_ClickJoins[0].SetActive(true);
            m_FirstJoinTimer=m_JoinAmountTime;
        }
    }
    void AnimationSecondJoin()
    {
        m_SecondJoinTimer -= Time.deltaTime;
        if(m_SecondJoinTimer<=0)
        {
            m_SecondJoinIsopen = !m_SecondJoinIsopen;
            if (!m_SecondJoinIsopen)
                m_ClickJoins[1].SetActive(false);
            else
                m_ClickJoins[1].SetActive(true);
            m_SecondJoinTimer = m_JoinAmountTime;
        }
    }
    void AnimationThirdJoin()
    {
        m_ThirdJoinTimer -= Time.deltaTime;
        if(m_ThirdJoinTimer<=0)
        {
            m_ThirdJoinIsopen = !m_ThirdJoinIsopen;
            if (!m_ThirdJoinIsopen)
                m_ClickJoins[2].SetActive(false);
            else
                m_ClickJoins[2].SetActive(true);
            m_ThirdJoinTimer = m_JoinAmountTime;
        }
    }
    void AnimationFourthJoin()
    {
        m_FourthJoinTimer -= Time.deltaTime;
        if(m_FourthJoinTimer<=0)
        {
            m_FourthJoinIsopen = !m_FourthJoinIsopen;
            if (!m_FourthJoinIsopen)
                m_ClickJoins[3].SetActive(false);
            else
                m_ClickJoins[3].SetActive(true);
            m_FourthJoinTimer = m_JoinAmountTime;
        }
    }
    //选择车颜色面板的触发控制
    //head被点击后
    public void ClickOnFirstHead()
    {
        // Stops this panel's join blink, then does the shared join work for panel 1.
        m_FinishFirstJoinAnimation = true;
        ClickOnHeads(1);
    }
    public void ClickOnSecondHead()
    {
        m_FinishSecondJoinAnimation = true;
        ClickOnHeads(2);
    }
    public void ClickOnThirdHead()
    {
        m_FinishThirdJoinAnimation = true;
        ClickOnHeads(3);
    }
    public void ClickOnFouthHead()
    {
        m_FinishFourthJoinAnimation = true;
        ClickOnHeads(4);
    }
    //创造一个新的玩家数据
    void CreateNewPlayer(int playerNumber,int playerUINumber)
    {
        // Records the join order number and the panel it came from; the color number stays 0 until
        // a color is picked.
        PlayerInfor player = new PlayerInfor();
        player.m_PlayerNumber = playerNumber;
        player.m_PlayerUINumber = playerUINumber;
        GameManager.players.Add(player);
    }
    void ClickOnHeads(int UINumber)
    {
        PlayClickSound();
        // Hides the join prompt after its blink has been stopped, so it stays hidden.
        m_ClickJoins[UINumber - 1].SetActive(false);
        // Example: clicking panel 3 and then panel 1 creates (number 1, panel 3) and then (number
        // 2, panel 1); clicking panel 3 again only reopens its color panel.
        if(!m_IsOpenNewPlayers[UINumber-1])
        {
            count++;
            CreateNewPlayer(count, UINumber);
            m_IsOpenNewPlayers[UINumber - 1] = true;
        }
        // The color panel opens on every click, so a player can reopen it to change color.
        m_PlayerColorPanels[UINumber-1].SetActive(true);
    }
    //join被点击后
    public void ClickOnFirstJoin()
    {
        // The join button leads through the head handler, and ClickOnHeads also plays the click
        // sound.
        PlayClickSound();
        m_FinishFirstJoinAnimation = true;
        ClickOnFirstHead();
    }
    public void ClickOnSecondJoin()
    {
        PlayClickSound();
        m_FinishSecondJoinAnimation=true;
        ClickOnSecondHead();
    }
    public void ClickOnThirdJoin()
    {
        PlayClickSound();
        m_FinishThirdJoinAnimation = true;
        ClickOnThirdHead();
    }
    public void ClickOnFouthJoin()
    {
        PlayClickSound();
        m_FinishFourthJoinAnimation = true;
        ClickOnFouthHead();
    }
    //选择颜色界面
    public void ClickOnFirstRed()
    {
        // Arguments are the color index in the panel (0 red ... 3 purple), the panel number (1 to
        // 4) and the stored color number, which is always the index plus one.
        ChoseColorAfterClick(0, 1 , 1);
    }
    public void ClickOnFirstGreen()
    {
        ChoseColorAfterClick(1, 1, 2);
    }
    public void ClickOnFirstBlue()
    {
        ChoseColorAfterClick(2, 1, 3);
    }
    public void ClickOnFirstPurple()
    {
        ChoseColorAfterClick(3, 1, 4);
    }
    public void ClickOnSecondRed()
    {
        ChoseColorAfterClick(0, 2, 1);
    }
    public void ClickOnSecondGreen()
    {
        ChoseColorAfterClick(1, 2, 2);
    }
    public void ClickOnSecondBlue()
    {
        ChoseColorAfterClick(2, 2, 3);
    }
    public void ClickOnSecondPurple()
    {
        ChoseColorAfterClick(3, 2, 4);
    }
    public void ClickOnThirdRed()
    {
        ChoseColorAfterClick(0, 3, 1);
    }
    public void ClickOnThirdGreen()
    {
        ChoseColorAfterClick(1, 3, 2);
    }
    public void ClickOnThirdBlue()
    {
        ChoseColorAfterClick(2, 3, 3);
    }
    public void ClickOnThirdPurple()
    {
        ChoseColorAfterClick(3, 3, 4);
    }
    public void ClickOnFouthRed()
    {
        ChoseColorAfterClick(0, 4, 1);
    }
    public void ClickOnFouthGreen()
    {
        ChoseColorAfterClick(1, 4, 2);
    }
    public void ClickOnFouthBlue()
    {
        ChoseColorAfterClick(2, 4, 3);
    }
    public void ClickOnFouthPurple()
    {
        ChoseColorAfterClick(3, 4, 4);
    }
    void ChoseColorAfterClick(int localColorNumber, int playerUINumber, int playerColorNumber)//uinumber 玩家面板编号，localColorNumber：点击的是第几个颜色
    {
        // Builds a list of the clicked panel's color images, chosen by panel number, so the code
        // below works the same for any panel.
        List<Image> playercolors = new List<Image>();//每个玩家都有的颜色选择面板
        switch (playerUINumber)
        {
            case 1:for (int i = 0; i < m_FirstPlayerColors.Length; i++)
                {
                    playercolors.Add(m_FirstPlayerColors[i]);
                }break;
            case 2:for (int i = 0; i < m_SecondPlayerColors.Length; i++)
                {
                    playercolors.Add(m_SecondPlayerColors[i]);
                }
                break;
            case 3:for (int i = 0; i < m_ThirdPlayerColors.Length; i++)
                {
                    playercolors.Add(m_ThirdPlayerColors[i]);
                }
                break;
            case 4:for (int i = 0; i < m_FourthPlayerColors.Length; i++)
                {
                    playercolors.Add(m_FourthPlayerColors[i]);
                }
                break;
        }
        // A gray image marks a color taken by some player; clicking it only closes the panel.
        if (playercolors[localColorNumber].sprite != m_GrayColor)//如果选择的颜色没被选过
        {
            PlayClickSound();
            PlayCarBreak();
            // Matches players by panel number, not list position, because the list is in join
            // order.
            for (int i = 0; i < GameManager.players.Count; i++)
            {
                if (GameManager.players[i].m_PlayerUINumber == playerUINumber)
                {
                    GameManager.players[i].m_PlayerColorNumber = playerColorNumber;
                }
            }
            // UpDateColorsChosen below repaints every panel, including this image, from the
            // players' current colors.
            playercolors[localColorNumber].sprite = m_GrayColor;
            /*颜色已经被选择*/
            m_PlayerHeads[playerUINumber - 1].sprite = m_PlayerHeadSources[localColorNumber];
            RectTransform playerheadSize = m_PlayerHeads[playerUINumber - 1].GetComponent<RectTransform>();
            // Moves the head 130 left and 5 up and shrinks it to 0.7; PlayerHeadAnimation then
            // flies it back to the origin and regrows it.
            playerheadSize.anchoredPosition = new Vector2(playerheadSize.anchoredPosition.x - 130, playerheadSize.anchoredPosition.y + 5);
            playerheadSize.localScale = new Vector3(0.7f, 0.7f, 1);
            m_DoHeadAnimation[playerUINumber - 1] = true;
            // Repaints all panels from scratch, so a player who switches from red to green frees
            // red: only green stays gray.
            UpDateColorsChosen();
        }
        // Closes the color panel whether or not the click changed the color.
        m_PlayerColorPanels[playerUINumber-1].SetActive(false);//关闭颜色选择面板
    }
    void PlayerHeadAnimation(GameObject head ,float headMoveSpeed,ref bool isDoAnimation)//人物出现的动画
    {
        RectTransform rect = head.GetComponent<RectTransform>();
        // Moves while the head is left of x = -0.1 and above y = 0.1. Each frame x grows by speed
        // × deltaTime and y falls by that step times 0.65 × |y/x|; starting from (-130, 5) the
        // slope is about 0.025.
        if (rect.anchoredPosition.x < -0.1 && rect.anchoredPosition.y > 0.1)
        {
                if (headMoveSpeed > 0)
                {
                    headMoveSpeed -= Time.deltaTime * 500;
                }
                float tanmagic = Mathf.Abs(rect.anchoredPosition.y / rect.anchoredPosition.x) * 0.65f;//tan角度，0.65--控制飞行的路线是往上再往下，或则呈直线下降
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x + Time.deltaTime * headMoveSpeed, rect.anchoredPosition.y - Time.deltaTime * tanmagic * headMoveSpeed);
        }
        else
        {
            // Once either coordinate reaches the 0.1 band the head snaps next to the origin and
            // the animation flag is cleared.
            rect.anchoredPosition = new Vector2(0.01f, -0.01f);
            headMoveSpeed = m_HeadMaxMoveSpeed;
            isDoAnimation = false;
        }
        // Scale grows 0.8 per second, e.g. 0.7 to 1 in about 0.375 s, then holds at 1.01; it only
        // changes while this head's animation flag is set.
        if(rect.localScale.x<1)
        {
            float amount = 0.8f;
            rect.localScale = new Vector3(rect.localScale.x + Time.deltaTime * amount, rect.localScale.y + Time.deltaTime * amount, 1);
        }
        else
        {
            rect.localScale = new Vector3(1.01f,1.01f,1);   
        }
    }
    void DoPlayersHeadAnimation()
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_DoHeadAnimation[i])
            {
                // Each head animates independently; ref lets the call clear the flag for that
                // head.
                PlayerHeadAnimation(m_PlayerHeads[i].gameObject , m_HeadMoveSpeed[i],ref m_DoHeadAnimation[i]);
            }
        }
    }
    void UpDateColorsChosen()
    {
        //重新激活颜色
        for(int i = 0;i<4;i++)
        {
            // First restores every color on every panel, so colors freed by a change become
            // selectable again.
            m_FirstPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_SecondPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_ThirdPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_FourthPlayerColors[i].sprite = m_PlayerColorSources[i];
        }
        //关闭已经被选择的颜色
        for(int i = 0;i<GameManager.players.Count;i++)
        {
            for(int j=0;j<4;j++)
            {
                // Color number j+1 grays index j on all four panels; players still at 0 match no
                // index.
                if(GameManager.players[i].m_PlayerColorNumber-1==j)
                {
                    m_FirstPlayerColors[j].sprite = m_GrayColor;
                    m_SecondPlayerColors[j].sprite = m_GrayColor;
                    m_ThirdPlayerColors[j].sprite = m_GrayColor;
                    m_FourthPlayerColors[j].sprite = m_GrayColor;
           
                }
            }

        }
    }
    //游戏console 调整。
    public void ClickOnContinue()
    {
        // Repeats CheckContinue's checks, since Continue can be clicked before the next Update
        // disables it.
        for(int i = 0 ;i<GameManager.players.Count;i++)
        {
            if (GameManager.players[i].m_PlayerColorNumber == 0)
            {
                MonoBehaviour.print("not finish chossen colors.");
                return;
            }
        }
        // Runs only with at least two players, and only after the loop above has passed.
        if (GameManager.players.Count > 1)//只有2和4的玩家选择界面，所以这里只判断player数量
        {
            PlayClickSound();
            // Must run before AssignMaterial so m_CarMaterial[i] belongs to players[i] in panel
            // order.
            SortPlayers();//重新将玩家数据进行排序
            AssignMaterial();//将颜色材质分配给车辆
            count = 0;
            // Loads the scene at build index 1; the players and materials travel through
            // GameManager.
            Application.LoadLevel(1);
        }
        else
        {
            MonoBehaviour.print("at lest two player");
        }
    }
    public void PointerOverOpenPlayer()
    {
        MonoBehaviour.print("open");
        // Spreads the count buttons; m_GetMaxSpeed makes the slide start from rest.
        m_IsOpened = false;
        m_PLayers_2Button.gameObject.SetActive(true);
        m_Players_4Button.gameObject.SetActive(true);
        m_GetMaxSpeed = true;
    }
    public void PointerOverClosePlayer()
    {
        // Collapses the buttons; the one that is not chosen hides once it arrives.
        m_IsOpened = true;
        m_GetMaxSpeed = true;
    }
    //2或则4个玩家选择界面
    public void ColickOn2Players()
    {
       
        PlayClickSound();
        m_IsTwoPlayer = true;
        // Two-player layout uses panels 1 and 2, moved to x = -40 and 40 and labeled with number
        // sprites 0 and 1 and control sprites 0 and 1.
        m_PlayersPanels[0].SetActive(false);//关闭打的界面
        m_PlayersPanels[1].SetActive(true);//打开小的界面
        m_PlayersPanels[1].GetComponent<RectTransform>().anchoredPosition=new Vector2(-40, m_PlayersPanels[1].GetComponent<RectTransform>().anchoredPosition.y);
        m_PlayersPanels[2].SetActive(true);
        m_PlayersPanels[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(40, m_PlayersPanels[2].GetComponent<RectTransform>().anchoredPosition.y);
        m_PlayersPanels[3].SetActive(false);
        m_PlayerNumbers[1].sprite = m_PlayerNumberSources[0];
        m_PlayerNumbers[2].sprite = m_PlayerNumberSources[1];
        ControlWays[1].sprite = controlWaysSources[0];
        ControlWays[2].sprite = controlWaysSources[1];
        // Changing the player count discards all joins and colors.
        ReSetUI();
    }
    public void ColickOn4Players()
    {
        PlayClickSound();

        m_IsTwoPlayer = false;
        m_PlayersPanels[0].SetActive(true);
        m_PlayersPanels[1].SetActive(true);//打开小的界面
        // Four-player layout puts panels 1 and 2 back at x = 0 and shows all four panels.
        m_PlayersPanels[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, m_PlayersPanels[1].GetComponent<RectTransform>().anchoredPosition.y);
        m_PlayersPanels[2].SetActive(true);
        m_PlayersPanels[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, m_PlayersPanels[2].GetComponent<RectTransform>().anchoredPosition.y);
        m_PlayersPanels[3].SetActive(true);
        for(int i = 0;i<4;i++)
        {
            m_PlayerNumbers[i].sprite = m_PlayerNumberSources[i];
            ControlWays[i].sprite = controlWaysSources[2];//设置都为上下键控制
        }
        ReSetUI();
    }
    void ReSetUI()
    {
        // Clears the shared lists, so any players and materials from a previous visit are dropped.
        GameManager.players.Clear();
        GameManager.m_CarMaterial.Clear();
        m_Continue.sprite = m_NoReadyContinue;
        m_Continue.gameObject.GetComponent<Button>().enabled = false;
        m_MessageBoard.gameObject.SetActive(false);
        m_StartContinueAnimate = false;
        m_IsReadyContinue = false;
        // Restores each panel to its first state: no player, all colors free, gray head at the
        // origin at scale 1, color panel closed, join prompt visible.
        for (int i = 0; i < 4; i++)
        {
            m_IsOpenNewPlayers[i] = false;
            m_FirstPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_SecondPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_ThirdPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_FourthPlayerColors[i].sprite = m_PlayerColorSources[i];
            m_PlayerHeads[i].sprite = m_PlayerGrayHead;
            m_PlayerColorPanels[i].SetActive(false);
            m_ClickJoins[i].SetActive(true);
            RectTransform tempHead = m_PlayerHeads[i].GetComponent<RectTransform>();
            tempHead.anchoredPosition = new Vector2(0, 0);
            tempHead.localScale = new Vector3(1, 1, 1);
        }
        m_FirstJoinIsopen = false;
        m_SecondJoinIsopen = false;
        m_ThirdJoinIsopen = false;
        m_FourthJoinIsopen = false;
        m_FinishFirstJoinAnimation = false; 
        m_FinishSecondJoinAnimation = false;
        m_FinishThirdJoinAnimation = false;
        m_FinishFourthJoinAnimation = false;
        // Prompts restart hidden, with a full interval before the first blink.
        m_FirstJoinTimer = m_SecondJoinTimer = m_ThirdJoinTimer = m_FourthJoinTimer = m_JoinAmountTime;
        // Player numbering restarts at 1.
        count = 0;
    }
    //将玩家数据排序一下
    void SortPlayers()
    {
        // Orders the players ascending by m_PlayerUINumber with pairwise swaps. Entries that get
        // swapped have m_PlayerNumber rewritten to their new index plus 1; the others already hold
        // it from joining.
        for (int i = 0; i < GameManager.players.Count; i++)
        {
            for (int j = i + 1; j < GameManager.players.Count; j++)
            {
                // Example: [(number 1, panel 3), (number 2, panel 1)] swaps once, giving [(1,
                // panel 1), (2, panel 3)].
                if(GameManager.players[i].m_PlayerUINumber>GameManager.players[j].m_PlayerUINumber)
                {
                    PlayerInfor temp = GameManager.players[i];
                    GameManager.players[i] = GameManager.players[j];
                    GameManager.players[i].m_PlayerNumber = i + 1;
                    GameManager.players[j]=temp;
                    GameManager.players[j].m_PlayerNumber=j + 1;
                }
            }
        }
    }
    //将车的颜色材质赋予
    void AssignMaterial()
    {
        for(int i = 0;i <GameManager.players.Count;i++)
        {
            // A player still at color number 0 would index -1 here; ClickOnContinue only calls
            // this after checking that every color is nonzero.
            GameManager.m_CarMaterial.Add(m_materials[GameManager.players[i].m_PlayerColorNumber-1]);
        }
    }
    //audio
    public void PlayClickSound()
    {
        // Each sound effect plays only while the global effects flag is on.
        if (GameManager.isOpenFX)   m_Click.Play();
    }
    public void PlayCarBreak()
    {
        if (GameManager.isOpenFX) m_Car_Break.Play();
    }
    public void PlayMouseOver()
    {
        if (GameManager.isOpenFX) m_MouseOver.Play();
    }
    //sound翻转
    public void ClickOnMusic()
    {
        // Off shows the icon at alpha 0.2, on at alpha 1; the local and global flags are always
        // set together.
        if(m_IsOpenMx)
        {
            Color temp = m_Music.color;
            temp.a = 0.2f;
            m_Music.color = temp;

            GameManager.isOpenMX = false;
            m_IsOpenMx = false;
        }
        else
        {
            Color temp = m_Music.color;
            temp.a = 1f;
            m_Music.color = temp;

            GameManager.isOpenMX = true;
            m_IsOpenMx = true;
        }

    }
    public void ClickOnSoundFX()
    {
        if(m_IsOpenFX)
        {
            Color temp = m_SoundFX.color;
            temp.a = 0.2f;
            m_SoundFX.color = temp;

            GameManager.isOpenFX = false;
            m_IsOpenFX = false;
        }
        else
        {
            Color temp = m_SoundFX.color;
            temp.a = 1f;
            m_SoundFX.color = temp;

            GameManager.isOpenFX = true;
            m_IsOpenFX = true;
        }
    }
    //车选择界面底部光圈动画
    void CarChosePagebackBottomLightAnimation()
    {
        Color temp = m_CarChosePagebackBottomLight.color;
        // Alpha rises 0.2 per second until above 0.99, then falls 0.3 per second until below 0.3,
        // e.g. about 3.5 s up and 2.3 s down.
        if (!m_IsBottomLightGetHigh)
        {
            temp.a += Time.deltaTime * 0.2f;
            if (temp.a > 0.99)
                m_IsBottomLightGetHigh = !m_IsBottomLightGetHigh;
        }
        else
        {
            temp.a -= Time.deltaTime * 0.3f;
            if (temp.a < 0.3f)
                m_IsBottomLightGetHigh = !m_IsBottomLightGetHigh;
        }
        m_CarChosePagebackBottomLight.color = temp;
    }
};
