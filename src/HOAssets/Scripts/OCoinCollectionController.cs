/*
 * Handles one collectible O-Coin, keyed by the GameObject's name in
 * GameManager.Instance.State.OCoins, a dictionary of collected flags. On Start the coin and its
 * optional shadow are hidden if the flag is already true. A click with no inventory item held sets
 * the flag and counts the current chapter's uncollected coins. It then shows the found message and
 * any milestone achievement, and hides the coin. The chapter count comes from a fixed list of coin
 * names per chapter in GetCoinsRemainingInChapter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OCoinCollectionController : MonoBehaviour
{
    /// <summary>
    /// Optional second object, such as a shadow sprite, that is shown and hidden with the coin;
    /// left null it is ignored.
    /// </summary>
    public GameObject Shadow;

	// Use this for initialization
	void Start ()
    {
        // The object's name must match a key in OCoins; a mismatch is logged with the enclosing
        // HOScene's name.
        if (!GameManager.Instance.State.OCoins.ContainsKey(this.gameObject.name))
        {
            Debug.LogError("Invalid OCoin name in scene " + gameObject.GetComponentInParent<HOScene>().SceneName);
        }

        // The ternary is a negation: a coin already collected in the saved state stays hidden, and
        // an uncollected one is shown.
        gameObject.SetActive(GameManager.Instance.State.OCoins[this.gameObject.name] ? false : true);

        if(Shadow != null)
        {
            Shadow.SetActive(GameManager.Instance.State.OCoins[this.gameObject.name] ? false : true);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    void OnMouseUpAsButton()
    {
        // Holding an inventory item turns the click into a failed use: the item goes back, a
        // refusal line is queued and the coin is not collected.
        if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
        {
            GameManager.Instance.HUD.ReturnSelectedItem();
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
        }
        else
        {
            if (GameManager.Instance.State.OCoins.ContainsKey(this.gameObject.name))
            {
                // The flag is set before counting, so the coin just found is already subtracted
                // from the chapter total below.
                GameManager.Instance.State.OCoins[this.gameObject.name] = true;              
                
                // Integer division pairs levels into chapters: levels 1 and 2 give chapter 0,
                // levels 3 and 4 give chapter 1, and level 5 gives chapter 2.
                int currentChapter = (GameManager.Instance.State.ActiveLevel - 1) / 2;
                int numCoinsInChapter = GetCoinsRemainingInChapter(currentChapter);
                // For example, 3 left gives "3 still remaining in this chapter"; zero, including
                // the default case, gives the all-found text.
                string chapterRemainText = numCoinsInChapter > 0 ? numCoinsInChapter.ToString() + " still remaining in this chapter" : "All O-Coins found in this chapter!";

                // display the AchievementPanel
                GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayOCoin("Keen Eye!",
                                                                                                                  "O-Coin found! " + GameManager.Instance.State.FoundOCoins + "/" + GameManager.Instance.State.TotalOCoins + " collected",
                                                                                                                  chapterRemainText);
                
                // display achievements
                if (GameManager.Instance.State.FoundOCoins == 5)
                {
                    // Equality checks fire a milestone only on the click that brings FoundOCoins
                    // to exactly 5, 20, 40 or 55, and the else-if chain shows at most one per
                    // click.
                    GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Collected 5 O-Coins");
                }
                else if (GameManager.Instance.State.FoundOCoins == 20)
                {
                    GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Collected 20 O-Coins");
                }
                else if (GameManager.Instance.State.FoundOCoins == 40)
                {
                    GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Collected 40 O-Coins");
                }
                else if (GameManager.Instance.State.FoundOCoins == 55)
                {
                    GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Collected all 55 O-Coins");
                }

                // An inactive object gets no more mouse events, so the coin can't be clicked
                // again; its shadow is hidden with it.
                gameObject.SetActive(false);

                if (Shadow != null)
                {
                    Shadow.SetActive(false);
                }
            }
            else
            {
                Debug.LogError("Invalid OCoin name in scene " + gameObject.GetComponentInParent<HOScene>().SceneName);
            }
        }
    }

    /// <summary>
    /// Subtracts the chapter's collected coins from its fixed coin count, with Convert.ToInt32
    /// turning each flag into 1 when true and 0 when false. Every listed name must be a key in
    /// OCoins, because the dictionary indexer throws KeyNotFoundException otherwise.
    /// </summary>
    int GetCoinsRemainingInChapter(int chapter)
    {
        Dictionary<string, bool> coinList = GameManager.Instance.State.OCoins;
        switch (chapter)
        {
            case 0:
                return 1 - Convert.ToInt32(coinList["BathroomOCoin"]);
            case 1:
                // Example: with three of these eight coins collected the result is 8 - 3 = 5.
                return 8 - Convert.ToInt32(coinList["EllysApartmentOCoin"]) - Convert.ToInt32(coinList["EllysBedroomOCoin"]) - Convert.ToInt32(coinList["OfficeOutsideOCoin"]) - Convert.ToInt32(coinList["OfficeWindowOCoin"])
                                  - Convert.ToInt32(coinList["AlleyOCoin"]) - Convert.ToInt32(coinList["HenrysOfficeBookshelfOCoin"]) - Convert.ToInt32(coinList["CityMapOCoin"]) - Convert.ToInt32(coinList["HenrysOfficeDeskOCoin"]);
            case 2:
                return 8 - Convert.ToInt32(coinList["EllysSuiteOCoin"]) - Convert.ToInt32(coinList["TrainStationFrontOCoin"]) - Convert.ToInt32(coinList["TrainStationPlatformOCoin"]) - Convert.ToInt32(coinList["TrainWindowsOCoin"])
                                  - Convert.ToInt32(coinList["TrainConductorOCoin"]) - Convert.ToInt32(coinList["KitchenCartOCoin"]) - Convert.ToInt32(coinList["GuardianSuiteOCoin"]) - Convert.ToInt32(coinList["TrainHallwayOCoin"]);
            case 3:
                return 10 - Convert.ToInt32(coinList["MainStreetOCoin"]) - Convert.ToInt32(coinList["GeneralStoreFrontOCoin"]) - Convert.ToInt32(coinList["SaloonOCoin"]) - Convert.ToInt32(coinList["C3TrainStationFrontOCoin"])
                                   - Convert.ToInt32(coinList["C3TrainStationInteriorOCoin"]) - Convert.ToInt32(coinList["StoreBackOCoin"]) - Convert.ToInt32(coinList["ShootingRangeOCoin"]) - Convert.ToInt32(coinList["HotelRoomOCoin"])
                                   - Convert.ToInt32(coinList["CampsiteOCoin"]) - Convert.ToInt32(coinList["CaveOCoin"]);
            case 4:
                return 8 - Convert.ToInt32(coinList["AtriumOCoin"]) - Convert.ToInt32(coinList["UpperDeckHallwayOCoin"]) - Convert.ToInt32(coinList["UpperDeckHallwaySuiteDoorOCoin"]) - Convert.ToInt32(coinList["GuardianSuite4OCoin"])
                                  - Convert.ToInt32(coinList["PoolRoomOCoin"]) - Convert.ToInt32(coinList["UpperDeckOCoin"]) - Convert.ToInt32(coinList["LoungeOCoin"]) - Convert.ToInt32(coinList["SmokingRoomOCoin"]);
            case 5:
                return 9 - Convert.ToInt32(coinList["GizaPlateauOCoin"]) - Convert.ToInt32(coinList["PyramidDoorwayOCoin"]) - Convert.ToInt32(coinList["PyramidRoomOCoin"]) - Convert.ToInt32(coinList["PyramidStairwayOCoin"])
                                  - Convert.ToInt32(coinList["SphinxEarOCoin"]) - Convert.ToInt32(coinList["SphinxEntryOCoin"]) - Convert.ToInt32(coinList["SphinxRoomOCoin"]) - Convert.ToInt32(coinList["SphinxSideOCoin"])
                                  - Convert.ToInt32(coinList["TetheredAirshipOCoin"]);
            case 6:
                return 4 - Convert.ToInt32(coinList["DesertOasisOCoin"]) - Convert.ToInt32(coinList["UnderwaterGateOCoin"]) - Convert.ToInt32(coinList["OasisEntryOCoin"]) - Convert.ToInt32(coinList["OasisWaterOCoin"]);
            case 7:
                return 7 - Convert.ToInt32(coinList["ArenaOCoin"]) - Convert.ToInt32(coinList["UndergroundRoomFrontOCoin"]) - Convert.ToInt32(coinList["DiscussionHallOCoin"]) - Convert.ToInt32(coinList["CourtyardOCoin"])
                                  - Convert.ToInt32(coinList["CenterIslandOCoin"]) - Convert.ToInt32(coinList["GardenOCoin"]) - Convert.ToInt32(coinList["ProjectionRoomOCoin"]);
            // Chapters outside 0 to 7 report nothing remaining.
            default:
                return 0;
        }
    }
}
