/*
 * Defines bounty item-type rows, each a preference tag string with a rarity and a count, and a
 * table that indexes them by Uid and by UName. The table is filled from its JSON array, indexed by
 * GenerateData, and queried by id or name through TryGetData. PathchData patches known rows in
 * place before appending rows built from JSON, and it updates both dictionaries as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BountyHunter_ItemType : BaseDataStorageClass 
    {
		/// <summary>
		/// A single string that the label names as a preference type; it is not split here.
		/// </summary>
		[LabelText("喜好物类型")]
		[JsonProperty("favTags")]
		public string FavTags;
		[LabelText("品质")]
		[JsonProperty("rarity")]
		public int Rarity;
		[LabelText("数量")]
		[JsonProperty("num")]
		public int Num;
        public override BaseDataClass GetCurrentData()
        {
            // Looks up the loaded item-type table through the base helper.
            return GetGameData<BountyHunter_ItemTypeScriptObject>();
        }
    }

    public class BountyHunter_ItemTypeScriptObject : BaseDataClass 
    {
        [JsonProperty("BountyHunter_ItemType")]
        public BountyHunter_ItemType[] BountyHunter_ItemType;

        protected override void Clear()
		{
			// Resets to an empty array so later code can iterate it safely.
			BountyHunter_ItemType = new BountyHunter_ItemType[0];
            data = new Dictionary<int, BountyHunter_ItemType>();
            nameDict = new Dictionary<string, BountyHunter_ItemType>();
		}

        protected override void GenerateData() 
        {
            data = new Dictionary<int, BountyHunter_ItemType>();
            foreach (var _data in BountyHunter_ItemType)
            {
                // Both keys point at the same object, so a change made through one lookup shows
                // through the other.
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        public BountyHunter_ItemType GetData(int id)
        {
            BountyHunter_ItemType result = null;
            data.TryGetValue(id, out result);
            // The out variable is set to null on a miss, so a missing id returns null.
            return result;
        }

        public BountyHunter_ItemType GetData(string name)
        {
            BountyHunter_ItemType result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            // Passes the key to TryGetData, then casts with as, which gives null on a type
            // mismatch instead of throwing.
            return TryGetData(name) as T;
        }

        public BountyHunter_ItemType TryGetData(string idOrName)
        {
            var id = -1;
            // For example, "0042" parses to 42 and is looked up by id, while "gem" is looked up by
            // name.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BountyHunter_ItemType);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Rows added in the newData phase below do not exist yet, so they cannot be
                    // targets here.
                    BountyHunter_ItemType _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        _data.Patch(patcher.json);
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // A list copy is needed because the array cannot grow.
                List<BountyHunter_ItemType> templist = new List<BountyHunter_ItemType>(this.BountyHunter_ItemType);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BountyHunter_ItemType();
                    // Deserializes onto a new instance using the serializer settings shared by
                    // every table.
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                BountyHunter_ItemType = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // Updates only the lookups; the array used for serialization is unchanged.
            data[newData.Uid] = newData as BountyHunter_ItemType;
            nameDict[newData.UName] = newData as BountyHunter_ItemType;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Missing keys are ignored.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BountyHunter_ItemType> data = new Dictionary<int, BountyHunter_ItemType>();
        public Dictionary<string, BountyHunter_ItemType> nameDict = new Dictionary<string, BountyHunter_ItemType>();
    }
}
