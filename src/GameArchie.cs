/*
 * Holds one achievement's definition and its progress count. The six-argument constructor loads
 * progress right away, and getMaxPercent, getPercent and getFIll then measure done against
 * amountMustDone. Progress reaches storage only through saveData or resetPercent, which write the
 * whole object as JSON under code; changing done by itself leaves PlayerPrefs untouched.
 */
using LitJson;
using System;
using UnityEngine;

/// <summary>
/// Achievement record. Its progress count is read from the PlayerPrefs key named by code: the int
/// that the GameSave counters write there, or the JSON record that saveData writes under that key.
/// </summary>
public class GameArchie {
    public GameArchie() { }
    public GameArchie(string code)
    {
        this.code = code;
    }
    public GameArchie(string _type, string _nameENG, string _code, int _amountMustDone, string _rewardGoldDiamond,int _rewardExp)
    {
        this.type = _type;
        this.nameENG = _nameENG;
        this.code = _code;
        this.amountMustDone = _amountMustDone;
        this.rewardGoldDiamond = _rewardGoldDiamond;
        this.rewardExp = _rewardExp;
        getDone();
    }

    public string type { get; set; }
    public string nameENG { get; set; }
    public string code { get; set; }
    public int amountMustDone { get; set; }
    public int done { get; set; }
    public string rewardGoldDiamond { get; set; }
    public int rewardExp { get; set; }

    public string getCode()
    {
        return code;
    }

    public string getType()
    {
        return type;
    }

    public void getDone()
    {
        string myJson = PlayerPrefs.GetString(code);
        // An empty string means no JSON record is stored under code, so the int counter is read
        // instead, and a missing key gives 0. Otherwise the JSON is parsed as a whole GameArchie
        // and only its done is kept.
        done = myJson == "" ? PlayerPrefs.GetInt(code) : JsonMapper.ToObject<GameArchie>(myJson).done;
    }

    public bool getMaxPercent()
    {
        if (done >= amountMustDone)
        {
            return true;
        }
        return false;
    }

    public string getPercent()
    {
        if (done < amountMustDone)
        {
            return done + "/" + amountMustDone;
        }
        // The shown count is capped: done 12 of 10 displays "10/10".
        return amountMustDone + "/" + amountMustDone;
    }

    public string resetPercent()
    {
        done = 0;
        Debug.Log("amout: " + amountMustDone);
        saveData();
        return done + "/" + amountMustDone;
    }

    public float getFIll()
    {
        // Not capped: 3 of 10 gives 0.3, but 12 of 10 gives 1.2.
        return ((float)done / amountMustDone);
    }

    public void saveData()
    {
        string myJson = JsonMapper.ToJson(this);
        PlayerPrefs.SetString(code, myJson);
    }

    public string getName()
    {
        return nameENG;
    }

    public string getRewardGoldDiamond()
    {
        // Keeps only the text before the first underscore; a value with no underscore comes back
        // whole.
        return rewardGoldDiamond.Split('_')[0];
    }

    public int getRewardExp()
    {
        return rewardExp;
    }
}
