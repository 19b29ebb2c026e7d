/*
 * Drives the menu screens by switching GameObjects on and off and changing canvas sort orders,
 * reached through the static ins. On enable it seeds the PlayerPrefs defaults when ISFIRST is
 * missing, then copies the tutorial flags into GameSave and refreshes the advance-mode button.
 * Most open methods record their screen in NAVIGATE_UI before switching panels, and backCoint
 * reads that key to leave the coin screen for the screen that opened it. playNormal and
 * playAdvance set GameSave.gameMode, which picks entries from listBg and listProject.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
    public GameObject objHome, objTransform, objFreeCoin, objCoin, ocjCharacter1, objCharacter2, objChild,
                  objDailyGift, objTop, objSelected, objProfile, objSkill, objPlay, objMission, objLuckyWheel, objReady, objTransform2, objMainPlay,
                  objLoadingFake, objVictory, objLose;
    public BGMController bgmController;
    public Animator animSetting;
    public SettingController setController;

    /// <summary>
    /// Set in Awake; a later instance overwrites it.
    /// </summary>
    public static UIController ins;

    public GameObject tutTransform, objTutSetName, objTutPlay;
    public Text txtDeadLineMission;

    public Canvas canvas;

    public SortingGroup sortLayer;

    public Canvas canvasTop;

    public Image imgBtnAdvance;
    /// <summary>
    /// Each list is indexed only with 0 or 1, so each needs at least two entries: listImgBtnAdvance
    /// by whether advance mode is unlocked, listBg and listProject by GameSave.gameMode.
    /// </summary>
    public List<Sprite> listImgBtnAdvance, listBg, listProject;
  
    private string val_DONE_TUT_HERO = string.Empty;
    private string val_DONE_TUT_UPGRADE = string.Empty;

    private void Awake()
    {
        ins = this;
    }

    private void OnEnable()
    {
        // ISFIRST is written inside this block, so the defaults are seeded once, and again only
        // after PlayerPrefs is wiped (see the K key in Update).
        if(!PlayerPrefs.HasKey("ISFIRST"))
        {
            // A first launch puts the canvases at order 2, below the order 8 that setSorting and
            // returnLayerCanvasTop use.
            sortLayer.sortingOrder = 2;
            canvas.sortingLayerName = "first";
            canvas.sortingOrder = 2;
            canvasTop.sortingOrder = 2;

            GameSave.WritePlayerPrefebsString("LEVEL_1_PASS_FIRST", "NO");
            GameSave.WritePlayerPrefebsInt("NUM_MAP", 0);
            GameSave.WritePlayerPrefebsString("ISNEWMISSION", "NO");
            GameSave.WritePlayerPrefebsString("NAME_MAP", "SPECIAL");

            GameSave.WritePlayerPrefebsString("DONE_TUT_SETNAME", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_UPGRADESKILL", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_PLAY", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_HERO", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_SSJ", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_KAIOKEN", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_ADVANCE", "NO");
            GameSave.WritePlayerPrefebsString("DONE_TUT_DRAGON", "NO");

            GameSave.WritePlayerPrefebsString("ISFIRST", "TRUE");
            GameSave.WritePlayerPrefebsString("CONTROL_MUSIC", "ON");
            GameSave.WritePlayerPrefebsString("CONTROL_SOUND", "ON");
            GameSave.WritePlayerPrefebsString("CONTROL_VIBRATE", "ON");
            GameSave.WritePlayerPrefebsString("FIRSTPLAY", "NO");
            GameSave.WritePlayerPrefebsString("LIKE_PAGE", "NO");
            GameSave.WritePlayerPrefebsString("RATEUS", "NO");
            GameSave.WritePlayerPrefebsString("RESULTGAME", "WIN");
            GameSave.WritePlayerPrefebsString("TYPEHERO", "SONGOKU");
            GameSave.WritePlayerPrefebsString("SHOW_UNLOCK_VEGETA", "NO");
            GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_SONGOKU", 1);
            GameSave.WritePlayerPrefebsInt("NUMBER_SSJ_VEGETA", 1);
            GameSave.WritePlayerPrefebsInt("LV_SELECT_MAXLV", 1);
            GameSave.WritePlayerPrefebsInt("NOTDOWNLEVEL", 0);

            GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_NORMAL", 1);
            GameSave.WritePlayerPrefebsInt("GOKU_LEVEL_PLAY_ADVANCE", 1);
            GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_NORMAL", 1);
            GameSave.WritePlayerPrefebsInt("VEGETA_LEVEL_PLAY_ADVANCE", 1);

            GameSave.WritePlayerPrefebsInt("NUM_DONE_RATE", 1);

            // Unity's int Random.Range excludes the upper bound, so this stores 1 to 4.
            GameSave.WritePlayerPrefebsInt("NUM_MISSIONDAILY", UnityEngine.Random.Range(1, 5));
            GameSave.addPeaceGreen(1);

            // Invoke finds the method by its name string, so renaming delayFirstGame stops the
            // dialog without any compile error.
            Invoke("delayFirstGame", 0.25f);
            GameSave.addArmor(1);
        }
         
        val_DONE_TUT_HERO = GameSave.ReadPlayerPrefebsString("DONE_TUT_HERO");
        val_DONE_TUT_UPGRADE = GameSave.ReadPlayerPrefebsString("DONE_TUT_UPGRADESKILL");

        // Runs on every enable, after the first-launch block has written "NO" to these keys on a
        // first run.
        GameSave.doneStepHero = val_DONE_TUT_HERO.Equals("YES");
        GameSave.doneStepUPgrade = val_DONE_TUT_UPGRADE.Equals("YES");
        GameSave.doneStepSetName = GameSave.ReadPlayerPrefebsString("DONE_TUT_SETNAME").Equals("YES");
        GameSave.resultGame = "WIN";
        // Grows by one on every enable, not only on the first launch.
        GameSave.addNumPlay(1);
        GameSave.isSelectLevelOk = false;
        checkUnlockAdvance();
    }

    public void returnLayerCanvasTop()
    {
        canvasTop.sortingOrder = 8;
    }

    public void setLayerCanasvTop()
    {
        canvasTop.sortingOrder = 2;
    }

    private void delayFirstGame()
    {
        DialogController.ins.showDialogFirstGame();
    }

    public void showTutTransform()
    {
        tutTransform.SetActive(true);
        objTutPlay.SetActive(true);
        objTutSetName.SetActive(false);
    }

    public void showTutSetName()
    {
        tutTransform.SetActive(true);
        objTutPlay.SetActive(false);
        objTutSetName.SetActive(true);
    }

    private void disableAnimSetting()
    {
        // Squashes the settings panel to zero height, which hides it while its object stays
        // active.
        animSetting.gameObject.transform.localScale = new Vector2(1.1f, 0f);
        setController.change();
    }

    private void Update()
    {
        // Checked every frame: K deletes every PlayerPrefs key, so the next enable treats the game
        // as a first launch.
        if(Input.GetKeyDown(KeyCode.K))
        {
            Debug.Log("Delete key");
            PlayerPrefs.DeleteAll();
        }
    }

    public void openShop()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "SHOP");
        disableAnimSetting();
        objChild.SetActive(false);
        objTransform.SetActive(true);
        objTransform2.SetActive(true);
        objTop.SetActive(true);
    }

    public void btnBackHome(GameObject obj)
    {
        // Hides whichever panel is passed in and restores the home view; backCoint passes objCoin.
        obj.SetActive(false);
        objHome.SetActive(true);
        objChild.SetActive(true);
        objTop.SetActive(false);
    }

    public void openLuckyWheel()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "LUCKYWHEEL");
        disableAnimSetting();
        objChild.SetActive(false);
        objLuckyWheel.SetActive(true);
        objTop.SetActive(true);
    }

    public void openMission()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "MISSION");
        disableAnimSetting();
        objChild.SetActive(false);
        objTop.SetActive(true);
        objMission.SetActive(true);
    }

    public void openFreeCoin()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "FREECOIN");
        disableAnimSetting();
        objChild.SetActive(false);
        objFreeCoin.SetActive(true);
        objTop.SetActive(true);
    }

    public void openPlay()
    {
        // Does nothing until the first-launch block has set ISFIRST to TRUE.
        if(GameSave.ReadPlayerPrefebsString("ISFIRST").Equals("TRUE"))
        {
            GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "PLAY");
            disableAnimSetting();
            string hero = GameSave.getTypeHero();
            if (hero.Equals(DEFINE.SONGOKU))
            {
                objChild.SetActive(false);
                objTop.SetActive(false);
                // Goku goes straight to the play panel only after the hero tutorial is done.
                // Otherwise openShop runs, which overwrites NAVIGATE_UI with SHOP.
                if (GameSave.doneStepHero)
                {
                    objTransform.SetActive(false);
                    objTransform2.SetActive(false);
                    objPlay.SetActive(true);
                }
                else
                {
                    openShop();
                }
            }
            else if (hero.Equals(DEFINE.VEGETA))
            {
                // 0 marks Vegeta as locked, and the first launch seeds 1. This branch doesn't
                // check the hero tutorial, and a hero other than the two defined ones opens
                // nothing.
                if (GameSave.ReadPlayerPrefebsInt("NUMBER_SSJ_VEGETA") == 0)
                {
                    DialogController.ins.showDialogUnlockVegeta();
                }
                else
                {
                    objChild.SetActive(false);
                    objTop.SetActive(false);
                    objTransform.SetActive(false);
                    objTransform2.SetActive(false);
                    objPlay.SetActive(true);
                }
            }
        }
    }

    public void openCoin()
    {
        // Records HOME rather than a coin entry, so backCoint from here goes to btnBackHome.
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "HOME");
        disableAnimSetting();
        openCoin_Hanlder();
    }

    /// <summary>
    /// Turns off every menu panel except the coin screen and the top bar, without writing
    /// NAVIGATE_UI, so calling it directly keeps the earlier return target.
    /// </summary>
    public void openCoin_Hanlder() {
        objChild.SetActive(false);
        objTransform.SetActive(false);
        objDailyGift.SetActive(false);
        objFreeCoin.SetActive(false);
        ocjCharacter1.SetActive(false);
        objCharacter2.SetActive(false);
        objCoin.SetActive(true);
        objTop.SetActive(true);
        objTransform2.SetActive(false);
        objProfile.SetActive(false);
        objPlay.SetActive(false);
        objMission.SetActive(false);
        objLuckyWheel.SetActive(false);
        objSkill.SetActive(false);
    }

    /// <summary>
    /// Unlike the other open methods it leaves objChild active.
    /// </summary>
    public void openCharacter()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "CHARACTER");
        disableAnimSetting();
        ocjCharacter1.SetActive(true);
        objCharacter2.SetActive(true);
        objTop.SetActive(true);
    }

    public void openDailGift()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "DAILYGIFT");
        disableAnimSetting();
        objChild.SetActive(false);
        objDailyGift.SetActive(true);
        objTop.SetActive(false);
    }

    public void openProfile()
    {
        GameSave.WritePlayerPrefebsString("NAVIGATE_UI", "PROFILE");
        disableAnimSetting();
        objChild.SetActive(false);
        objProfile.SetActive(true);
        objTop.SetActive(false);
    }

    /// <summary>
    /// Doesn't record NAVIGATE_UI, so a later backCoint returns to whatever screen was recorded
    /// before.
    /// </summary>
    public void openSkill()
    {
        objTransform.SetActive(false);
        objTransform2.SetActive(false);
        objSkill.SetActive(true);
    }

    public void backCoint()
    {
        string name = GameSave.ReadPlayerPrefebsString("NAVIGATE_UI");
        objCoin.SetActive(false);
        // A value that matches no case leaves every panel hidden once objCoin is off.
        switch(name)
        {
            case "SHOP":
                openShop();
                break;
            case "FREECOIN":
                openFreeCoin();
                break;
            case "HOME":
                btnBackHome(objCoin);
                break;
            case "CHARACTER":
                openCharacter();
                break;
            case "DAILYGIFT":
                openDailGift();
                break;
            case "PROFILE":
                openProfile();
                break;
            case "PLAY":
                // Returning to PLAY re-runs openPlay's hero checks, which may open the shop or the
                // Vegeta dialog instead.
                openPlay();
                break;
            case "MISSION":
                openMission();
                break;
            case "LUCKYWHEEL":
                openLuckyWheel();
                break;
        }
    }

    public void openNormal()
    {
        objLose.SetActive(false);
        objVictory.SetActive(false);
        objChild.SetActive(true);
        objHome.SetActive(true);
    }

    public void openMainPlay()
    {
        objHome.SetActive(false);
        objMainPlay.SetActive(true);
    }

    public void openWin()
    {
        objMainPlay.SetActive(false);
        objVictory.SetActive(true);
    }

    public void openLose()
    {
        objMainPlay.SetActive(false);
        objLose.SetActive(true);
    }

    public void buyDownLevel()
    {
        GameSave.WritePlayerPrefebsInt("NOTDOWNLEVEL", 1);
    }

    public void NavigateLoadingFake(bool check)
    {
        objLoadingFake.SetActive(check);
    }

    public void reCallVideo()
    {
        Debug.Log("recallVideo ....");
        AdsManager.adsManager.initializeRewardAds();
        UnityAds.unityAds.callStart();
    }

    public void getFree()
    {
        GameSave.addGold(10000000);
        // Top's gold display is refreshed only when a Top instance exists.
        if (Top.ins != null) Top.ins.getCurrentGold();
    }

    public void unlockAll()
    {
        GameSave.WritePlayerPrefebsString("DONE_TUT_PLAY", "YES");
        GameSave.WritePlayerPrefebsString("MAX_LEVEL", "YES");
    }

    public void doneTutHero()
    {
        GameSave.doneStepHero = true;
        GameSave.WritePlayerPrefebsString("DONE_TUT_HERO", "YES");
    }

    public void doneTutSetName()
    {
        GameSave.doneStepSetName = true;
        GameSave.WritePlayerPrefebsString("DONE_TUT_SETNAME", "YES");
    }

    public void doneTutUpgrade()
    {
        GameSave.doneStepUPgrade = true;
        GameSave.WritePlayerPrefebsString("DONE_TUT_UPGRADESKILL", "YES");
        Debug.Log("read: " + GameSave.ReadPlayerPrefebsString("DONE_TUT_UPGRADESKILL"));
    }

    /// <summary>
    /// The overload with no arguments raises the main canvas to order 8 and the sorting group to 6;
    /// the int overload sets only the sorting group.
    /// </summary>
    public void setSorting()
    {
        canvas.sortingLayerName = "first";
        canvas.sortingOrder = 8;
        sortLayer.sortingOrder = 6;
    }

    public void setSorting(int id)
    {
        sortLayer.sortingOrder = id;
    }

    public void saveMapSelected(int id)
    {
        GameSave.numMapSelect = id;
        Debug.Log("id: " + id);
    }

    public void setCanvasTop(int id)
    {
        canvasTop.sortingOrder = id;
    }

    public void playNormal()
    {
        // false picks normal mode, index 0 of listBg and listProject; playAdvance sets true, index
        // 1.
        GameSave.gameMode = false;
        openPlay();
    }

    public void playAdvance()
    {
        // Advance mode needs an SSJ tier of at least 2, the same test getSpriteBtnAdvance uses for
        // the button. Below that, only an alert is shown.
        if (GameSave.getCurrentSJJ() >= 2)
        {
            GameSave.gameMode = true;
            openPlay();
        }
        else DialogController.ins.showDialogAlertAdvanceMode();
    }

    public void checkUnlockAdvance()
    {
        // Called from OnEnable, so the sprite reflects the tier as of the last enable unless this
        // is called again.
        imgBtnAdvance.sprite = getSpriteBtnAdvance();
    }

    Sprite getSpriteBtnAdvance()
    {
        if (GameSave.getCurrentSJJ() >= 2)
        {
            return listImgBtnAdvance[1];
        }
        return listImgBtnAdvance[0];
    }

    public Sprite getSpritesBackground()
    {
        if(!GameSave.gameMode)
        {
            return listBg[0];
        }
        return listBg[1];
    }

    public Sprite getSpritesProject()
    {
        if (!GameSave.gameMode)
        {
            return listProject[0];
        }
        return listProject[1];
    }
}
