/*
 * Holds bounty NPC rows, each naming an NPC id, a prisoner flag, a faction and a count, in a table
 * keyed by Uid and by UName. The JSON array is the source; GenerateData copies it into the two
 * dictionaries, which all later lookups read. PathchData changes existing rows and appends new
 * ones. AddData and RemoveData edit only the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BountyHunter_NPC : BaseDataStorageClass 
    {
		[LabelText("指定NPC ID")]
		[JsonProperty("npcID")]
		public int NpcID;
		/// <summary>
		/// An int flag that the label describes as marking a wanted criminal.
		/// </summary>
		[LabelText("是不是要犯")]
		[JsonProperty("prisoner")]
		public int Prisoner;
		[LabelText("指定势力ID")]
		[JsonProperty("factionID")]
		public int FactionID;
		[LabelText("数量")]
		[JsonProperty("num")]
		public int Num;
        public override BaseDataClass GetCurrentData()
        {
            // Returns this row type's table through the base GetGameData helper.
            return GetGameData<BountyHunter_NPCScriptObject>();
        }
    }

    public class BountyHunter_NPCScriptObject : BaseDataClass 
    {
        [JsonProperty("BountyHunter_NPC")]
        public BountyHunter_NPC[] BountyHunter_NPC;

        protected override void Clear()
		{
			BountyHunter_NPC = new BountyHunter_NPC[0];
            // Fresh empty dictionaries follow the empty array, so GetData returns null for every
            // key until rows are indexed again.
            data = new Dictionary<int, BountyHunter_NPC>();
            nameDict = new Dictionary<string, BountyHunter_NPC>();
		}

        protected override void GenerateData() 
        {
            data = new Dictionary<int, BountyHunter_NPC>();
            foreach (var _data in BountyHunter_NPC)
            {
                // For example, two rows with Uid 5 leave only the later one reachable by id.
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        public BountyHunter_NPC GetData(int id)
        {
            BountyHunter_NPC result = null;
            data.TryGetValue(id, out result);
            // Returns null for an unknown id.
            return result;
        }

        public BountyHunter_NPC GetData(string name)
        {
            BountyHunter_NPC result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            // The name parameter may hold either an id or a name, because it goes through
            // TryGetData.
            return TryGetData(name) as T;
        }

        public BountyHunter_NPC TryGetData(string idOrName)
        {
            var id = -1;
            // Parsing decides the route, so "15" is looked up only by id, even if a row is named
            // "15".
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BountyHunter_NPC);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // Each patch key is resolved as an id or a name; unmatched keys are skipped.
                    BountyHunter_NPC _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        _data.Patch(patcher.json);
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Starts from the existing rows so that appended ones follow them in array order.
                List<BountyHunter_NPC> templist = new List<BountyHunter_NPC>(this.BountyHunter_NPC);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BountyHunter_NPC();
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    // New rows are indexed right away, so they are immediately visible to GetData
                    // and TryGetData.
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                BountyHunter_NPC = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // A later AddData with the same Uid replaces the earlier entry.
            data[newData.Uid] = newData as BountyHunter_NPC;
            nameDict[newData.UName] = newData as BountyHunter_NPC;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // The row object itself is left in the BountyHunter_NPC array.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BountyHunter_NPC> data = new Dictionary<int, BountyHunter_NPC>();
        public Dictionary<string, BountyHunter_NPC> nameDict = new Dictionary<string, BountyHunter_NPC>();
    }
}
