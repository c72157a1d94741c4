/*
 * Stores bounty item groups, each a single int array, in a table that indexes rows by Uid and by
 * UName. Rows are read into the array, then indexed by GenerateData. After that, lookups, patches
 * and direct additions or removals work on the two dictionaries. Only PathchData also extends the
 * array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BountyHunter_ItemGroup : BaseDataStorageClass 
    {
		/// <summary>
		/// An int array labelled as item information; its layout is not defined here.
		/// </summary>
		[LabelText("道具信息")]
		[JsonProperty("items")]
		public int[] Items;
        public override BaseDataClass GetCurrentData()
        {
            // Gets the owning table through the base GetGameData helper.
            return GetGameData<BountyHunter_ItemGroupScriptObject>();
        }
    }

    public class BountyHunter_ItemGroupScriptObject : BaseDataClass 
    {
        [JsonProperty("BountyHunter_ItemGroup")]
        public BountyHunter_ItemGroup[] BountyHunter_ItemGroup;

        protected override void Clear()
		{
			// Clearing replaces all three collections, so references to the old dictionaries held
			// elsewhere still see the old contents.
			BountyHunter_ItemGroup = new BountyHunter_ItemGroup[0];
            data = new Dictionary<int, BountyHunter_ItemGroup>();
            nameDict = new Dictionary<string, BountyHunter_ItemGroup>();
		}

        protected override void GenerateData() 
        {
            // Only data is replaced with a fresh dictionary here; entries are written into the
            // existing nameDict.
            data = new Dictionary<int, BountyHunter_ItemGroup>();
            foreach (var _data in BountyHunter_ItemGroup)
            {
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        public BountyHunter_ItemGroup GetData(int id)
        {
            BountyHunter_ItemGroup result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public BountyHunter_ItemGroup GetData(string name)
        {
            // A missing name yields null. A null name makes TryGetValue throw
            // ArgumentNullException.
            BountyHunter_ItemGroup result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            // Returns null when nothing matches or when T is not compatible with the row type.
            return TryGetData(name) as T;
        }
        
        public BountyHunter_ItemGroup TryGetData(string idOrName)
        {
            var id = -1;
            // Numeric strings select lookup by Uid; any other string selects lookup by name.
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BountyHunter_ItemGroup);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            // Both phases are optional: a null or empty patchData or newData skips that phase.
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    BountyHunter_ItemGroup _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        _data.Patch(patcher.json);
                        // Stores the row again under its possibly changed UName after Patch.
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                List<BountyHunter_ItemGroup> templist = new List<BountyHunter_ItemGroup>(this.BountyHunter_ItemGroup);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BountyHunter_ItemGroup();
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                // Replaces the array only when at least one new row was added.
                BountyHunter_ItemGroup = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            // An existing Uid or UName is overwritten rather than rejected.
            data[newData.Uid] = newData as BountyHunter_ItemGroup;
            nameDict[newData.UName] = newData as BountyHunter_ItemGroup;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Removes by the given row's current Uid and UName; a row renamed since it was added
            // may leave its old key behind.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BountyHunter_ItemGroup> data = new Dictionary<int, BountyHunter_ItemGroup>();
        public Dictionary<string, BountyHunter_ItemGroup> nameDict = new Dictionary<string, BountyHunter_ItemGroup>();
    }
}
