/*
 * Manages nine unlockable items, each shown by a pair of objects: locN is the unlocked state and
 * clocN the locked cover. Start restores the pairs whose emoun__lockN flag is above zero. Each
 * emolocN button handler pays from coinkey, swaps its pair and saves its flag. Every price check
 * uses a strict comparison against the price minus one, so a balance equal to the price is enough.
 */
using UnityEngine;

public class lockscript : MonoBehaviour {
	public GameObject loc1;
	public GameObject loc2;
	public GameObject loc3;
	public GameObject loc4;
	public GameObject loc5;
	public GameObject loc6;
	public GameObject loc7;
	public GameObject loc8;
	public GameObject loc9;
	public GameObject cloc1;
	public GameObject cloc2;
	public GameObject cloc3;
	public GameObject cloc4;
	public GameObject cloc5;
	public GameObject cloc6;
	public GameObject cloc7;
	public GameObject cloc8;
	public GameObject cloc9;
	/// <summary>
	/// Scratch copy of the coin balance, reloaded from prefs by every buy handler before it is
	/// used.
	/// </summary>
	public int prachy;
	void Start () {
		// A missing key reads as 0, so items stay locked on a fresh install; pairs without a
		// stored flag keep whatever state the scene gave them.
		int unlocked1 = PlayerPrefs.GetInt("emoun__lock1");
		if(unlocked1 > 0){loc1.SetActive(true); cloc1.SetActive(false);}
		int unlocked2 = PlayerPrefs.GetInt("emoun__lock2");
		if(unlocked2 > 0){loc2.SetActive(true); cloc2.SetActive(false);}
		int unlocked3 = PlayerPrefs.GetInt("emoun__lock3");
		if(unlocked3 > 0){loc3.SetActive(true); cloc3.SetActive(false);}
		int unlocked4 = PlayerPrefs.GetInt("emoun__lock4");
		if(unlocked4 > 0){loc4.SetActive(true); cloc4.SetActive(false);}
		int unlocked5 = PlayerPrefs.GetInt("emoun__lock5");
		if(unlocked5 > 0){loc5.SetActive(true); cloc5.SetActive(false);}
		int unlocked6 = PlayerPrefs.GetInt("emoun__lock6");
		if(unlocked6 > 0){loc6.SetActive(true); cloc6.SetActive(false);}
		int unlocked7 = PlayerPrefs.GetInt("emoun__lock7");
		if(unlocked7 > 0){loc7.SetActive(true); cloc7.SetActive(false);}
		int unlocked8 = PlayerPrefs.GetInt("emoun__lock8");
		if(unlocked8 > 0){loc8.SetActive(true); cloc8.SetActive(false);}
		int unlocked9 = PlayerPrefs.GetInt("emoun__lock9");
		if(unlocked9 > 0){loc9.SetActive(true); cloc9.SetActive(false);}
		
	}

	public void emoloc1()
	{
		prachy =PlayerPrefs.GetInt("coinkey");
		// Price 5: a balance of 5 passes (5 > 4) and leaves 0, while a balance of 4 fails and
		// changes nothing.
		if(prachy > 4){prachy = prachy -5;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc1.SetActive(true);
			
			cloc1.SetActive(false);
			// Saving the flag lets Start show this item as unlocked after a reload.
			PlayerPrefs.SetInt("emoun__lock1",1);
		}
	}
	
	public void emoloc2()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		// Price 100, for example 250 coins leaves 150.
		if(prachy > 99){prachy =prachy- 100;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc2.SetActive(true);
			cloc2.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock2",1);
		}
	}
	
	public void emoloc3()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		// Price 200.
		if(prachy > 199){prachy = prachy-200;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc3.SetActive(true);
			cloc3.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock3",1);
		}
	}
	
	public void emoloc4()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		// Items 4, 5 and 6 each cost 500.
		if(prachy > 499){prachy = prachy-500;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc4.SetActive(true);
			cloc4.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock4",1);
		}
	}
	
	public void emoloc5()
	{
		prachy =PlayerPrefs.GetInt("coinkey");
		if(prachy > 499){prachy = prachy-500;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc5.SetActive(true);
			cloc5.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock5",1);
		}
	}
	
	public void emoloc6()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		if(prachy > 499){prachy = prachy-500;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc6.SetActive(true);
			cloc6.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock6",1);
		}
	}
	
	public void emoloc7()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		// Items 7 and 8 each cost 1000; with 1500 coins, buying one leaves 500.
		if(prachy > 999){prachy = prachy-1000;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc7.SetActive(true);
			cloc7.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock7",1);
		}
	}
	
	public void emoloc8()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		if(prachy > 999){prachy = prachy-1000;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc8.SetActive(true);
			cloc8.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock8",1);
		}
	}
	
	public void emoloc9()
	{
		prachy = PlayerPrefs.GetInt("coinkey");
		// Highest price, 2000; a balance of 1999 fails the check.
		if(prachy > 1999){prachy = prachy-2000;
			PlayerPrefs.SetInt("coinkey",prachy);
			loc9.SetActive(true);
			cloc9.SetActive(false);
			PlayerPrefs.SetInt("emoun__lock9",1);
		}
	}



}
