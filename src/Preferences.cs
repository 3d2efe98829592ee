/*
 * Keeps the game's saved settings and progress in one lazily created object backed by PlayerPrefs.
 * The first access to Instance runs Load, which reads every key into fields and uses a default for
 * any missing key. After that, getters return only the in-memory fields. Every setter stores its
 * value and calls Save, which writes all seventeen keys and flushes them. Reset wipes stored prefs
 * and reloads defaults.
 */
using UnityEngine;

// ========================

public class Preferences
{
    /// <summary>
    /// Created on the first Instance get and held in a static field, so every scene shares the same
    /// values.
    /// </summary>
    private static Preferences _instance;

    private int _score;
    private int _coins;
    private int _rateUs;
    private int _unlockedAll;
    private int _freeModeVideo;
    private int _adsRemoved;
    private int _gamemode;
    private int _days;
    private int _currentDays;
    private int _1stPack;
    private int _2ndPack;
    private int _3rdPack;


    // ======================================
    private int _levelSelected = 1;
    /// <summary>
    /// Load in the constructor overwrites these initializers; for unlockedItems and itemselected
    /// the Load defaults ("0" and 0) differ from the values set here.
    /// </summary>
    private int _levelUnlock = 1;
    private string _unlockedItems = "1";
    private int _itemselected = 1;
    private int _control = 1;
    // =====================================
    // never instantiate from outside the class. We should have only 1 instance.
    private Preferences()
    {
        // Loading inside the private constructor means Instance never hands out an object holding
        // only the field initializers.
        this.Load();

    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
                _instance = new Preferences();
            return _instance;
        }
    }

    private void Load()
    {
        // Some key names differ from field names: "level" backs _levelSelected and Level, and
        // "leftdays" backs _currentDays and CurrentDays.
        this._levelSelected = PlayerPrefs.GetInt("level", 1);
        this._levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
        this._score = PlayerPrefs.GetInt("score", 0);
        this._rateUs = PlayerPrefs.GetInt("rateUs", 0);
        this._control = PlayerPrefs.GetInt("control", 1);
        this._coins = PlayerPrefs.GetInt("coins", 0);
        this._unlockedItems = PlayerPrefs.GetString("unlockedItems", "0");
        this._itemselected = PlayerPrefs.GetInt("itemselected", 0);
        this._unlockedAll = PlayerPrefs.GetInt("unlockedAll", 0);
        this._freeModeVideo = PlayerPrefs.GetInt("freeModeVideo", 0);
        this._adsRemoved = PlayerPrefs.GetInt("adsRemoved", 0);
        this._gamemode = PlayerPrefs.GetInt("gamemode", 0);



        this._1stPack = PlayerPrefs.GetInt("1stPack", 0);
        this._2ndPack = PlayerPrefs.GetInt("2ndPack", 0);
        this._3rdPack = PlayerPrefs.GetInt("3rdPack", 0);
        this._days = PlayerPrefs.GetInt("days", 0);
        this._currentDays = PlayerPrefs.GetInt("leftdays", 0);


    }

    /// <summary>
    /// Save all the prefs.
    /// </summary>
    private void Save()
    {
        PlayerPrefs.SetInt("level", this._levelSelected);
        PlayerPrefs.SetInt("levelUnlock", this._levelUnlock);
        PlayerPrefs.SetInt("score", this._score);
        PlayerPrefs.SetInt("rateUs", this._rateUs);
        PlayerPrefs.SetInt("control", this._control);
        PlayerPrefs.SetInt("coins", this._coins);
        PlayerPrefs.SetString("unlockedItems", this._unlockedItems);
        PlayerPrefs.SetInt("itemselected", this._itemselected);
        PlayerPrefs.SetInt("unlockedAll", this._unlockedAll);
        PlayerPrefs.SetInt("freeModeVideo", this._freeModeVideo);
        PlayerPrefs.SetInt("adsRemoved", this._adsRemoved);
        PlayerPrefs.SetInt("gamemode", this._gamemode);
        PlayerPrefs.SetInt("1stPack", this._1stPack);
        PlayerPrefs.SetInt("2ndPack", this._2ndPack);
        PlayerPrefs.SetInt("3rdPack", this._3rdPack);
        PlayerPrefs.SetInt("days", this._days);
        PlayerPrefs.SetInt("leftdays", this._currentDays);
        // PlayerPrefs.Save flushes to disk at once; otherwise Unity writes prefs only on a normal
        // quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reset the prefs.
    /// </summary>
    public void Reset()
    {
        // DeleteAll removes every PlayerPrefs key in the app, not only those listed here; Load
        // then resets the fields to defaults, which are not written back until a setter next runs.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        this.Load();
    }
    public bool CheckInternetConnectivity()
    {
        // Only NotReachable counts as offline; any carrier or local network connection returns
        // true even if no request would succeed.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Items
    public int ThirdPack
    {
        get { return _3rdPack; }
        set
        {
            _3rdPack = value;
            // Every setter rewrites the whole set: assigning ThirdPack = 1 writes all seventeen
            // keys and flushes, so setting several properties in a row saves once per assignment.
            this.Save();
        }
    }
    public int SecondPack
    {
        get { return _2ndPack; }
        set
        {
            _2ndPack = value;
            this.Save();
        }
    }
    public int FirstPack
    {
        get { return _1stPack; }
        set
        {
            _1stPack = value;
            this.Save();
        }
    }
    public int Level
    {
        get { return _levelSelected; }
        set
        {
            _levelSelected = value;
            this.Save();
        }
    }
    public int AdsRemoved
    {
        get
        {
            return _adsRemoved;
        }
        set
        {
            _adsRemoved = value;
            this.Save();
        }
    }

    /// <summary>
    /// GameManager and MainMenuScript read this every frame; the getter touches only the field, so
    /// there is no disk access per frame.
    /// </summary>
    public int Coins
    {
        get
        {
            return _coins;
        }
        set
        {
            _coins = value;
            this.Save();
        }
    }

    public int UnlockedAll
    {
        get
        {
            return _unlockedAll;
        }
        set
        {
            _unlockedAll = value;
            this.Save();
        }
    }
    public int FreeModeVideo
    {
        get
        {
            return _freeModeVideo;
        }
        set
        {
            _freeModeVideo = value;
            this.Save();
        }
    }

    public int LevelUnlock
    {
        get
        {
            return _levelUnlock;
        }
        set
        {
            _levelUnlock = value;
            this.Save();
        }
    }

    /// <summary>
    /// Kept as one string with no parsing or validation here.
    /// </summary>
    public string UnlockedItems
    {
        get
        {
            return _unlockedItems;
        }
        set
        {
            _unlockedItems = value;
            this.Save();
        }
    }



    /// <summary>
    /// GameManager uses this as a child index under its players object, so it must stay below that
    /// child count; a fresh install loads 0.
    /// </summary>
    public int Itemselected
    {
        get
        {
            return _itemselected;
        }
        set
        {
            _itemselected = value;
            this.Save();
        }
    }

    // Score.
    public int Score
    {
        get
        {
            return _score;
        }
        set
        {
            _score = value;
            // Save to the disk.
            this.Save();
        }
    }

	   
    // Rateus
    public int RateUs
    {
        get { return _rateUs; }
        set
        {
            _rateUs = value;
            this.Save();
        }
    }
    public int Control
    {
        get { return _control; }
        set
        {
            _control = value;
            this.Save();
        }
    }

    /// <summary>
    /// GameManager enables AI opponents only when this equals 2; a fresh install loads 0.
    /// </summary>
    public int GameMode
    {
        get { return _gamemode; }
        set
        {
            _gamemode = value;
            this.Save();
        }
    }
    public int Days
    {
        get { return _days; }
        set
        {
            _days = value;
            this.Save();
        }
    }
    public int CurrentDays
    {
        get { return _currentDays; }
        set
        {
            _currentDays = value;
            this.Save();
        }
    }
}
