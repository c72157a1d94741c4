/*
 * Describes where NPCs are placed and how they move on each map. A map id maps to a list of
 * MapNpcPath entries, and each entry holds NPC, faction and job ids, respawn settings and an
 * ordered list of PosData waypoints. GetData returns null, not an empty list, for a map with no
 * entry.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using UnityEngine;
using UnityEngine.Serialization;

namespace GameData
{
    [System.Serializable]
    public class PosData
    {
        public Vector2Int pos;
        public int dir;
        public Vector2Int timeLimit;
        public bool isWorkingPlace;
        public bool isUnitQuarter;
    }

    [System.Serializable]
    public class MapNpcPath
    {
        public int npcID;
        public int factionID;
        public int jobID;
        public bool isAutoCreate;
        public int respawnTime;
        [SerializeField]
        public List<PosData> listPosData = new List<PosData>();
    }
    public class MapNpcPathData : SerializedScriptableObject
    {
        public Dictionary<int,List<MapNpcPath>> data = new Dictionary<int, List<MapNpcPath>>();
        public List<MapNpcPath> GetData(int mapID)
        {
            List<MapNpcPath> ret;
            // A caller must check for null before iterating, because an unknown map id gives null.
            if(data.TryGetValue(mapID, out ret))
            {
                return ret;
            }

            return null;
        }
    }
}
