/*
 * Drives one level-select button: shows whether the level is unlocked, shows its earned stars, and
 * starts the level when clicked. SetLevelNum takes the level number from the GameObject name,
 * reads the saved star count and calls UpdateGui, which writes the count back to PlayerPrefs and
 * sets the three star sprites. A click makes this the current level, refreshes every level button,
 * fades out the GUI, then shows the difficulty panel on the first choice or loads the level
 * directly.
 */
using UnityEngine;

public class LevelGui : MonoBehaviour
{
    public const string STAR_ON = "Star copy";
    public const string STAR_OFF = "StarGreyed";
    private const string STAR_SAVE = "LevelStars";

    private const string SPRITE_SELECTED = "NormalSmallLevelButton";
    private const string SPRITE_NORMAL = "SmallLevelButtonHovered";

    private const float TWEEN_SCALE = 1.2f;
    private const float TWEEN_TIME = 0.4f;

    public int LevelNum;
    public float TimeToComplete;
    public float PractiseTimeToComplete;
    

    private UIButton _imageButton;
    [SerializeField]
    private UILabel _label;
    private TweenScale _tweenScale;
    [SerializeField]
    private UISprite _star1, _star2, _star3;
    public bool IsUnlocked
    {
        // A level counts as unlocked when the unlocked count has reached its number, so a count of
        // 3 unlocks levels 1 to 3.
        get { return ALRORIOSingleton<P_Levels>.I.LevelUnlockedCnt >= LevelNum; }
    }
    public int Stars;
    private Vector3 _defaultScale;
    [SerializeField]
    public float Star2Time, Star3Time;
   
	[SerializeField]
    public ParkingChecker.TypeOfParking ParkingType;

    private void Awake()
    {
        _imageButton = GetComponentInChildren<UIButton>();
        _label = GetComponentInChildren<UILabel>();
        LevelButtonMessage le =GetComponentInChildren<LevelButtonMessage>();
        le.OnLevelDoubleClick +=
            delegate
            {
               ALRORIOSingleton<P_Levels>.I.CurrentLevelCnt = LevelNum;
               ALRORIOSingleton<P_Levels>.I.UpdateAllLevelGui();
               ALRORIOSingleton<GuiManager>.I.FadeOutAll();

                    if (!ALRORIOSingleton<P_Difficulty>.I.selectedDifficultyBefore)
               {      
                ALRORIOSingleton<GuiManager>.I.FadeInAShitTone(GuiALRORIO<P_Difficulty>.PT);
               }

            else
               {
                ALRORIOSingleton<P_Levels>.I.LoadSelectedLevel();
                    }     
           };
        // The single-click event gets the double-click handlers added above, so either click type
        // does the same thing.
        le.OnLevelSingleClick += le.OnLevelDoubleClick;

        _defaultScale = transform.localScale;
    }
	
 
    public void UpdateGui()
    {
        if (IsUnlocked)
        {
                _imageButton.isEnabled = true;
                _label.enabled = true;
                
        }
        else
        {
                _imageButton.isEnabled = false;
                _label.enabled = false;
               
        }
        

        // Saves under the level-specific key, for example "LevelStars7", so each UpdateGui call
        // stores the current star count.
        PlayerPrefs.SetInt(STAR_SAVE + LevelNum, Stars);
        // Any value outside 0 to 3 matches no case and leaves the sprites unchanged.
        switch (Stars)
        {
            case 0: _star1.spriteName = STAR_OFF;
                    _star2.spriteName = STAR_OFF;
                    _star3.spriteName = STAR_OFF;
                    break;
            case 1:
                _star1.spriteName = STAR_ON;
                _star2.spriteName = STAR_OFF;
                _star3.spriteName = STAR_OFF;
                break;
            case 2:
                _star1.spriteName = STAR_ON;
                _star2.spriteName = STAR_ON;
                _star3.spriteName = STAR_OFF;
                break;
            case 3:
                _star1.spriteName = STAR_ON;
                _star2.spriteName = STAR_ON;
                _star3.spriteName = STAR_ON;
                break;

        }
    }

    public void SetLevelNum()
    {
        // The GameObject must be named with a plain integer such as "7"; any other name makes
        // int.Parse throw.
        LevelNum = int.Parse(gameObject.name);
        _label.text = LevelNum.ToString();
        Stars = PlayerPrefs.GetInt(STAR_SAVE + LevelNum, 0);
        UpdateGui();
    }
}
