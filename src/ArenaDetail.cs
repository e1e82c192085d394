/*
 * Carries one arena's id, name and trophy count through read-write properties, which the arena
 * header and scroll cells read to fill their texts and pick the arena sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

    public class ArenaDetail:MonoBehaviour
    {
        /// <summary>
        /// Stores all three values as given, with no range checks on id or trophies.
        /// </summary>
        public ArenaDetail(int id, String name, int trophies)
        {
            this.id = id;
            this.trophies = trophies;
            this.arenaName = name;
        }
        
        /// <summary>
        /// Backing fields: each property below reads and writes its own field directly, with no
        /// validation.
        /// </summary>
        private int id;
        private int trophies;
        private String arenaName;

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int Trophies
        {
            get
            {
                return trophies;
            }

            set
            {
                trophies = value;
            }
        }

        public string ArenaName
        {
            get
            {
                return arenaName;
            }

            set
            {
                arenaName = value;
            }
        }
    }
