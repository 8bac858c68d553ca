/*
 * Runs a ladder of six reward boxes, and only the box whose index equals the saved "currentBox"
 * value can be pressed. Each box keeps its press count in PlayerPrefs under "totalClick" plus its
 * index. It reads its required count and coin reward from the Text fields at that index. Buy1
 * counts a press directly, while Buy counts one only after calling an interstitial, and only when
 * the network check passes and "showqc" is 0. When a count reaches its requirement, the reward is
 * added to "coinAchived", "currentBox" moves on, and the next box's count is reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeGold : MonoBehaviour
{
    /// <summary>
    /// Loops run to buyBtn.Length and use that index on the other three arrays, so each of them
    /// must be at least as long.
    /// </summary>
    public Button[] buyBtn = new Button[6];
    public Text[] totalClick = new Text[6];
    public Text[] clickRequier = new Text[6];
    public Text[] coinExchange = new Text[6];

    public GameObject adsNotAvailable;
    public Text fistLine;
    public Text secondLine;
    public static FreeGold freeGold;
    public static FreeGold _freeGold;
    GoogleAdsDemo ggAds;

    void Awake()
    {
        for (int a = 0; a < buyBtn.Length; a++)
        {
            // A box that was never saved reads as 0, since GetInt falls back to 0 for a missing
            // key.
            totalClick[a].text = PlayerPrefs.GetInt("totalClick" + a.ToString()).ToString();
        }
        ggAds = FindObjectOfType<GoogleAdsDemo>();
    }
    void Update()
    {
        // This is redone every frame, so a change to "currentBox" shows at once; once it passes
        // the last index, no button stays enabled.
        for (int a = 0; a < buyBtn.Length; a++)
        {
           if (PlayerPrefs.GetInt("currentBox") == a)
             {
                 buyBtn[a].interactable = true;
             }
             else
             {
                 buyBtn[a].interactable = false;
             }
        }
    }
    public void Buy1()
    {
        for (int a = 0; a < buyBtn.Length; a++)
        {
            if (PlayerPrefs.GetInt("currentBox") == a)
            {
                // The clickRequier and coinExchange texts must hold plain integers, or int.Parse
                // throws; presses past the requirement are ignored.
                if(PlayerPrefs.GetInt("totalClick" + a.ToString()) < int.Parse(clickRequier[a].text))
                {
                    PlayerPrefs.SetInt("totalClick" + a.ToString(), PlayerPrefs.GetInt("totalClick" + a.ToString()) + 1);
                    totalClick[a].text = PlayerPrefs.GetInt("totalClick" + a.ToString()).ToString();
                    // Example: with a requirement of 3, a count of 2 becomes 3, so "currentBox"
                    // goes from 0 to 1 and this box's reward is added to the coins.
                    if (PlayerPrefs.GetInt("totalClick" + a.ToString()) == int.Parse(clickRequier[a].text))
                    {
                        PlayerPrefs.SetInt("currentBox", PlayerPrefs.GetInt("currentBox") + 1);
                        PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + int.Parse(coinExchange[a].text));
                        MoreCoin.moreCoin.coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
                        // Only the box at the new "currentBox" index matches, so just that one is
                        // reset; after the last box, none matches.
                        for (int k = 0; k < buyBtn.Length; k++)
                        {
                            if (PlayerPrefs.GetInt("currentBox") == k)
                            {
                                // The next box starts at -1: the loop goes on to it in this same
                                // press, which brings it to 0.
                                PlayerPrefs.SetInt("totalClick" + k.ToString(), -1);
                                totalClick[k].text = PlayerPrefs.GetInt("totalClick").ToString();
                            }
                        }
                    }
                }
            }
        }
    }
    public void Buy()
    {
        // The rewarded path needs both a live connection and "showqc" at 0; otherwise one of the
        // two notices below is shown and no press is counted.
        if(TestNetWorkConnect.current.checkNet && PlayerPrefs.GetInt("showqc") == 0)
        {
            // The press is counted in this same call, right after ShowIn returns.
            ggAds.ShowIn();
            for (int a = 0; a < buyBtn.Length; a++)
            {
                if (PlayerPrefs.GetInt("currentBox") == a)
                {
                    if (PlayerPrefs.GetInt("totalClick" + a.ToString()) < int.Parse(clickRequier[a].text))
                    {
                        PlayerPrefs.SetInt("totalClick" + a.ToString(), PlayerPrefs.GetInt("totalClick" + a.ToString()) + 1);
                        totalClick[a].text = PlayerPrefs.GetInt("totalClick" + a.ToString()).ToString();
                        if (PlayerPrefs.GetInt("totalClick" + a.ToString()) == int.Parse(clickRequier[a].text))
                        {
                            PlayerPrefs.SetInt("currentBox", PlayerPrefs.GetInt("currentBox") + 1);
                            PlayerPrefs.SetInt("coinAchived", PlayerPrefs.GetInt("coinAchived") + int.Parse(coinExchange[a].text));
                            MoreCoin.moreCoin.coin.text = PlayerPrefs.GetInt("coinAchived").ToString();
                            for (int k = 0; k < buyBtn.Length; k++)
                            {
                                if (PlayerPrefs.GetInt("currentBox") == k)
                                {
                                    PlayerPrefs.SetInt("totalClick" + k.ToString(), -1);
                                    totalClick[k].text = PlayerPrefs.GetInt("totalClick").ToString();
                                }
                            }
                        }
                    }
                }
            }
        }
        else if(!TestNetWorkConnect.current.checkNet)
        {
            adsNotAvailable.SetActive(true);
            fistLine.text = "NO INTERNET";
            fistLine.fontSize = 25;
            secondLine.text = "Pls check your connection";
            secondLine.fontSize = 13;
        }
        else if(PlayerPrefs.GetInt("showqc") != 0)
        {
            adsNotAvailable.SetActive(true);
            fistLine.text = "PLAY AGAIN";
            fistLine.fontSize = 25;
            secondLine.text = "Come back later";
            secondLine.fontSize = 13;
        }
        // This runs on every path, so the rewarded press works once until something sets "showqc"
        // back to 0; a new interstitial is also requested for the next call.
        PlayerPrefs.SetInt("showqc", 1);
        GoogleMobileAdsDemoScript._adMob.RequestInterstitial();
    }
    public void Back()
    {
        gameObject.SetActive(false);
    }
}
