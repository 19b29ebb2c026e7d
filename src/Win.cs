/*
 * Handles a won game each time the victory screen is enabled. It updates GameSave counters and
 * dialog checks, counts a win, grants a fixed 200 gold bonus, and fills the result texts. Unlike
 * the lose screen it leaves GameSave.notCallCheckWaitDialog alone and runs neither the
 * buy-down-level counter nor the tutorial check. save copies the doubled earnings into
 * GameSave.goldX2, and play shrinks the ad panel that OnEnable scaled up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Win : MonoBehaviour
{
    public Text txtEarnCoin;
    public Text txtBonusCoin;
    public Text txtTotalGold;
    public GameObject btnX2;
    private int goldx2;
    public GameObject effect;
    public GameObject awds;
    public Text txtNameHero;
    public Image imgHero;

    void OnEnable()
    {
        if (AWAds.awads.haveSprites())
        {
            awds.transform.localScale = new Vector2(1f, 1f);
            effect.SetActive(true);
        }
        
        imgHero.sprite = GameSave.getImgHero();
        GameSave.checkTutorialSSJFirstly();
        GameSave.addNewGame(1);
        GameSave.checkShowNewGame();
        GameSave.addWin(1);
        GameSave.checkRate();
        GameSave.checkWaitDialog();
        GameSave.checkShowWaitDialog();
        GameSave.WritePlayerPrefebsString("RESULT_ENDGAME", "HOME");
        txtEarnCoin.text = GameSave.totalGoldEarn.ToString();
        txtBonusCoin.text = "200";
        GameSave.addGold(200);
        // Read after addGold, so the total includes the 200 bonus.
        txtTotalGold.text = GameSave.getGold().ToString();
        // Only the earned gold is doubled, not the bonus: 30 earned gives 60.
        goldx2 = GameSave.totalGoldEarn * 2;
        btnX2.SetActive(GameSave.isReadyVideo());
        txtNameHero.text = GameSave.getNameCharacter();
        GameSave.checkGoldEndGame(GameSave.totalGoldEarn);
    }

    public void save()
    {
        GameSave.goldX2 = goldx2;
    }

    public void checkReady()
    {
        // Can only hide the button; once hidden, only the next OnEnable can show it again.
        if (!GameSave.isReadyVideo())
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
