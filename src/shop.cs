/*
 * Runs a shop screen where the player browses characters (boy, male, female) and sea items (life
 * tube, fish, shell) bought with coins kept in PlayerPrefs, plus coin packs bought through
 * InappPurchases. Each item handler shows that item's preview, sets price, stores the clicked UI
 * object in lastSelected/currentSelected and uses the item's ownership key to choose between the
 * lock and buy buttons or the equip buttons. Buy_Func picks the item by currentSelected's name,
 * deducts price from Tcoins and saves ownership; is_Equipped saves the equip key and an index,
 * then is_Purchased refreshes the buttons and clears the other equip keys of the same group.
 * Update polls PlayerPrefs flags to credit coin rewards once each. An item or category handler
 * must run before Buy_Func or is_Equipped, because both read the price, currentSelected and
 * currentCharacter it leaves behind.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

using UnityEngine.Advertisements;



public class shop : MonoBehaviour
{
	/// <summary>
	/// Made interactable only when the item on show is the one equipped; left non-interactable
	/// while it is locked or owned but not equipped.
	/// </summary>
	public Button selectBtn;

	/// <summary>
	/// Category panels; each category handler shows one and hides the other two.
	/// </summary>
	public GameObject lifeBoat_Panel, banda_Panel, coins_Panel;

	/// <summary>
	/// Preview models and item groups; every item handler activates its own model and deactivates
	/// all the others, so only one preview is visible.
	/// </summary>
	public GameObject malech, femalech, boych, lifeTube, fish, seaShell, 
	coinpack, sackpack, chestpack, chracterItems, CoinItems, SeaItems;


	/// <summary>
	/// Tcoins is the in-memory coin total, loaded from "TotalCoins" in Start and written back after
	/// every change. price is the cost of the last item shown; Buy_Func compares Tcoins against it.
	/// </summary>
	int Tcoins, price;
	/// <summary>
	/// Name of the UI object the EventSystem has selected; Update compares it with lastSelected's
	/// name to drive the highlight.
	/// </summary>
	string selectedName;

	public Text totalcointext, priceText;
	/// <summary>
	/// lastSelected and currentSelected are replaced by the clicked UI object in each item handler;
	/// Buy_Func identifies the item only by currentSelected's name.
	/// </summary>
	public GameObject lastSelected, currentSelected, firstmale, firstboat, firstcoin;
	public GameObject equipBtn, priceBtn, buyBtn, equippedBtn;

    /// <summary>
    /// Static, so the values outlive this component between scene loads. isCoinpack, isSack and
    /// isChest hide a pack's lock once Update has credited that pack; each category handler resets
    /// them to false.
    /// </summary>
    static bool isFemale, isMale, isBoat, isSeashell, isFish, isCoinpack, isSack, isChest;
	public GameObject boyLock, maleLock, femaleLock, boatLock, fishLock, shellLock, coinLock, sackLock, chestLock;

	/// <summary>
	/// Receives a product id string from Buy_Func for the three coin packs.
	/// </summary>
	public InappPurchases script;
    /// <summary>
    /// Static id of the item being viewed: "boy", "male", "female", "Tube", "shell" or "fish";
    /// is_Purchased and is_Equipped only act when it matches the item's ownership or equip key.
    /// </summary>
    static string currentCharacter;




    public GameObject mymusic, getCoins_Panel;
    public AudioClip btnclickSound;
    /// <summary>
    /// Taken from this object in Start; playSound uses it for click sounds.
    /// </summary>
    private AudioSource audio;
    public static int counter = 0;

    /// <summary>
    /// Cleared on each Start and set by Get_coins just before a video ad is requested.
    /// </summary>
    public static bool isShop = false;
    // Use this for initialization
    void Start ()
	{	isShop = false;

		// Time.timeScale is static and persists across scene loads, so it is reset to normal speed
		// here.
		Time.timeScale = 1;
		audio = GetComponent<AudioSource> ();

        // Music plays only when the stored string is exactly "True"; a missing key reads as an
        // empty string, so the music is stopped.
        if(PlayerPrefs.GetString("MusicOn") == "True")
        {
            mymusic.GetComponent<AudioSource>().Play();

        }
        else
        {
            mymusic.GetComponent<AudioSource>().Stop();
        }



        // Renames the lastSelected object after the first character button, so Update's name check
        // highlights that button when it is selected.
        selectedName = firstmale.name;
		lastSelected.name = selectedName;

		// Pack flags start cleared, so every pack shows its lock until it is credited.
		isChest = isSack = isCoinpack = false;

		// The boy preview is the default; an equip branch below may swap it, but the sea-item
		// branches leave it visible.
		boych.SetActive (true);
		// Equip keys are checked in order boy, male, girl, boat, shell, fish, and only the first
		// one that is "true" is applied, even if several keys are set.
		if(PlayerPrefs.GetString("boyEquip")=="true")
		{ 
			  print ("boy true");   
			  boyLock.SetActive (false);   
              equipBtn.SetActive (false);   
			  equippedBtn.SetActive (true);   
			  currentCharacter="boy";   
			  selectBtn.interactable = true;   
              boych.SetActive(true);
              malech.SetActive(false);   
			  femalech.SetActive (false); 

		}   

		else if(PlayerPrefs.GetString("maleEquip")=="true")
		{ 
			  print ("male true");   
			  maleLock.SetActive (false);   
			  equipBtn.SetActive (false);   
			  equippedBtn.SetActive (true);   
			  currentCharacter="male";   
			  selectBtn.interactable = true;   
			  malech.SetActive (true);   
			  boych.SetActive (false);   
			  femalech.SetActive (false); 
		}   

		else if(PlayerPrefs.GetString("girlEquip")=="true")
		{ 
			femaleLock.SetActive (false);
			equipBtn.SetActive (false);
			equippedBtn.SetActive (true);
			currentCharacter = "female";
			selectBtn.interactable = true;
			femalech.SetActive (true);
			boych.SetActive (false);
			malech.SetActive (false);
		}  

		else if (PlayerPrefs.GetString ("boatEquip") == "true")
		{
			boatLock.SetActive (false);
			equipBtn.SetActive (false);
			equippedBtn.SetActive (true);
			currentCharacter = "Tube";
			selectBtn.interactable = true;
		}

		else if (PlayerPrefs.GetString ("shellEquip") == "true")
		{
			shellLock.SetActive (false);
			equipBtn.SetActive (false);
			equippedBtn.SetActive (true);
			currentCharacter = "shell";
			selectBtn.interactable = true;
		}

		else if (PlayerPrefs.GetString ("fishEquip") == "true")
		{
			fishLock.SetActive (false);
			equipBtn.SetActive (false);
			equippedBtn.SetActive (true);
			currentCharacter = "fish";
			selectBtn.interactable = true;
		} 
		else
		{	
            // Nothing is equipped, so the buy buttons and the boy and boat locks are shown.
            is_not_Purchased ();
            boyLock.SetActive (true);
			boatLock.SetActive (true);
		}


		banda_Panel.SetActive (true);
		chracterItems.SetActive (true);

		// Creates the coin key with 0 on first run.
		if (!PlayerPrefs.HasKey ("TotalCoins")) {
			PlayerPrefs.SetInt ("TotalCoins", 0);
		}
		Tcoins = PlayerPrefs.GetInt ("TotalCoins");
		// 8000 matches boy_Func's price, because the boy is shown first.
		price = 8000;

        totalcointext.text= Tcoins.ToString();
		priceText.text = price.ToString();

		// Both ad formats that AdsManager shows are hidden while in the shop.
		AdsManager.Instance.hideSmall ();
		AdsManager.Instance.hideLarge ();
	}

	void playSound()
	{
		// The click plays only when "SoundOn" is exactly "True".
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			audio.PlayOneShot (btnclickSound);
		}
	}


	// Update is called once per frame
	void Update ()
	{	
        // The label is refreshed every frame from the stored total rather than from Tcoins.
        totalcointext.text= PlayerPrefs.GetInt("TotalCoins").ToString();
		// On Android the back button reports as Escape, so it also returns to the main menu.
		if(Input.GetKey(KeyCode.Escape))
		{
			back_Func ();
		}

		// Each flag block credits once: it adds to Tcoins, saves, then sets its flag to "false" so
		// later frames skip it. Example: Tcoins 500 with "Get_sack" set to "true" gives 12500. The
		// amount saved is built on Tcoins, not on the value already stored.
		if(PlayerPrefs.GetString("Get_Coins")=="true")
		{
			coinLock.SetActive (false);
			isCoinpack = true;
			Tcoins += 8000;
			PlayerPrefs.SetInt ("TotalCoins", Tcoins);
			PlayerPrefs.SetString ("Get_Coins", "false");
			PlayerPrefs.Save ();
		}

		if(PlayerPrefs.GetString("Get_sack")=="true")
		{
			sackLock.SetActive (false);
			isSack = true;
			Tcoins += 12000;
			PlayerPrefs.SetInt ("TotalCoins", Tcoins);
			PlayerPrefs.SetString ("Get_sack", "false");
			PlayerPrefs.Save ();
		}

		if(PlayerPrefs.GetString("Get_chest")=="true")
		{
			chestLock.SetActive (false);
			isChest = true;
			Tcoins += 18000;
			PlayerPrefs.SetInt ("TotalCoins", Tcoins);
			PlayerPrefs.SetString ("Get_chest", "false");
			PlayerPrefs.Save ();
		}


		// A rewarded video adds 1000 coins and also closes the get-coins panel.
		if(PlayerPrefs.GetString("coinsViaVideo")=="true")
		{
			getCoins_Panel.SetActive (false);
			Tcoins += 1000;
			PlayerPrefs.SetInt ("TotalCoins", Tcoins);
			PlayerPrefs.SetString ("coinsViaVideo", "false");
			PlayerPrefs.Save ();
		}

		// If the selected object's name matches lastSelected's, its first child (the highlight) is
		// turned on; otherwise lastSelected's first child is turned off. Both objects need at
		// least one child, or GetChild throws.
		if (EventSystem.current.currentSelectedGameObject != null)
		{
			selectedName = EventSystem.current.currentSelectedGameObject.name;

			if (selectedName == lastSelected.name)
			{
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).gameObject.SetActive (true);
			} 
			else 
			{
				lastSelected.transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Shows the character category and calls boy_Func, so the boy becomes the current item at
	/// price 8000.
	/// </summary>
	public void banda_func ()
	{
		playSound ();
		chracterItems.SetActive (true);
		banda_Panel.SetActive (true);
		lifeBoat_Panel.SetActive (false);
		coins_Panel.SetActive (false);

		CoinItems.SetActive (false);
		SeaItems.SetActive (false);

		boy_Func();
		isChest = false;
		isSack = false;
		isCoinpack = false;

	}

	/// <summary>
	/// Shows the sea category with the life tube on view; currentSelected is set to firstboat,
	/// whose name Buy_Func must match.
	/// </summary>
	public void lifeBoatbtn_func ()
	{
		playSound ();
		SeaItems.SetActive (true);
		banda_Panel.SetActive (false);
		lifeBoat_Panel.SetActive (true);
		coins_Panel.SetActive (false);

		chracterItems.SetActive (false);
		CoinItems.SetActive (false);

		lifeTube.SetActive (true);
		fish.SetActive (false);
		seaShell.SetActive (false);

        malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);



		price = 5000;
		priceText.text = price.ToString();



		// The category button that was clicked becomes lastSelected.
		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=firstboat;

		// GetString returns an empty string for a missing key, so empty means the item has not
		// been bought.
		if(PlayerPrefs.GetString("myBoat")== string.Empty) 


		{
			boatLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			// If the boat is owned, all three sea locks are hidden.
			is_Purchased ();
			currentCharacter="Tube";
			boatLock.SetActive (false);
			fishLock.SetActive (false);
			shellLock.SetActive (false);


		}
		isChest = false;
		isSack = false;
		isCoinpack = false;
	}

	/// <summary>
	/// Shows the coin packs, which cost real money and cannot be equipped, so the equip and select
	/// controls are turned off.
	/// </summary>
	public void coinspackbtn_Func ()
	{
		playSound ();
		CoinItems.SetActive (true);
		banda_Panel.SetActive (false);
		lifeBoat_Panel.SetActive (false);
		coins_Panel.SetActive (true);
		SeaItems.SetActive (false);
		chracterItems.SetActive (false);
		coinpack.SetActive (true);
		sackpack.SetActive (false);
		chestpack.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
        malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);
		// The label is built from a prefix plus the number: "0." + "99" gives "0.99".
		price = 99;
		priceText.text = "0." + price.ToString();
		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=firstcoin;
		// The flag is cleared just before it is tested, so the coin lock is always shown when this
		// category opens.
		isChest = false;
		isSack = false;
		isCoinpack = false;
		if (!isCoinpack) {
			coinLock.SetActive (true);
		}
		is_not_Purchased ();
		equipBtn.SetActive(false);
		equippedBtn.SetActive(false);
		selectBtn.interactable=false;
    }

    /// <summary>
    /// Shows the male character at 12000 coins and makes the clicked button the item Buy_Func will
    /// act on.
    /// </summary>
    public void male_Func ()
	{
		playSound ();
		price = 12000;
		priceText.text = price.ToString();
		malech.SetActive (true);
		femalech.SetActive (false);
		boych.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected; 

		// Empty means not owned, so the lock and buy buttons are shown.
		if(PlayerPrefs.GetString("myMale") == string.Empty) 
		{

			maleLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			// currentCharacter must be set before is_Purchased, which compares against it. When
			// this item is owned, all three character locks are hidden.
			currentCharacter="male";
			is_Purchased ();
			maleLock.SetActive (false);
			boyLock.SetActive (false);
			femaleLock.SetActive (false);
		}

    }

	/// <summary>
	/// Same flow as male_Func for the female character at 16000 coins, keyed by "myGirl".
	/// </summary>
	public void female_Func ()
	{
		playSound ();
		price = 16000;
		priceText.text = price.ToString();
		malech.SetActive (false);
		femalech.SetActive (true);
		boych.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if(PlayerPrefs.GetString("myGirl") == string.Empty) 
		{

			femaleLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			currentCharacter="female";
			is_Purchased ();
			femaleLock.SetActive (false);
			boyLock.SetActive (false);
			maleLock.SetActive (false);
		}
        
    }

	/// <summary>
	/// Same flow for the boy at 8000 coins, keyed by "myBoy"; banda_func also calls it.
	/// </summary>
	public void boy_Func ()
	{
		playSound ();
		price = 8000;
		priceText.text = price.ToString();
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (true);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if(PlayerPrefs.GetString("myBoy")== string.Empty) 
		{
			boyLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			currentCharacter="boy";
			is_Purchased ();
			boyLock.SetActive (false);
			maleLock.SetActive (false);
			femaleLock.SetActive (false);
        }

	}

	/// <summary>
	/// Same flow for the life tube at 5000 coins, keyed by "myBoat"; when owned, all three sea
	/// locks are hidden.
	/// </summary>
	public void lifeBoat_Func ()
	{
		playSound ();
		price = 5000;
		priceText.text = price.ToString();
		lifeTube.SetActive (true);
		fish.SetActive (false);
		seaShell.SetActive (false);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if(PlayerPrefs.GetString("myBoat")== string.Empty) 
		{
			boatLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			currentCharacter="Tube";
			is_Purchased ();
			boatLock.SetActive (false);
			fishLock.SetActive (false);
			shellLock.SetActive (false);
        }

	}

	/// <summary>
	/// Same flow for the fish at 10000 coins, keyed by "myFish".
	/// </summary>
	public void fish_Func ()
	{
		playSound ();
		price = 10000;
		priceText.text = price.ToString();
		lifeTube.SetActive (false);
		fish.SetActive (true);
		seaShell.SetActive (false);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected=EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if(PlayerPrefs.GetString("myFish")== string.Empty) 
		{
			fishLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			currentCharacter="fish";
			is_Purchased ();
			fishLock.SetActive (false);
			boatLock.SetActive (false);
			shellLock.SetActive (false);
        }

	}

	/// <summary>
	/// Same flow for the sea shell at 8000 coins, keyed by "myShell".
	/// </summary>
	public void seashell_func ()
	{
		playSound ();
		price = 8000;
		priceText.text = price.ToString();
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (true);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);
		chestpack.SetActive (false);
		coinpack.SetActive (false);
		sackpack.SetActive (false);

		lastSelected = EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if(PlayerPrefs.GetString("myShell") == string.Empty) 
		{
			shellLock.SetActive(true);
			is_not_Purchased ();
			equipBtn.SetActive(false);
			equippedBtn.SetActive(false);
			selectBtn.interactable=false;
		}
		else
		{
			currentCharacter="shell";
			is_Purchased ();
			shellLock.SetActive (false);
			boatLock.SetActive (false);
			fishLock.SetActive (false);
        }

	}

	/// <summary>
	/// Shows the smallest coin pack. Its lock is shown unless Update has credited it since the
	/// category was opened; the other two pack locks are hidden.
	/// </summary>
	public void coins_func ()
	{
		playSound ();
		price = 99;
		priceText.text = "0." + price.ToString();
		coinpack.SetActive (true);
		sackpack.SetActive (false);
		chestpack.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);

		lastSelected = EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if (!isCoinpack) {
			coinLock.SetActive (true);
		}
		sackLock.SetActive (false);
		chestLock.SetActive (false);
    }
	public void sack_func ()
	{
		playSound ();
		price = 99;
		// price stays 99 and only the prefix changes: "1." + "99" gives "1.99".
		priceText.text = "1." + price.ToString();
		coinpack.SetActive (false);
		sackpack.SetActive (true);
		chestpack.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);

		lastSelected = EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;

		if (!isSack) {
			sackLock.SetActive (true);
		}
		chestLock.SetActive (false);
		coinLock.SetActive (false);
    }
	public void chest_func ()
	{
		playSound ();
		price = 99;
		// Gives "2.99" the same way.
		priceText.text = "2." + price.ToString();
		chestpack.SetActive (true);
		coinpack.SetActive (false);
		sackpack.SetActive (false);
		lifeTube.SetActive (false);
		fish.SetActive (false);
		seaShell.SetActive (false);
		malech.SetActive (false);
		femalech.SetActive (false);
		boych.SetActive (false);

		lastSelected = EventSystem.current.currentSelectedGameObject;
        currentSelected=lastSelected;


		if (!isChest) {
			chestLock.SetActive (true);
		}
		sackLock.SetActive (false);
		coinLock.SetActive (false);
    }


	/// <summary>
	/// Dispatches on currentSelected's name; a name that matches no branch does nothing. Coin items
	/// need Tcoins &gt;= price. Example: Tcoins 9000 and the boy at 8000 leaves 1000, and "myBoy"
	/// is saved as "true". With too few coins, the get-coins panel opens instead.
	/// </summary>
	public void Buy_Func ()
	{
		playSound ();
        if (currentSelected.name == "boyfirst")
        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myBoy", "true");
                PlayerPrefs.Save();
                isBoy = true;
                currentCharacter = "boy";
                // Bought but not equipped: the buy controls are hidden and Equip is offered.
                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
                equipBtn.SetActive(true);
                boyLock.SetActive(false);
            }
            else
            {
                No_balance();
            }
        }
        else if (currentSelected.name == "female")
        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myGirl", "true");
                PlayerPrefs.Save();
                isFemale = true;
                currentCharacter = "female";
                femaleLock.SetActive(false);

                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
                equipBtn.SetActive(true);
            }
            else
            {
                No_balance();
            }

        }
        else if (currentSelected.name == "male")
        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myMale", "true");
                PlayerPrefs.Save();
                isMale = true;
                currentCharacter = "male";
                maleLock.SetActive(false);

                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
                equipBtn.SetActive(true);
            }
            else
            {
                No_balance();
            }

        }
        else if (currentSelected.name == "lifeTubefirst")
        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myBoat", "true");
                PlayerPrefs.Save();
                isBoat = true;
                currentCharacter = "Tube";
                boatLock.SetActive(false);

                equipBtn.SetActive(true);
                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
            }
            else
            {
                No_balance();
            }

        }
        else if (currentSelected.name == "sea shell")
        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myShell", "true");
                PlayerPrefs.Save();
                isSeashell = true;
                currentCharacter = "shell";
                shellLock.SetActive(false);

                equipBtn.SetActive(true);
                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
            }
            else
            {
                No_balance();
            }

        }
        else if (currentSelected.name == "fish")

        {
            if (Tcoins >= price)
            {
                Tcoins = Tcoins - price;
                PlayerPrefs.SetInt("TotalCoins", Tcoins);
                PlayerPrefs.SetString("myFish", "true");
                PlayerPrefs.Save();
                isFish = true;
                currentCharacter = "fish";
                fishLock.SetActive(false);

                equipBtn.SetActive(true);
                priceBtn.SetActive(false);
                buyBtn.SetActive(false);
            }
            else
            {
                No_balance();
            }

        }
        else if (currentSelected.name == "coinsPACKfirst")
        {
            // Packs go to the purchase script by product id; no coins are added here, because
            // Update credits them when the matching flag is set.
            script.Purchase("coins_8k");
        }
        else if (currentSelected.name == "SACK")
        {
            script.Purchase("coins_12k");

        }
        else if (currentSelected.name == "chest")
        {
            script.Purchase("coins_18k");

        }
	}

    


    /// <summary>
    /// Called by Update while Escape is held and by the UI.
    /// </summary>
    public void back_Func ()
	{
		playSound ();
		SceneManager.LoadScene ("mainMenu");
	}

	public void next_Func ()
	{
		playSound ();
		// The static menu flags are set before the load so they are already in place when the main
		// menu scene reads them.
		MainMenuScript.isLevelSelect = true;
		MainMenuScript.isMainMenu = false;
		SceneManager.LoadScene ("mainMenu");
	}


    /// <summary>
    /// Shows the price and buy buttons for an item that is not owned.
    /// </summary>
    void is_not_Purchased ()
    {
        priceBtn.SetActive(true);
        buyBtn.SetActive(true);
    }

    /// <summary>
    /// Hides the buy controls for an owned item. If that item is the equipped one, the other equip
    /// keys in its group are set to "false" and Equipped is shown; characters also need "Player" to
    /// hold their index (boy 1, male 2, female 3). Otherwise Equip is offered and selection is
    /// disabled.
    /// </summary>
    void is_Purchased ()
    {
        priceBtn.SetActive(false);
        buyBtn.SetActive(false);

        if (PlayerPrefs.GetString("boyEquip") == "true" && currentCharacter == "boy" && PlayerPrefs.GetInt("Player") == 1)
        {
            PlayerPrefs.SetString("maleEquip", "false");
            PlayerPrefs.SetString("girlEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else if (PlayerPrefs.GetString("maleEquip") == "true" && currentCharacter == "male" && PlayerPrefs.GetInt("Player") == 2)
        {
            PlayerPrefs.SetString("boyEquip", "false");
            PlayerPrefs.SetString("girlEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else if (PlayerPrefs.GetString("girlEquip") == "true" && currentCharacter == "female" && PlayerPrefs.GetInt("Player") == 3)
        {
            PlayerPrefs.SetString("boyEquip", "false");
            PlayerPrefs.SetString("maleEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else if (PlayerPrefs.GetString("boatEquip") == "true" && currentCharacter == "Tube")
        {
            PlayerPrefs.SetString("shellEquip", "false");
            PlayerPrefs.SetString("fishEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else if (PlayerPrefs.GetString("shellEquip") == "true" && currentCharacter == "shell")
        {
            PlayerPrefs.SetString("boatEquip", "false");
            PlayerPrefs.SetString("fishEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else if (PlayerPrefs.GetString("fishEquip") == "true" && currentCharacter == "fish")
        {
            PlayerPrefs.SetString("boatEquip", "false");
            PlayerPrefs.SetString("shellEquip", "false");
            PlayerPrefs.Save();
            equipBtn.SetActive(false);
            equippedBtn.SetActive(true);
            selectBtn.interactable = true;
        }
        else
        {
            equippedBtn.SetActive(false);
            equipBtn.SetActive(true);
            selectBtn.interactable = false;
        }
    }

    /// <summary>
    /// Equips the item on view only if it is owned. It saves the equip key plus an index ("Player"
    /// 1–3 for characters, "lifeBoatt" 1–3 for sea items) before calling is_Purchased, which reads
    /// those keys and clears the rest of the group.
    /// </summary>
    public void is_Equipped ()
    {
        if (PlayerPrefs.GetString("myBoy") == "true" && currentCharacter == "boy")
        {
            PlayerPrefs.SetString("boyEquip", "true");
            PlayerPrefs.SetInt("Player", 1);
            PlayerPrefs.Save();
            is_Purchased();
        }
        else if (PlayerPrefs.GetString("myMale") == "true" && currentCharacter == "male")
        {
            PlayerPrefs.SetString("maleEquip", "true");
            PlayerPrefs.SetInt("Player", 2);
            PlayerPrefs.Save();
            is_Purchased();
        }
        else if (PlayerPrefs.GetString("myGirl") == "true" && currentCharacter == "female")
        {
            PlayerPrefs.SetString("girlEquip", "true");
            PlayerPrefs.SetInt("Player", 3);
            PlayerPrefs.Save();
            is_Purchased();
        }
        else if (PlayerPrefs.GetString("myBoat") == "true" && currentCharacter == "Tube")
        {
            PlayerPrefs.SetString("boatEquip", "true");
            PlayerPrefs.SetInt("lifeBoatt", 1);
            PlayerPrefs.Save();
            is_Purchased();
        }
        else if (PlayerPrefs.GetString("myShell") == "true" && currentCharacter == "shell")
        {
            PlayerPrefs.SetString("shellEquip", "true");
            PlayerPrefs.SetInt("lifeBoatt", 2);
            PlayerPrefs.Save();
            is_Purchased();
        }
        else if (PlayerPrefs.GetString("myFish") == "true" && currentCharacter == "fish")
        {
            PlayerPrefs.SetString("fishEquip", "true");
            PlayerPrefs.SetInt("lifeBoatt", 3);
            PlayerPrefs.Save();
            is_Purchased();
        }
    }


    /// <summary>
    /// Insufficient coins opens the panel offering coins for watching a video.
    /// </summary>
    void No_balance()
    {
        getCoins_Panel.SetActive(true);
    }

	/// <summary>
	/// Sets isShop, closes the panel, then asks AdsManager for a Unity rewarded ad if one is ready,
	/// otherwise for a HeyZap mediation video.
	/// </summary>
	public void Get_coins ()
	{
		isShop = true;
		getCoins_Panel.SetActive (false);
		if (Advertisement.IsReady ()) {
			AdsManager.Instance.ShowRewardedUnityADS ();
		} else {
			AdsManager.Instance.showHeyZapMediationVideoAd ();
		}
	}


	public void cancel_Btn ()
	{
		getCoins_Panel.SetActive (false);
	}

    /// <summary>
    /// Set when the boy is bought in Buy_Func.
    /// </summary>
    static bool isBoy = false;
}
