/*
 * Runs the bookkeeping for a lost game each time the lose screen is enabled. It counts losses so
 * that every seventh one offers the buy-down-level dialog, updates GameSave counters and dialog
 * checks, and grants a fixed 100 gold bonus. It fills the result texts, and shows the doubling
 * button only if a video is ready. save copies the doubled earnings into GameSave.goldX2, and play
 * shrinks the ad panel that OnEnable scaled up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Lose : MonoBehaviour
{
    public Text txtEarnCoin, txtTotalGold, txtBonusGold;
    public GameObject btnX2;
    private int x2gold;
    public GameObject effect;
    public GameObject awds;
    public Text txtNameHero;
    public Image imgHero;

    private void OnEnable()
    {
        if (AWAds.awads.haveSprites())
        {
            awds.transform.localScale = new Vector2(1f, 1f);
            effect.SetActive(true);
        }
       
        // The counter rises on every enable, so the dialog opens on the 7th, 14th, 21st and later
        // multiples of seven.
        GameSave.WritePlayerPrefebsInt("NUM_BUY_DOWN_LEVEL", GameSave.ReadPlayerPrefebsInt("NUM_BUY_DOWN_LEVEL") + 1);
        int num = GameSave.ReadPlayerPrefebsInt("NUM_BUY_DOWN_LEVEL");
        if(num % 7 == 0)
        {
            DialogController.ins.showDialogBuyDownLevel();
        }

        imgHero.sprite = GameSave.getImgHero();
        GameSave.notCallCheckWaitDialog = false;
        GameSave.checkTutorialSSJFirstly();
        GameSave.addNewGame(1);
        GameSave.addLose(1);
        GameSave.checkShowNewGame();
        GameSave.checkRate();
        GameSave.checkWaitDialog();
        GameSave.checkShowWaitDialog();
        controlShowTuttorial();

        GameSave.WritePlayerPrefebsString("RESULT_ENDGAME", "HOME");
        txtEarnCoin.text = GameSave.totalGoldEarn.ToString();
        txtBonusGold.text = "100";
        GameSave.addGold(100);
        // Only the earned gold is doubled, not the 100 bonus: 50 earned gives 100.
        x2gold = GameSave.totalGoldEarn * 2;
        // Read after addGold, so the total already includes the bonus.
        txtTotalGold.text = GameSave.getGold().ToString();
        btnX2.SetActive(GameSave.isReadyVideo());
        txtNameHero.text = GameSave.getNameCharacter();
        GameSave.checkGoldEndGame(GameSave.totalGoldEarn);
    }

    /// <summary>
    /// Shows the lose tutorial at most twice: the first time the screen ever opens, and once more
    /// when the player's gold covers the price of the next SSJ entry.
    /// </summary>
    private void controlShowTuttorial()
    {
        string is1SSJ = GameSave.ReadPlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_1");
        if((is1SSJ == null) || (is1SSJ == string.Empty))
        {
            TutorialController.ins.showObjLose();
            GameSave.WritePlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_1", "YES");
        }

        string is2SSJ = GameSave.ReadPlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_2");
        int current = GameSave.getCurrentSJJ();
        // The entry name is "SSJ" plus the next tier plus getVal's value; with current 1 it starts
        // "SSJ2". The price is looked up on every call, even when both tutorials are already done.
        int price_1 = GameSave.getPlayerWithName("SSJ" + (current + 1) + GameSave.getVal()).price;
        if ((is2SSJ == null) || (is2SSJ == string.Empty))
        {
            // is1SSJ holds the value read before the first block wrote "YES", so the second
            // tutorial can't fire in the same call as the first, only on a later enable.
            if(is1SSJ.Equals("YES"))
            {
                if(GameSave.getGold() >= price_1)
                {
                    TutorialController.ins.showObjLose();
                    GameSave.WritePlayerPrefebsString("APPEAR_TUT_UPGRADE_HERO_2", "YES");
                }
            }
        }
    }

    public void save()
    {
        GameSave.goldX2 = x2gold;
    }

    /// <summary>
    /// This hides the doubling button once no video is ready, as the check in OnEnable does.
    /// </summary>
    public void checkReady()
    {
        if(!GameSave.isReadyVideo())
        {
            btnX2.SetActive(false);
        }
    }

    public void play()
    {
        AWAds.awads.checkreCallGetSprites();
        effect.SetActive(false);
        awds.transform.localScale = Vector2.zero;
    }

}
