/*
 * Holds one row of the experience table: its id, level number, the experience value tied to that
 * level and the HP tile value, all set in a constructor and read-only afterwards.
 */
using ObvaTix;
using System;
using UnityEngine;

public class UserExperience {
    int _id;
    int _level;
    int _experience;
    int _hpTile;

    public UserExperience(int id, int level, int experience, int hpTile) {
        _id = id;
        _level = level;
        _experience = experience;
        _hpTile = hpTile;
    }

    /// <summary>
    /// Convert.ToInt32 accepts each column as a number or a numeric string.
    /// </summary>
    public UserExperience(DataRow row) {
        _id = Convert.ToInt32(row["id"]);
        _level = Convert.ToInt32(row["level"]);
        _experience = Convert.ToInt32(row["experience"]);
        _hpTile = Convert.ToInt32(row["hp_tile"]);
    }

    public int Id {
        get {
            return _id;
        }
    }

    public int Level {
        get {
            return _level;
        }
    }

    public int Experience {
        get {
            return _experience;
        }
    }
    public int HpTile {
        get {
            return _hpTile;
        }
    }


}
