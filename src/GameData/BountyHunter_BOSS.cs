/*
 * Holds boss-bounty rows, each pairing a boss id with a scene entry point (map, tile position,
 * facing) and a world-map position, in a table indexed by Uid and UName. GenerateData fills the
 * indexes from the deserialized array. The lookup methods and PathchData read and update those
 * same two dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BountyHunter_BOSS : BaseDataStorageClass 
    {
		[LabelText("场景地图ID")]
		[JsonProperty("mapID")]
		public int MapID;
		/// <summary>
		/// Entry tile coordinates inside the scene given by MapID. UiPosX and UiPosY are a separate
		/// position on the world map.
		/// </summary>
		[LabelText("场景内入口X")]
		[JsonProperty("mapEnterX")]
		public int MapEnterX;
		[LabelText("场景内入口Y")]
		[JsonProperty("mapEnterY")]
		public int MapEnterY;
		[LabelText("场景入口朝向")]
		[JsonProperty("mapEnterDir")]
		public SolriDor.TileDirection MapEnterDir;
		[LabelText("大地图ID")]
		[JsonProperty("worldMapID")]
		public int WorldMapID;
		[LabelText("大地图坐标X")]
		[JsonProperty("uiPosX")]
		public int UiPosX;
		[LabelText("大地图坐标Y")]
		[JsonProperty("uiPosY")]
		public int UiPosY;
		[LabelText("bossID")]
		[JsonProperty("bossID")]
		public int BossID;
        public override BaseDataClass GetCurrentData()
        {
            // Resolves the loaded BountyHunter_BOSSScriptObject through the base helper.
            return GetGameData<BountyHunter_BOSSScriptObject>();
        }
    }

    public class BountyHunter_BOSSScriptObject : BaseDataClass 
    {
        [JsonProperty("BountyHunter_BOSS")]
        public BountyHunter_BOSS[] BountyHunter_BOSS;

        protected override void Clear()
		{
			// An empty array, rather than null, keeps the List copy in PathchData and the loop in
			// GenerateData from failing.
			BountyHunter_BOSS = new BountyHunter_BOSS[0];
            data = new Dictionary<int, BountyHunter_BOSS>();
            nameDict = new Dictionary<string, BountyHunter_BOSS>();
		}

        protected override void GenerateData() 
        {
            data = new Dictionary<int, BountyHunter_BOSS>();
            foreach (var _data in BountyHunter_BOSS)
            {
                // Rows that share a Uid or a UName overwrite one another in array order, so the
                // last one wins.
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the id is absent.
        /// </summary>
        public BountyHunter_BOSS GetData(int id)
        {
            BountyHunter_BOSS result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public BountyHunter_BOSS GetData(string name)
        {
            BountyHunter_BOSS result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public BountyHunter_BOSS TryGetData(string idOrName)
        {
            var id = -1;
            // Strings such as "7" or "-3" parse and go to the id dictionary. Other text, such as
            // "boss_a", goes to the name dictionary.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BountyHunter_BOSS);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Each patch key is resolved the same way as any other lookup, either as an id
                    // or as a name.
                    BountyHunter_BOSS _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        // Patch updates the existing object in place, so the data dictionary and
                        // the array already point at the patched row.
                        _data.Patch(patcher.json);
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<BountyHunter_BOSS> templist = new List<BountyHunter_BOSS>(this.BountyHunter_BOSS);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BountyHunter_BOSS();
                    // New rows come only from this JSON. A row whose Uid is already present
                    // replaces the indexed entry, but both objects remain in the array.
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                BountyHunter_BOSS = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // Registers the row in both lookups without adding it to the BountyHunter_BOSS array.
            data[newData.Uid] = newData as BountyHunter_BOSS;
            nameDict[newData.UName] = newData as BountyHunter_BOSS;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BountyHunter_BOSS> data = new Dictionary<int, BountyHunter_BOSS>();
        public Dictionary<string, BountyHunter_BOSS> nameDict = new Dictionary<string, BountyHunter_BOSS>();
    }
}
