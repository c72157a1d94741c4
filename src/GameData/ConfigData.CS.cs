/*
 * Defines config record types and, for each record type, a container that holds the records
 * deserialized from JSON and indexes them by integer Uid and by UName. Each container keeps three
 * views of the same objects: the serialized array, the data dictionary and the nameDict
 * dictionary. GenerateData fills the dictionaries from the array, the lookups read the
 * dictionaries, and PathchData, AddData and RemoveData change them in place. PathchData first
 * applies JSON patches to records it finds by id or name, then builds new records from JSON and
 * appends them to the array. Two containers also derive extra structures in
 * OnPostAllDataGenerated: schedule strings are parsed into TimeData entries, and buff records are
 * grouped by required property key and split by whether any key is moral.
 */
using ModTools;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Container for NewsConfig records; every other container below repeats this layout, differing
    /// only in the record type.
    /// </summary>
    public class NewsConfigScriptObject : BaseDataClass
    {
        /// <summary>
        /// Lookup by Uid; holds the same object references as the NewsConfig array, so a change
        /// made through one view shows in the others.
        /// </summary>
        public Dictionary<int, NewsConfig> data = new Dictionary<int, NewsConfig>();
        /// <summary>
        /// Lookup by UName; GetData(string) and TryGetData use it when the key is not an integer.
        /// </summary>
        public Dictionary<string, NewsConfig> nameDict = new Dictionary<string, NewsConfig>();
        /// <summary>
        /// Resets all three views to empty, so lookups return null instead of reading stale
        /// records.
        /// </summary>
        protected override void Clear()
        {
            NewsConfig = new NewsConfig[0];
            data = new Dictionary<int, NewsConfig>();
            nameDict = new Dictionary<string, NewsConfig>();
        }

        /// <summary>
        /// Indexes the deserialized array. The data dictionary is recreated here, while nameDict is
        /// written into as it already stands.
        /// </summary>
        protected override void GenerateData()
        {
            data = new Dictionary<int, NewsConfig>();
            foreach (NewsConfig d in NewsConfig)
            {
                // The indexer overwrites the entry, so when two records share a Uid or UName the
                // later one in the array is the one found.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the id is unknown, because the TryGetValue result
        /// is ignored and t keeps its null.
        /// </summary>
        public NewsConfig GetData(int id)
        {
            NewsConfig t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        /// <summary>
        /// Returns null for an unknown name; a null name makes Dictionary.TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public NewsConfig GetData(string name)
        {
            NewsConfig t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        /// <summary>
        /// Typed lookup for callers that only hold the base class; the as cast yields null when the
        /// record is missing or is not a T.
        /// </summary>
        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Decides whether the key is an id or a name: "12" finds the record with Uid 12, while
        /// "Rain" goes to nameDict. A record whose UName is all digits can therefore only be found
        /// through its Uid.
        /// </summary>
        public NewsConfig TryGetData(string idOrName)
        {
            int id = -1;
            // int.TryParse accepts leading and trailing spaces and a sign, so " 12" and "-3" are
            // id lookups; "99999999999" overflows, fails to parse and is looked up as a name.
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        /// <summary>
        /// Lets the base class learn which record type this container holds.
        /// </summary>
        public override Type GetDataType()
        {
            return typeof(NewsConfig);
        }

        /// <summary>
        /// The JSON array is read under the key "NewsConfig" into this field of the same name;
        /// GenerateData and PathchData start from it.
        /// </summary>
        [JsonProperty("NewsConfig")]
        public NewsConfig[] NewsConfig;
        /// <summary>
        /// Applies one patch set in two steps in a fixed order: edits to existing records, then
        /// additions. Because edits run first, a patch key cannot refer to a record added in the
        /// same call.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // The patch key may be a Uid or a UName, resolved by TryGetData; keys that
                    // match nothing are skipped without notice.
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						// Patch can change UName, so the record is written into nameDict again
						// under its current name to keep it reachable by that name.
						nameDict[obj.UName] = obj;
                    }
                }
            }
            // Each newData entry is a full JSON object that becomes a new record.
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Copies the current array so the new records can be appended; the List
                // constructor throws ArgumentNullException if the array is null.
                var newList = new List<NewsConfig>(this.NewsConfig);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new NewsConfig();
                    // Fills the fresh object from JSON with the serializer settings the base class
                    // supplies for all records.
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    // If a new record reuses an existing Uid, the dictionaries point to the new
                    // object while the rebuilt array keeps both.
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                // The array is replaced only once, after the whole batch, so a failure in
                // PopulateObject leaves the array unchanged even though the dictionaries may
                // already hold earlier entries from the batch.
                this.NewsConfig = newList.ToArray();
            }
        }

        /// <summary>
        /// Registers one record in both dictionaries, replacing any record with the same Uid or
        /// UName; if newData is not a NewsConfig, the as cast stores null under its keys. The array
        /// is not touched.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as NewsConfig;
			nameDict[newData.UName] = newData as NewsConfig;
        }
        /// <summary>
        /// Removes the record's keys from both dictionaries; a missing key is ignored. The array
        /// still holds the record.
        /// </summary>
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
    }

    /// <summary>
    /// Record holding a pool of integer ids read from the JSON key "pot".
    /// </summary>
    public class NpcGrowSkillGetConfig : BaseDataStorageClass
    {
        [Newtonsoft.Json.JsonProperty("pot")]
        [GamePlugins.InspectorEnhance.LabelText("武功id池")]
        public int[] Pot;
        /// <summary>
        /// Lets a record find the container of its own type through the base class.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<NpcGrowSkillGetConfigScriptObject>();
        }
    }

    /// <summary>
    /// Same layout as NewsConfigScriptObject, for NpcGrowSkillGetConfig records.
    /// </summary>
    public class NpcGrowSkillGetConfigScriptObject : BaseDataClass
    {
        public Dictionary<int, NpcGrowSkillGetConfig> data = new Dictionary<int, NpcGrowSkillGetConfig>();
        public Dictionary<string, NpcGrowSkillGetConfig> nameDict = new Dictionary<string, NpcGrowSkillGetConfig>();
        protected override void Clear()
        {
            NpcGrowSkillGetConfig = new NpcGrowSkillGetConfig[0];
            data = new Dictionary<int, NpcGrowSkillGetConfig>();
            nameDict = new Dictionary<string, NpcGrowSkillGetConfig>();
        }

        protected override void GenerateData()
        {
            // Only the id dictionary is recreated; nameDict keeps whatever it held before this
            // call.
            data = new Dictionary<int, NpcGrowSkillGetConfig>();
            foreach (NpcGrowSkillGetConfig d in NpcGrowSkillGetConfig)
            {
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public NpcGrowSkillGetConfig GetData(int id)
        {
            NpcGrowSkillGetConfig t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public NpcGrowSkillGetConfig GetData(string name)
        {
            NpcGrowSkillGetConfig t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        /// <summary>
        /// Example: TryGetData("7") returns GetData(7), the record with Uid 7, or null;
        /// TryGetData("abc") returns the nameDict entry for "abc", or null.
        /// </summary>
        public NpcGrowSkillGetConfig TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(NpcGrowSkillGetConfig);
        }

        [JsonProperty("NpcGrowSkillGetConfig")]
        public NpcGrowSkillGetConfig[] NpcGrowSkillGetConfig;
        /// <summary>
        /// Same two-step patch as in NewsConfigScriptObject: edit the matched records, then append
        /// the new ones.
        /// </summary>
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Works from a copy; the field is reassigned only after every new entry has been
                // added.
                var newList = new List<NpcGrowSkillGetConfig>(this.NpcGrowSkillGetConfig);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new NpcGrowSkillGetConfig();
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.NpcGrowSkillGetConfig = newList.ToArray();
            }
        }

        /// <summary>
        /// A record whose cast to NpcGrowSkillGetConfig fails is stored as null under its keys.
        /// </summary>
        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as NpcGrowSkillGetConfig;
			nameDict[newData.UName] = newData as NpcGrowSkillGetConfig;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
    }

    /// <summary>
    /// Record with a priority rank, lists of required map ids, required and forbidden story tags,
    /// and a water flag, each read from the JSON key shown on its attribute.
    /// </summary>
    public class NpcMumbleData : BaseDataStorageClass
    {
        /// <summary>
        /// The JSON key is spelled "pirorRank" and must match the data files exactly.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pirorRank")]
        [GamePlugins.InspectorEnhance.LabelText("优先级别")]
        public int PirorRank;
        /// <summary>
        /// Map ids are kept as strings here, not parsed to integers.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mapId")]
        [GamePlugins.InspectorEnhance.LabelText("需要地图")]
        public List<string> MapId;
        [Newtonsoft.Json.JsonProperty("storyTag")]
        [GamePlugins.InspectorEnhance.LabelText("需要事件标签")]
        public List<string> StoryTag;
        [Newtonsoft.Json.JsonProperty("invalidStoryTag")]
        [GamePlugins.InspectorEnhance.LabelText("禁用事件标签")]
        public List<string> InvalidStoryTag;
        [Newtonsoft.Json.JsonProperty("needInWater")]
        [GamePlugins.InspectorEnhance.LabelText("是否在水中")]
        public bool NeedInWater;
        /// <summary>
        /// Returns the shared NpcMumbleDataScriptObject through GetGameData.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<NpcMumbleDataScriptObject>();
        }
    }

    /// <summary>
    /// Container for NpcMumbleData records with the shared id and name indexes.
    /// </summary>
    public class NpcMumbleDataScriptObject : BaseDataClass
    {
        public Dictionary<int, NpcMumbleData> data = new Dictionary<int, NpcMumbleData>();
        public Dictionary<string, NpcMumbleData> nameDict = new Dictionary<string, NpcMumbleData>();
        protected override void Clear()
        {
            NpcMumbleData = new NpcMumbleData[0];
            data = new Dictionary<int, NpcMumbleData>();
            nameDict = new Dictionary<string, NpcMumbleData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, NpcMumbleData>();
            foreach (NpcMumbleData d in NpcMumbleData)
            {
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public NpcMumbleData GetData(int id)
        {
            NpcMumbleData t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public NpcMumbleData GetData(string name)
        {
            NpcMumbleData t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public NpcMumbleData TryGetData(string idOrName)
        {
            int id = -1;
            // A name made only of digits is treated as an id here and never reaches nameDict.
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(NpcMumbleData);
        }

        [JsonProperty("NpcMumbleData")]
        public NpcMumbleData[] NpcMumbleData;
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						// Written again because the patch may have changed UName.
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newList = new List<NpcMumbleData>(this.NpcMumbleData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new NpcMumbleData();
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.NpcMumbleData = newList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as NpcMumbleData;
			nameDict[newData.UName] = newData as NpcMumbleData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
    }

    /// <summary>
    /// Record with a localization key, a set of key-value modifiers, and two flags read from
    /// relateNpcLike and relateNpcDislike.
    /// </summary>
    public class PlayerMoralPresetData : BaseDataStorageClass
    {
        [Newtonsoft.Json.JsonProperty("locKey")]
        [GamePlugins.InspectorEnhance.LabelText("本地化key")]
        public string LocKey;
        [Newtonsoft.Json.JsonProperty("moralModifies")]
        [GamePlugins.InspectorEnhance.LabelText("效果")]
        public KeyWithValues[] MoralModifies;
        [Newtonsoft.Json.JsonProperty("relateNpcLike")]
        [GamePlugins.InspectorEnhance.LabelText("可导致npc关系上升")]
        public bool RelateNpcLike;
        [Newtonsoft.Json.JsonProperty("relateNpcDislike")]
        [GamePlugins.InspectorEnhance.LabelText("可导致npc关系下降")]
        public bool RelateNpcDislike;
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<PlayerMoralPresetDataScriptObject>();
        }
    }

    /// <summary>
    /// Container for PlayerMoralPresetData records; lookups and patching work the same way as in
    /// the other containers.
    /// </summary>
    public class PlayerMoralPresetDataScriptObject : BaseDataClass
    {
        public Dictionary<int, PlayerMoralPresetData> data = new Dictionary<int, PlayerMoralPresetData>();
        public Dictionary<string, PlayerMoralPresetData> nameDict = new Dictionary<string, PlayerMoralPresetData>();
        protected override void Clear()
        {
            PlayerMoralPresetData = new PlayerMoralPresetData[0];
            data = new Dictionary<int, PlayerMoralPresetData>();
            nameDict = new Dictionary<string, PlayerMoralPresetData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, PlayerMoralPresetData>();
            foreach (PlayerMoralPresetData d in PlayerMoralPresetData)
            {
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public PlayerMoralPresetData GetData(int id)
        {
            PlayerMoralPresetData t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public PlayerMoralPresetData GetData(string name)
        {
            PlayerMoralPresetData t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public PlayerMoralPresetData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(PlayerMoralPresetData);
        }

        [JsonProperty("PlayerMoralPresetData")]
        public PlayerMoralPresetData[] PlayerMoralPresetData;
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    // The key is resolved as an id first, then as a name.
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newList = new List<PlayerMoralPresetData>(this.PlayerMoralPresetData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new PlayerMoralPresetData();
                    // Newtonsoft fills only the members present in the JSON string; the others
                    // keep the defaults of a new instance.
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.PlayerMoralPresetData = newList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as PlayerMoralPresetData;
			nameDict[newData.UName] = newData as PlayerMoralPresetData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
    }

    /// <summary>
    /// Record holding the experience needed to reach the next level; the value stays 0 when the
    /// JSON has no expToNextLevel.
    /// </summary>
    public class RepExpData : BaseDataStorageClass
    {
        [Newtonsoft.Json.JsonProperty("expToNextLevel")]
        [GamePlugins.InspectorEnhance.LabelText("升到下一级需要的经验")]
        public int ExpToNextLevel = 0;
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<RepExpDataScriptObject>();
        }
    }

    /// <summary>
    /// Container for RepExpData records, indexed by Uid and UName.
    /// </summary>
    public class RepExpDataScriptObject : BaseDataClass
    {
        public Dictionary<int, RepExpData> data = new Dictionary<int, RepExpData>();
        public Dictionary<string, RepExpData> nameDict = new Dictionary<string, RepExpData>();
        protected override void Clear()
        {
            RepExpData = new RepExpData[0];
            data = new Dictionary<int, RepExpData>();
            nameDict = new Dictionary<string, RepExpData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, RepExpData>();
            foreach (RepExpData d in RepExpData)
            {
                // Records are indexed under their Uid, the same key GetData(int) reads.
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public RepExpData GetData(int id)
        {
            RepExpData t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public RepExpData GetData(string name)
        {
            RepExpData t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public RepExpData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(RepExpData);
        }

        [JsonProperty("RepExpData")]
        public RepExpData[] RepExpData;
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                // Starts from the current array so existing records keep their positions and the
                // new ones follow them.
                var newList = new List<RepExpData>(this.RepExpData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new RepExpData();
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.RepExpData = newList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as RepExpData;
			nameDict[newData.UName] = newData as RepExpData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
    }

    /// <summary>
    /// Schedule record: each TimeString entry is a '|'-separated text that OnPostAllDataGenerated
    /// parses into timeDataList.
    /// </summary>
    public class SchedulData : BaseDataStorageClass
    {
        /// <summary>
        /// Expected form "begin|end|map|x|y", where the first three parts are required and the last
        /// two are optional, as the parser shows.
        /// </summary>
        [JsonProperty("timeString")]
        [GamePlugins.InspectorEnhance.LabelText("作息(开始时间 | 结束时间 | 目标地图 | 目标地图转送点x|y)")]
        public string[] TimeString;
        /// <summary>
        /// One parsed schedule slot: begin and end in quarters, a map id, and an exit position.
        /// </summary>
        public class TimeData
        {
            public int beginQuarter = 0;
            public int endQuarter = 0;
            public int mapID = 0;
            /// <summary>
            /// Starts at zero, so a slot without coordinates keeps (0,0,0).
            /// </summary>
            public Vector3Int exitPos = Vector3Int.zero;
        }
        /// <summary>
        /// Built by SchedulDataScriptObject.OnPostAllDataGenerated; it stays null until that method
        /// has run.
        /// </summary>
        public List<TimeData> timeDataList;
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<SchedulDataScriptObject>();
        }
    }

    /// <summary>
    /// Container for SchedulData records; besides the usual indexes it parses each record's
    /// schedule strings after all data has been generated.
    /// </summary>
    public class SchedulDataScriptObject : BaseDataClass
    {
        public Dictionary<int, SchedulData> data = new Dictionary<int, SchedulData>();
        public Dictionary<string, SchedulData> nameDict = new Dictionary<string, SchedulData>();
        protected override void Clear()
        {
            SchedulData = new SchedulData[0];
            data = new Dictionary<int, SchedulData>();
            nameDict = new Dictionary<string, SchedulData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, SchedulData>();
            foreach (SchedulData d in SchedulData)
            {
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public SchedulData GetData(int id)
        {
            SchedulData t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public SchedulData GetData(string name)
        {
            SchedulData t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public SchedulData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(SchedulData);
        }

        [JsonProperty("SchedulData")]
        public SchedulData[] SchedulData;
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newList = new List<SchedulData>(this.SchedulData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new SchedulData();
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.SchedulData = newList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as SchedulData;
			nameDict[newData.UName] = newData as SchedulData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
        /// <summary>
        /// Parses every record's TimeString entries into a fresh timeDataList, replacing any
        /// earlier result, so it can run again after patches. A bad entry is skipped with a warning
        /// and the remaining entries are still parsed.
        /// </summary>
        public override void OnPostAllDataGenerated()
        {
            foreach (SchedulData d in SchedulData)
            {
                // A new list on each run keeps a second call from doubling the entries.
                d.timeDataList = new List<SchedulData.TimeData>();
                // A null TimeString throws here, outside the try block that guards each entry.
                foreach (var timeStr in d.TimeString)
                {
                    try
                    {
                        // Example: "32|40|5|10|12" gives beginQuarter 32, endQuarter 40, mapID 5
                        // and exitPos (10,12,0).
                        var strs = timeStr.Split('|');
                        var timeData = new SchedulData.TimeData();
                        // Fewer than three parts throws IndexOutOfRangeException and non-numeric
                        // text throws FormatException; both land in the catch block.
                        timeData.beginQuarter = int.Parse(strs[0]);
                        timeData.endQuarter = int.Parse(strs[1]);
                        timeData.mapID = int.Parse(strs[2]);
                        // Coordinates are read only when there are at least five parts;
                        // "32|40|5|10" keeps exitPos at zero and ignores the 10.
                        if (strs.Length > 4)
                        {
                            // This works because exitPos is a field of a class: the assignment
                            // changes the stored struct in place, which a property returning a
                            // copy would not allow.
                            timeData.exitPos.x = int.Parse(strs[3]);
                            timeData.exitPos.y = int.Parse(strs[4]);
                        }
                        // Added only after every parse in this entry has succeeded, so a failed
                        // entry never leaves a half-filled slot in the list.
                        d.timeDataList.Add(timeData);
                    }
                    catch
                    {
                        // The warning does not name the record or the string that failed.
                        Debug.LogWarningFormat("作息表格式错误");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Buff record: property requirements as key-value entries and the buff to grant, read from
    /// getBuff.
    /// </summary>
    public class SelfPropBufflData : BaseDataStorageClass
    {
        [JsonProperty("propRequire")]
        [GamePlugins.InspectorEnhance.LabelText("属性需求")]
        public KeyWithValues[] PropRequire;
        [JsonProperty("getBuff")]
        [GamePlugins.InspectorEnhance.LabelText("buff获得")]
        public string GetBuff;
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<SelfPropBufflDataScriptObject>();
        }
    }

    /// <summary>
    /// Container for SelfPropBufflData records; besides the id and name indexes it keeps buff
    /// groups built by OnPostAllDataGenerated.
    /// </summary>
    public class SelfPropBufflDataScriptObject : BaseDataClass
    {
        public Dictionary<int, SelfPropBufflData> data = new Dictionary<int, SelfPropBufflData>();
        public Dictionary<string, SelfPropBufflData> nameDict = new Dictionary<string, SelfPropBufflData>();
        /// <summary>
        /// Records with at least one required property for which GameDllUtils.IsPropMoral is true.
        /// </summary>
        public List<SelfPropBufflData> moraleRelateBuff = new List<SelfPropBufflData>();
        /// <summary>
        /// Records that have requirements but none of them moral; records without requirements are
        /// in neither list.
        /// </summary>
        public List<SelfPropBufflData> nonMoraleRelateBuff = new List<SelfPropBufflData>();
        /// <summary>
        /// Maps each required property key to the records that require it.
        /// </summary>
        public Dictionary<string, List<SelfPropBufflData>> propBuffDict = new Dictionary<string, List<SelfPropBufflData>>();
        /// <summary>
        /// Resets the array and the two indexes; the buff groups are only rebuilt by
        /// OnPostAllDataGenerated.
        /// </summary>
        protected override void Clear()
        {
            SelfPropBufflData = new SelfPropBufflData[0];
            data = new Dictionary<int, SelfPropBufflData>();
            nameDict = new Dictionary<string, SelfPropBufflData>();
        }

        protected override void GenerateData()
        {
            data = new Dictionary<int, SelfPropBufflData>();
            foreach (SelfPropBufflData d in SelfPropBufflData)
            {
                data[d.Uid] = d;
                nameDict[d.UName] = d;
            }
        }

        public SelfPropBufflData GetData(int id)
        {
            SelfPropBufflData t = null;
            data.TryGetValue(id, out t);
            return t;
        }
        public SelfPropBufflData GetData(string name)
        {
            SelfPropBufflData t = null;
            nameDict.TryGetValue(name, out t);
            return t;
        }

        public override T GetData<T>(string name)
        {
            return TryGetData(name) as T;
        }

        public SelfPropBufflData TryGetData(string idOrName)
        {
            int id = -1;
            if (int.TryParse(idOrName,out id))
                return GetData(id);
            return GetData(idOrName);
        }


        public override Type GetDataType()
        {
            return typeof(SelfPropBufflData);
        }

        [JsonProperty("SelfPropBufflData")]
        public SelfPropBufflData[] SelfPropBufflData;
        public override void PathchData(BaseDataClassPatch baseDataClassPatch)
        {
            if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
            {
                foreach (var patcher in baseDataClassPatch.patchData)
                {
                    var obj = TryGetData(patcher.key);
                    if (obj != null)
                    {
                        obj.Patch(patcher.json);
						nameDict[obj.UName] = obj;
                    }
                }
            }
            if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
            {
                var newList = new List<SelfPropBufflData>(this.SelfPropBufflData);
                foreach (var jsonStr in baseDataClassPatch.newData)
                {
                    var obj = new SelfPropBufflData();
                    JsonConvert.PopulateObject(jsonStr, obj, BaseDataClass.GetJsonSerializerSettings());
                    data[obj.Uid] = obj;
                    nameDict[obj.UName] = obj;
					newList.Add(obj);
                }
                this.SelfPropBufflData = newList.ToArray();
            }
        }

        public override void AddData(BaseDataStorageClass newData)
        {
            data[newData.Uid] = newData as SelfPropBufflData;
			nameDict[newData.UName] = newData as SelfPropBufflData;
        }
        public override void RemoveData(BaseDataStorageClass newData)
        {
            data.Remove(newData.Uid);
			nameDict.Remove(newData.UName);
        }
        /// <summary>
        /// Rebuilds the three buff groups from the array, so it has to run after the array is
        /// final, including patched additions.
        /// </summary>
        public override void OnPostAllDataGenerated()
        {
            moraleRelateBuff = new List<SelfPropBufflData>();
            nonMoraleRelateBuff = new List<SelfPropBufflData>();
            propBuffDict = new Dictionary<string, List<SelfPropBufflData>>();
            foreach(var d in SelfPropBufflData)
            {
                // A record with no requirements is left out of every group.
                if (d.PropRequire == null || d.PropRequire.Length == 0)
                {
                    continue;
                }
                foreach (var prop in d.PropRequire)
                {
                    // Null or empty keys are ignored for both grouping and the moral check.
                    if (string.IsNullOrEmpty(prop.key))
                    {
                        continue;
                    }
                    // One moral key is enough; Contains keeps the record from being listed twice
                    // when it has several moral keys.
                    if (GameDllUtils.IsPropMoral(prop.key))
                    {
                        if (!moraleRelateBuff.Contains(d)) moraleRelateBuff.Add(d);
                    }
                    // The list for a key is created the first time that key is seen.
                    if (!propBuffDict.ContainsKey(prop.key))
                    {
                        propBuffDict[prop.key] = new List<SelfPropBufflData>();
                    }
                    // No duplicate check here: a record listing the same key twice appears twice
                    // in that key's list.
                    propBuffDict[prop.key].Add(d);

                }
                // Example: requirements {a, b} with b moral put the record in moraleRelateBuff and
                // in propBuffDict under a and b, but not in nonMoraleRelateBuff.
                if (!moraleRelateBuff.Contains(d)) nonMoraleRelateBuff.Add(d);
            }
        }
    }

    
    /// <summary>
    /// Config record with an entry cost, a banker id and a pool of participant ids, read from the
    /// JSON keys on each field.
    /// </summary>
    public class SicBoConfig : BaseDataStorageClass
    {
        [Newtonsoft.Json.JsonProperty("EnterCost")]
        [GamePlugins.InspectorEnhance.LabelText("入场金额")]
        public int EnterCost;
        [Newtonsoft.Json.JsonProperty("Banker")]
        [GamePlugins.InspectorEnhance.LabelText("庄家")]
        public string Banker;
        [Newtonsoft.Json.JsonProperty("Participants")]
        [GamePlugins.InspectorEnhance.LabelText("参赌NPC池")]
        public string[] Participants;
        /// <summary>
        /// Returns the shared SicBoConfigScriptObject.
        /// </summary>
        public override BaseDataClass GetCurrentData()
        {
            return GetGameData<SicBoConfigScriptObject>();
        }
        /// <summary>
        /// Static shortcut that finds the container and looks the name up in it; the ?. returns
        /// null when GetGameData yields no container.
        /// </summary>
        public static SicBoConfig GetConfig(string name)
        {
            return BaseDataClass.GetGameData<SicBoConfigScriptObject>()?.GetData(name);
        }
    }
}
