using System;
using System.Collections.Generic;
using System.Linq;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;


 namespace GameData
{
    public class BountyHunterBaseTask : BaseDataStorageClass 
    {
		[LabelText("品质")]
		[JsonProperty("rarity")]
		public int Rarity;
		[LabelText("所属势力id")]
		[JsonProperty("FactionID")]
		public int FactionID;
		/// <summary>
		/// Labelled as taking only 0 or 1, stored as an int rather than a bool.
		/// </summary>
		[LabelText("可否重复(0或1)")]
		[JsonProperty("repeat")]
		public int Repeat;
		/// <summary>
		/// The time limit is counted in the game's tick unit, according to its label.
		/// </summary>
		[LabelText("时限(刻)")]
		[JsonProperty("limitQuarter")]
		public int LimitQuarter;
		[LabelText("所属类别(子类)")]
		[JsonProperty("taskType")]
		public SolriDor.BHTaskType TaskType;
		/// <summary>
		/// Labelled as a half-open range [low, high) of faction relation. For example, [10, 50)
		/// would admit 10 but not 50.
		/// </summary>
		[LabelText("需要势力关系区间[小,大)")]
		[JsonProperty("fameLimit")]
		public int[] FameLimit;
		/// <summary>
		/// Weight used when choosing among tasks, according to its label.
		/// </summary>
		[LabelText("权重")]
		[JsonProperty("ratio")]
		public int Ratio;
		[LabelText("奖励铜钱")]
		[JsonProperty("rewardCoin")]
		public int RewardCoin;
		[LabelText("奖励名声经验")]
		[JsonProperty("rewardRepExp")]
		public int RewardRepExp;
		[LabelText("奖励势力关系")]
		[JsonProperty("rewardFame")]
		public int RewardFame;
		[LabelText("奖励信用")]
		[JsonProperty("rewardMoralXin")]
		public int RewardMoralXin;
		[LabelText("奖励门派贡献")]
		[JsonProperty("rewardTribute")]
		public int RewardTribute;
		[LabelText("奖励江湖历练")]
		[JsonProperty("rewardLivingExp")]
		public int RewardLivingExp;
		[LabelText("限制专属方针")]
		[JsonProperty("limitPlanType")]
		public SolriDor.PlanType LimitPlanType;
		[LabelText("接取后激活事件")]
		[JsonProperty("ActiveStoryID")]
		public string ActiveStoryID;
		/// <summary>
		/// A flat array that the label describes as item-ID and count pairs. For example, [1001, 2,
		/// 1005, 1] would mean two of item 1001 and one of item 1005.
		/// </summary>
		[LabelText("奖励多组道具(道具ID,数量,...)")]
		[JsonProperty("rewardItems")]
		public int[] RewardItems;
		[LabelText("需要带有事件标签")]
		[JsonProperty("StoryTagLimit")]
		public string[] StoryTagLimit;
		[LabelText("关闭悬赏的标签")]
		[JsonProperty("CloseTag")]
		public string CloseTag;
        public override BaseDataClass GetCurrentData()
        {
            // Returns the table that owns this row type through the base GetGameData helper.
            return GetGameData<BountyHunterBaseTaskScriptObject>();
        }
    }

    public class BountyHunterBaseTaskScriptObject : BaseDataClass 
    {
        [JsonProperty("BountyHunterBaseTask")]
        public BountyHunterBaseTask[] BountyHunterBaseTask;

        protected override void Clear()
		{
			// Resets the array to empty and replaces both dictionaries with fresh instances, so
			// lookups made after Clear find nothing.
			BountyHunterBaseTask = new BountyHunterBaseTask[0];
            data = new Dictionary<int, BountyHunterBaseTask>();
            nameDict = new Dictionary<string, BountyHunterBaseTask>();
		}

        protected override void GenerateData() 
        {
            data = new Dictionary<int, BountyHunterBaseTask>();
            foreach (var _data in BountyHunterBaseTask)
            {
                data[_data.Uid] = _data;
                nameDict[_data.UName] = _data;
            }
        }

        public BountyHunterBaseTask GetData(int id)
        {
            BountyHunterBaseTask result = null;
            data.TryGetValue(id, out result);
            return result;
        }

        public BountyHunterBaseTask GetData(string name)
        {
            BountyHunterBaseTask result = null;
            nameDict.TryGetValue(name, out result);
            return result;
        }

        public override T GetData<T>(string name)
        {
            // The as-cast yields null both when no row matches and when T is not compatible with
            // BountyHunterBaseTask.
            return TryGetData(name) as T;
        }

        public BountyHunterBaseTask TryGetData(string idOrName)
        {
            // The -1 is overwritten by TryParse either way. A null key fails to parse and then
            // reaches the name dictionary, where Dictionary.TryGetValue throws on null.
            var id = -1;
            if (int.TryParse(idOrName, out id))
                return GetData(id);
            else
                return GetData(idOrName);
        }

        public override Type GetDataType()
        {
            return typeof(BountyHunterBaseTask);
        }

        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    BountyHunterBaseTask _data = TryGetData(patcher.key);
                    if (_data != null)
                    {
                        _data.Patch(patcher.json);
                        nameDict[_data.UName] = _data;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // The current rows are copied into a list, because rows appended by the loop
                // cannot be added to the fixed-size array in place.
                List<BountyHunterBaseTask> templist = new List<BountyHunterBaseTask>(this.BountyHunterBaseTask);

                foreach (string json in baseDataClassPatch.newData)
                {
                    var _data = new BountyHunterBaseTask();
                    // Populates a blank row from the JSON using the shared serializer settings.
                    // Fields missing from the JSON keep their defaults, such as 0 for int fields.
                    JsonConvert.PopulateObject(json,_data , BaseDataClass.GetJsonSerializerSettings());
                    data[_data.Uid] = _data;
                    nameDict[_data.UName] = _data;
                    templist.Add(_data);
                }
                BountyHunterBaseTask = templist.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as BountyHunterBaseTask;
            nameDict[newData.UName] = newData as BountyHunterBaseTask;
        }

        public override void RemoveData(BaseDataStorageClass newData)
        {
            // Dictionary.Remove returns false rather than throwing when the key is absent. The row
            // stays in the BountyHunterBaseTask array.
            data.Remove(newData.Uid);
            nameDict.Remove(newData.UName);
        }

        public Dictionary<int, BountyHunterBaseTask> data = new Dictionary<int, BountyHunterBaseTask>();
        public Dictionary<string, BountyHunterBaseTask> nameDict = new Dictionary<string, BountyHunterBaseTask>();
    }
}
