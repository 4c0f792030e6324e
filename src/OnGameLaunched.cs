/*
 * Runs startup when the game launches. It starts the analytics and attribution SDKs, covers the
 * screen with the fader, seeds the free-gift time, and broadcasts DoReset then DoStartHome. It
 * then patches save data holding only three unlocked-skin lists, applies saved ad and pack
 * purchases, and checks the five-day daily reward chain. ShowReward stamps the reward day, opens
 * the reward panel with input blocked, and installs callbacks that grant coins or a skin, save,
 * and unblock the UI.
 */
using DG.Tweening;
using GameAnalyticsSDK;
using KHD;
using System.Collections.Generic;
using UnityEngine;

public class OnGameLaunched : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener("OnGameLaunched", Execute);
    }

    void Execute()
    {
        GameAnalytics.Initialize();
        
        AppsFlyer.setAppsFlyerKey(GameController.Instance.socialManager.appFlyerKey);
        AppsFlyer.setIsDebug(true);

        AppsFlyer.setAppID(Application.identifier);
        AppsFlyer.init(GameController.Instance.socialManager.appFlyerKey);

        SingletonCrossSceneAutoCreate<FlurryAnalytics>.Instance.SetAppVersion(Application.version);
        SingletonCrossSceneAutoCreate<FlurryAnalytics>.Instance.StartSession(
            GameController.Instance.socialManager.flurryiOSKey,
            GameController.Instance.socialManager.flurryAndroidKey,
            true
        );

        GameController.Instance.ui.fader.Alpha = 1f;

        // 첫 무료 스킨 지급시간 설정
        if (GameController.Instance.Data.freeGiftTime == string.Empty)
        {
            // An empty freeGiftTime is set to the current UnbiasedTime, so the first free gift
            // counts from this launch.
            GameController.Instance.Data.freeGiftTime = UnbiasedTime.Instance.Now().ToString();
        }

        // 초기화 완료 메시지 알림
        Messenger.Broadcast("DoReset");

        // 홈으로 시작
        Messenger.Broadcast("DoStartHome");

        // 1.6 이전 데이터 을 위한 스킨해금 이슈 리졸브
        if (GameController.Instance.Data.unlockedSkins.Count == 3)
        {
            // Save data with exactly three skin lists gets a fourth list prefilled with sixteen
            // pack ids; any other count adds nothing.
            GameController.Instance.Data.unlockedSkins.Add(new UnlockedSkinList() {
                ids = new List<string>()
                {
                    "Pack0", "Pack1", "Pack4", "Pack5", "Pack2", "Pack3", "Pack6", "Pack7", "Pack8", "Pack9",
                    "Pack10", "Pack11", "Pack12", "Pack13", "Pack14", "Pack15"
                }
            });
        }

        // 광고 제거 또는 배너 광고 가능인지 
        if (GameController.Instance.Data.noads)
        {
            GameController.Instance.HideAds();
        }
        else
        {
            GameController.Instance.adsManager.ShowBanner();
        }       

        // 구매 팩 해금
        if (GameController.Instance.Data.snakePack0Purchased)
        {
            // Packs bought earlier are unlocked again in the shop on every launch, based on the
            // saved flags.
            GameController.Instance.ui.shopUI.UnlockSnakePack(0);
        }
        if (GameController.Instance.Data.snakePack1Purchased)
        {
            GameController.Instance.ui.shopUI.UnlockSnakePack(1);
        }
        if (GameController.Instance.Data.snakePack2Purchased)
        {
            GameController.Instance.ui.shopUI.UnlockSnakePack(2);
        }

        // 일일 보상 지급 체크
        PlayerData d = GameController.Instance.Data;

        // Day 0 opens more than 24 hours after the first play. Day n opens when day n - 1 is
        // stamped and more than 24 hours have passed since that stamp. For example, first playing
        // at 10:00 and relaunching 25 hours later opens day 0.
        if (d.dailyRewarded[0] == string.Empty)
        {
            if ((UnbiasedTime.Instance.Now() - d.firstPlayedDate.ToDateTime()).TotalHours > 24)
            {
                ShowReward(0);
            }
        }
        // ShowReward stamps the current time, so a later check in this sequence sees under 24
        // hours, and at most one reward opens per launch.
        if (d.dailyRewarded[1] == string.Empty && d.dailyRewarded[0] != string.Empty)
        {
            if ((UnbiasedTime.Instance.Now() - d.dailyRewarded[0].ToString().ToDateTime()).TotalHours > 24)
            {
                ShowReward(1);
            }
        }
        if (d.dailyRewarded[2] == string.Empty && d.dailyRewarded[1] != string.Empty)
        {
            if ((UnbiasedTime.Instance.Now() - d.dailyRewarded[1].ToString().ToDateTime()).TotalHours > 24)
            {
                ShowReward(2);
            }
        }
        if (d.dailyRewarded[3] == string.Empty && d.dailyRewarded[2] != string.Empty)
        {
            if ((UnbiasedTime.Instance.Now() - d.dailyRewarded[2].ToString().ToDateTime()).TotalHours > 24)
            {
                ShowReward(3);
            }
        }
        if (d.dailyRewarded[4] == string.Empty && d.dailyRewarded[3] != string.Empty)
        {
            if ((UnbiasedTime.Instance.Now() - d.dailyRewarded[3].ToString().ToDateTime()).TotalHours > 24)
            {
                ShowReward(4);
            }
        }
    }


    /// <summary>
    /// Stamps the day before the player makes any choice; player data is saved only inside the
    /// reward callbacks below.
    /// </summary>
    private void ShowReward(int day)
    {
        GameController.Instance.Data.dailyRewarded[day] = UnbiasedTime.Instance.Now().ToString();

        GameController.Instance.ui.Block();

        GameController.Instance.ui.dailyRewardUI.Active = day;

        // The panel appears half a second later, while input is already blocked.
        DelayedCaller.DelayedCall(0.5f, () =>
        {
            GameController.Instance.soundManager.PlaySound("Unlock");
            GameController.Instance.ui.dailyRewardUI.Show();
        });

        // Day 4 grants a skin roll instead of coins, so the ads button is hidden and the skin
        // popup opens after one second.
        if (day == 4)
        {
            GameController.Instance.ui.dailyRewardUI.adsButton.gameObject.SetActive(false);

            DelayedCaller.DelayedCall(1f, () =>
            {
                GameController.Instance.ui.skinPopupUI.Show();

                // 스킨 롤이 끝났을때 혹시 90%, 100% 해금이 되었는지 체크해야 함
                GameController.Instance.ui.skinPopupUI.OnRollFinished = (skinData) =>
                {
                    // With every shop skin unlocked nothing is granted; only input is released.
                    if (GameController.Instance.ui.shopUI.AllUnlocked)
                    {
                        GameController.Instance.ui.DisBlock();
                        return;
                    }

                    // Picks category 0 by default, 1 when category 0 is full, and 2 whenever
                    // category 1 is full, with the last check overriding the first. For example,
                    // if only category 1 is full, the result is 2.
                    int index = 0;

                    if (GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(0).AllUnlocked)
                    {
                        index = 1;
                    }
                    if (GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(1).AllUnlocked)
                    {
                        index = 2;
                    }

                    GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(index).UnlockSkin(skinData);
                    GameController.Instance.Data.unlockedSkins[index].Add(skinData.id);
                    GameController.Instance.dataManager.SavePlayerData();

                    GameController.Instance.ui.DisBlock();
                };
            });
        }
        else
        {
            GameController.Instance.ui.dailyRewardUI.OnCloseClicked = () =>
            {
                // Closing grants the day's coins from balanceData. For example, day 2 adds
                // dailyRewardsCoin[2]. The coins are reported and saved.
                GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.dailyRewardsCoin[day], "DailyReward", "Coin");

                GameController.Instance.Coin += GameController.Instance.balanceData.dailyRewardsCoin[day];
                GameController.Instance.dataManager.SavePlayerData();
               
                GameController.Instance.ui.DisBlock();
            };

            GameController.Instance.ui.dailyRewardUI.OnAdsRewarded = () =>
            {
                // Watching the ad grants the day's coins plus dailyRewardAdCoin, reported as a
                // single resource event.
                GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Coin", GameController.Instance.balanceData.dailyRewardsCoin[day] + GameController.Instance.balanceData.dailyRewardAdCoin, "DailyReward", "Coin");

                GameController.Instance.Coin += GameController.Instance.balanceData.dailyRewardsCoin[day] + GameController.Instance.balanceData.dailyRewardAdCoin;
                GameController.Instance.dataManager.SavePlayerData();
            
                GameController.Instance.ui.DisBlock();
            };
        }
    }
}
