/*
 * Runs a twelve-character selection screen: it loads per-character ownership flags from ES2
 * storage, shows or hides lock objects for those flags, and lets the player buy or play the
 * selected character. A selection is recorded by CheckChar into the static charNumberBuy and
 * priced fields, and both button handlers read those fields, so CheckChar must run before either
 * button does anything useful. Buying deducts GameManager.coins, marks and saves the flag, then
 * re-runs CheckChar and LockManager to refresh the screen. Playing writes the level number and the
 * chosen Animator into static fields on GameManager and TouchMove, and Update mirrors priced into
 * the price label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectScript : MonoBehaviour
{

   public static string charName;

    /// <summary>
    /// Selected slot, 1 to 12, written only by CheckChar and read by both button handlers; any
    /// other value matches no branch, so Play does nothing and Buy only refreshes the locks. Being
    /// static, it keeps its value across scene loads and is shared by every instance.
    /// </summary>
    public static int charNumberBuy;

    /// <summary>
    /// Price of the selected slot as passed to CheckChar; Update shows it and a purchase subtracts
    /// it from GameManager.coins.
    /// </summary>
    public static int priced;

    /// <summary>
    /// CheckChar keeps this and playButton in opposite states: buy is shown for an unowned slot,
    /// play for an owned one.
    /// </summary>
    public Button buyButton;

    public Button playButton;
    
    public bool buyOrPlay;

    /// <summary>
    /// One Animator per slot; the one matching the selected slot is handed to
    /// TouchMove.playerAnimsStatic on play or purchase.
    /// </summary>
    public Animator player01Anim;

    public Animator player02Anim;

    public Animator player03Anim;

    public Animator player04Anim;

    public Animator player05Anim;

    public Animator player06Anim;

    public Animator player07Anim;

    public Animator player08Anim;

    public Animator player09Anim;

    public Animator player10Anim;

    public Animator player11Anim;

    public Animator player12Anim;

    /// <summary>
    /// Slot 1 starts owned and every other slot starts unowned; Start only replaces these defaults
    /// when a saved value exists.
    /// </summary>
    public bool char01Owned = true;

    public bool char02Owned;

    public bool char03Owned;

    public bool char04Owned;

    public bool char05Owned;

    public bool char06Owned;

    public bool char07Owned;

    public bool char08Owned;

    public bool char09Owned;

    public bool char10Owned;

    public bool char11Owned;

    public bool char12Owned;

    /// <summary>
    /// Label rewritten every frame from priced.
    /// </summary>
    public Text priceText;

    /// <summary>
    /// Lock overlays per slot; LockManager hides lock N when character N is owned and shows it
    /// otherwise, but only for slots 2 to 12.
    /// </summary>
    public GameObject lock1;

    public GameObject lock2;

    public GameObject lock3;

    public GameObject lock4;

    public GameObject lock5;

    public GameObject lock6;

    public GameObject lock7;

    public GameObject lock8;

    public GameObject lock9;

    public GameObject lock10;

    public GameObject lock11;

    public GameObject lock12;

    /// <summary>
    /// Prefab spawned by LockManager once for every owned character from slot 2 up, each time
    /// LockManager runs.
    /// </summary>
    public GameObject lockParticle;

    /// <summary>
    /// Each flag is loaded only when its key exists, so on a first launch with no save data the
    /// field defaults above stay in effect.
    /// </summary>
    void Start()
    {
        // The key string is the same one BuyButtonCharSelects saves under; for example, after
        // character 4 is bought, "char04Owned" exists and loads as true here on the next Start.
        if(ES2.Exists("char01Owned"))
        {
            char01Owned = ES2.Load<bool>("char01Owned");

        }

        if(ES2.Exists("char02Owned"))
        {
            char02Owned = ES2.Load<bool>("char02Owned");

        }

        if(ES2.Exists("char03Owned"))
        {
            char03Owned = ES2.Load<bool>("char03Owned");

        }

        if(ES2.Exists("char04Owned"))
        {
            char04Owned = ES2.Load<bool>("char04Owned");

        }

        if(ES2.Exists("char05Owned"))
        {
            char05Owned = ES2.Load<bool>("char05Owned");

        }

        if(ES2.Exists("char06Owned"))
        {
            char06Owned = ES2.Load<bool>("char06Owned");

        }

        if (ES2.Exists("char07Owned"))
        {
            char07Owned = ES2.Load<bool>("char07Owned");

        }

        if (ES2.Exists("char08Owned"))
        {
            char08Owned = ES2.Load<bool>("char08Owned");

        }

        if (ES2.Exists("char09Owned"))
        {
            char09Owned = ES2.Load<bool>("char09Owned");

        }

        if (ES2.Exists("char10Owned"))
        {
            char10Owned = ES2.Load<bool>("char10Owned");

        }

        if (ES2.Exists("char11Owned"))
        {
            char11Owned = ES2.Load<bool>("char11Owned");

        }

        if (ES2.Exists("char12Owned"))
        {
            char12Owned = ES2.Load<bool>("char12Owned");

        }

       // Runs after all loads so the locks reflect saved ownership rather than the field defaults.
       LockManager();

    }

    void Update()
    {
        // Because priced is static, this label shows whatever CheckChar stored last, even from an
        // earlier visit to the scene, until a new selection is made.
        priceText.text = priced.ToString();

    }

    /// <summary>
    /// Starts play with the selected slot. Slot N sets GameManager.levelNumber to N, resets
    /// enemyLevel to 1 and passes animator N to TouchMove. Ownership is not checked here; CheckChar
    /// only shows the play button for owned slots.
    /// </summary>
    public void PlayButtonCharSelects()
    {
        // Only one block can match because charNumberBuy holds a single value; for example, 7
        // gives levelNumber 7 and player07Anim.
        if(charNumberBuy == 1)
        {
            GameManager.levelNumber = 1;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player01Anim;
        }

        if(charNumberBuy == 2)
        {
            GameManager.levelNumber = 2;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player02Anim;
        }

        if(charNumberBuy == 3)
        {
            GameManager.levelNumber = 3;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player03Anim;
        }

        if(charNumberBuy == 4)
        {
            GameManager.levelNumber = 4;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player04Anim;
        }

        if(charNumberBuy == 5)
        {
            GameManager.levelNumber = 5;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player05Anim;
        }

        if(charNumberBuy == 6)
        {
            GameManager.levelNumber = 6;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player06Anim;
        }

        if (charNumberBuy == 7)
        {
            GameManager.levelNumber = 7;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player07Anim;
        }

        if (charNumberBuy == 8)
        {
            GameManager.levelNumber = 8;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player08Anim;
        }

        if (charNumberBuy == 9)
        {
            GameManager.levelNumber = 9;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player09Anim;
        }

        if (charNumberBuy == 10)
        {
            GameManager.levelNumber = 10;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player10Anim;
        }

        if (charNumberBuy == 11)
        {
            GameManager.levelNumber = 11;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player11Anim;
        }

        if (charNumberBuy == 12)
        {
            GameManager.levelNumber = 12;
            GameManager.enemyLevel = 1;
            TouchMove.playerAnimsStatic = player12Anim;
        }
    }

    /// <summary>
    /// Buys the selected slot when coins cover priced. For example, with 500 coins and a price of
    /// 300, coins drop to 200 and the flag is set, saved and shown as owned. With 200 coins the
    /// slot's block changes nothing and only LockManager runs.
    /// </summary>
    public void BuyButtonCharSelects()
    {
        if(charNumberBuy == 1)
        {
            // The comparison includes equality, so a price exactly equal to the balance is
            // accepted and leaves 0 coins.
            if(priced <= GameManager.coins)
            {
                // Buying also prepares play for that slot, setting the same level, enemy level and
                // animator that PlayButtonCharSelects would.
                GameManager.levelNumber = 1;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player01Anim;
                // The deduction happens only inside the price check, so the balance never drops
                // below zero through this path.
                GameManager.coins = GameManager.coins - priced;
                char01Owned = true;
                // Called after the flag is set with the current slot and price, so it sees the
                // character as owned and swaps the buy button for the play button.
                CheckChar(charNumberBuy, priced);
                // Persists the flag under the key Start reads, so the purchase survives a restart.
                ES2.Save<bool>(char01Owned, "char01Owned");
            }

        }

        if(charNumberBuy == 2)
        {
            if(priced <= GameManager.coins)
            {
                GameManager.levelNumber = 2;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player02Anim;
                GameManager.coins = GameManager.coins - priced;
                char02Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char02Owned, "char02Owned");               
            }

        }

        if (charNumberBuy == 3)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 3;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player03Anim;
                GameManager.coins = GameManager.coins - priced;
                char03Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char03Owned, "char03Owned");
            }

        }

        if (charNumberBuy == 4)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 4;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player04Anim;
                GameManager.coins = GameManager.coins - priced;
                char04Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char04Owned, "char04Owned");
            }

        }

        if (charNumberBuy == 5)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 5;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player05Anim;
                GameManager.coins = GameManager.coins - priced;
                char05Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char05Owned, "char05Owned");
            }

        }

        if (charNumberBuy == 6)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 6;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player06Anim;
                GameManager.coins = GameManager.coins - priced;
                char06Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char06Owned, "char06Owned");
            }

        }

        if (charNumberBuy == 7)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 7;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player07Anim;
                GameManager.coins = GameManager.coins - priced;
                char07Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char07Owned, "char07Owned");
            }

        }

        if (charNumberBuy == 8)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 8;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player08Anim;
                GameManager.coins = GameManager.coins - priced;
                char08Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char08Owned, "char08Owned");
            }

        }

        if (charNumberBuy == 9)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 9;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player09Anim;
                GameManager.coins = GameManager.coins - priced;
                char09Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char09Owned, "char09Owned");
            }

        }

        if (charNumberBuy == 10)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 10;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player10Anim;
                GameManager.coins = GameManager.coins - priced;
                char10Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char10Owned, "char10Owned");
            }

        }

        if (charNumberBuy == 11)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 11;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player11Anim;
                GameManager.coins = GameManager.coins - priced;
                char11Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char11Owned, "char11Owned");
            }

        }

        if (charNumberBuy == 12)
        {
            if (priced <= GameManager.coins)
            {
                GameManager.levelNumber = 12;
                GameManager.enemyLevel = 1;
                TouchMove.playerAnimsStatic = player12Anim;
                GameManager.coins = GameManager.coins - priced;
                char12Owned = true;
                CheckChar(charNumberBuy, priced);
                ES2.Save<bool>(char12Owned, "char12Owned");
            }

        }

        // Runs after every press, whether or not a purchase happened, so a new owner's lock is
        // hidden straight away.
        LockManager();
    }

    /// <summary>
    /// Selection entry point: the slot number and its price are stored in the static fields first,
    /// so Update, Play and Buy all use them afterwards. The button states are then set from that
    /// slot's ownership flag. A number outside 1 to 12 still updates both statics but leaves the
    /// buttons as they were.
    /// </summary>
    public void CheckChar(int charNumberFromSelect, int prices)
    {
        charNumberBuy = charNumberFromSelect;
        priced = prices;

        if(charNumberBuy == 1)
        {
            // The true and false branches cover every bool value, so exactly one of the two
            // buttons ends up active for a valid slot.
            if(char01Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if(char01Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 2)
        {
            if (char02Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char02Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 3)
        {
            if (char03Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char03Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 4)
        {
            if (char04Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char04Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 5)
        {
            if (char05Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char05Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 6)
        {
            if (char06Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char06Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 7)
        {
            if (char07Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char07Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 8)
        {
            if (char08Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char08Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 9)
        {
            if (char09Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char09Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 10)
        {
            if (char10Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char10Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 11)
        {
            if (char11Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char11Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }

        if (charNumberBuy == 12)
        {
            if (char12Owned == true)
            {
                buyButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }

            else if (char12Owned == false)
            {
                buyButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Syncs every lock overlay with its ownership flag. It can run repeatedly, since each call
    /// sets each lock's state outright from the current flag.
    /// </summary>
    void LockManager()
    {
        // Both branches for slot 1 are empty, so lock1 keeps whatever active state it was given
        // outside this method.
        if(char01Owned == true)
        {
            
        }

        else if(char01Owned == false)
        {

        }

        // An owned slot has its lock hidden and spawns one lockParticle at this object's position
        // with no rotation. With characters 2 and 5 owned, each call creates two particles: once
        // from Start and again after every Buy press.
        if(char02Owned == true)
        {
            lock2.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if(char02Owned == false)
        {
            // An unowned slot's lock is re-shown, which restores it even if it was hidden earlier.
            lock2.SetActive(true);
        }

        if (char03Owned == true)
        {
            lock3.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char03Owned == false)
        {
            lock3.SetActive(true);
        }

        if (char04Owned == true)
        {
            lock4.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char04Owned == false)
        {
            lock4.SetActive(true);
        }

        if (char05Owned == true)
        {
            lock5.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char05Owned == false)
        {
            lock5.SetActive(true);
        }

        if (char06Owned == true)
        {
            lock6.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char06Owned == false)
        {
            lock6.SetActive(true);
        }

        

        // Slots 7 to 12 follow the same pattern as 2 to 6: hide and spawn when owned, show when
        // not.
        if (char07Owned == true)
        {
            lock7.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }
     
        else if (char07Owned == false)
        {
         lock7.SetActive(true);
        }

        if (char08Owned == true)
        {
            lock8.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char08Owned == false)
        {
           lock8.SetActive(true);
        }

        if (char09Owned == true)
        {
            lock9.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char09Owned == false)
        {
            lock9.SetActive(true);
        }

        if (char10Owned == true)
        {
            lock10.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char10Owned == false)
        {
            lock10.SetActive(true);
        }

        if (char11Owned == true)
        {
            lock11.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char11Owned == false)
        {
            lock11.SetActive(true);
        }

        // This is the last slot handled; adding a thirteenth character would need a matching
        // branch here, and in Start, CheckChar and both button handlers.
        if (char12Owned == true)
        {
            lock12.SetActive(false);
            Instantiate(lockParticle, transform.position, Quaternion.identity);
        }

        else if (char12Owned == false)
        {
            lock12.SetActive(true);
        }



    }
    

    
}
