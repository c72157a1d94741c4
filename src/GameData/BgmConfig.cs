/*
 * Loads background-music rows from JSON into an array, then indexes each row by its integer Uid
 * and by its UName. Every row carries three string arrays, one for each time slot. GenerateData
 * builds the lookups from the array, and TryGetData sends a string key to one of them. PathchData
 * edits existing rows in place, then appends new rows to both the array and the dictionaries.
 * AddData and RemoveData change only the dictionaries, so the serialized array can fall out of
 * step with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BgmConfig : BaseDataStorageClass 
    {
		/// <summary>
		/// The three slot arrays are serialized under timeSlot0, timeSlot1 and timeSlot2. The
		/// inspector labels them morning (the default), daytime and night.
		/// </summary>
		[LabelText("清晨(默认)")]
		[JsonProperty("timeSlot0")]
		public string[] TimeSlot0;
		[LabelText("白天")]
		[JsonProperty("timeSlot1")]
		public string[] TimeSlot1;
		[LabelText("晚上")]
		[JsonProperty("timeSlot2")]
		public string[] TimeSlot2;
        /// <summary>
        /// Fetches the loaded table for this row type through the base GetGameData helper.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<BgmConfigScriptObject>();
        }
    }

    public class BgmConfigScriptObject : BaseDataClass 
    {
        [JsonProperty("BgmConfig")]
        public BgmConfig[] BgmConfig;

        protected override void Clear()
		{
			// Leaves an empty array rather than null, so a later GenerateData or PathchData can
			// iterate or copy it without a null check.
			BgmConfig = new BgmConfig[0];
            data = new Dictionary<int, BgmConfig>();
            nameDict = new Dictionary<string, BgmConfig>();
		}

        protected override void GenerateData() 
        {
            data = new Dictionary<int, BgmConfig>();
            foreach (var _data in BgmConfig)
            {
                // Indexer assignment lets a later row with the same Uid or UName replace an
                // earlier one instead of throwing.
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        public BgmConfig GetData(int id)
        {
            BgmConfig result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public BgmConfig GetData(string name)
        {
            BgmConfig result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// A key that parses as an int, such as "12", is looked up by Uid; anything else, such as
        /// "rain", is looked up by name. A row whose name is purely numeric therefore cannot be
        /// found through this method.
        /// </summary>
        public BgmConfig TryGetData(string idOrName)
        {
            var id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BgmConfig);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // A key that matches no row is skipped silently. After patching, the row is
                    // stored again under its current UName, so a name changed by the patch becomes
                    // findable.
                    BgmConfig _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        _data.Patch(patcher.json);
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Arrays have a fixed size, so new rows go into a list copied from the current
                // array, and the list is written back as a new array at the end.
                List<BgmConfig> templist = new List<BgmConfig>(this.BgmConfig);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BgmConfig();
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                BgmConfig = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as BgmConfig;
            nameDict[newData.UName] = newData as BgmConfig;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BgmConfig> data = new Dictionary<int, BgmConfig>();
        public Dictionary<string, BgmConfig> nameDict = new Dictionary<string, BgmConfig>();
    }
}
