/*
 * Holds battlefield setups, each fixing the map, deployment areas and rosters for the player,
 * allies and enemies, custom win and loss conditions, rewards and loot pools, together with the
 * table that stores them. BattleFieldDataScriptObject loads the records from the "BattleFieldData"
 * JSON array, and GenerateData indexes them into data by Uid and nameDict by UName. String lookups
 * go through TryGetData, which treats a numeric key as a Uid and any other key as a name.
 * PathchData applies edits to existing battlefields first and then appends new ones, keeping the
 * array and the indexes in step; AddData and RemoveData change the indexes alone.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
namespace GameData
{
  /// <summary>
  /// 战场数据定义类
  /// </summary>
  public class BattleFieldData : BaseDataStorageClass
  {
    public override BaseDataClass GetCurrentData()
    {
      // Links this record type to its container by passing BattleFieldDataScriptObject as the type
      // argument to GetGameData.
      return GetGameData<BattleFieldDataScriptObject>();
    }

    
    /// <summary>
    /// 使用地图
    /// </summary>
    [LabelText("使用地图")]
    [JsonProperty("map")]
    public int Map;

    
    /// <summary>
    /// 玩家布阵区域
    /// </summary>
    [LabelText("玩家布阵区域")]
    [JsonProperty("playerFormationArea")]
    public KeyWithValues[] PlayerFormationArea;

    
    /// <summary>
    /// 玩家队伍强制上阵角色
    /// </summary>
    [LabelText("玩家队伍强制上阵角色")]
    [JsonProperty("playerForceMembers")]
    public string[] PlayerForceMembers;

    
    /// <summary>
    /// 玩家队伍可选上阵角色
    /// </summary>
    [LabelText("玩家队伍可选上阵角色")]
    [JsonProperty("playerSelectionMembers")]
    public string[] PlayerSelectionMembers;

    
    /// <summary>
    /// 可选上阵角色中至少上阵人数
    /// </summary>
    [LabelText("可选上阵角色中至少上阵人数")]
    [JsonProperty("playerSelectionMembersMin")]
    public int PlayerSelectionMembersMin;

    
    /// <summary>
    /// 玩家队伍最多可上阵人数
    /// </summary>
    [LabelText("玩家队伍最多可上阵人数")]
    [JsonProperty("playerMembersMax")]
    public int PlayerMembersMax;

    
    /// <summary>
    /// 援助方布阵区域
    /// </summary>
    [LabelText("援助方布阵区域")]
    [JsonProperty("allieFormationArea")]
    public KeyWithValues[] AllieFormationArea;

    
    /// <summary>
    /// 援助方角色
    /// </summary>
    [LabelText("援助方角色")]
    [JsonProperty("allies")]
    public string[] Allies;

    
    /// <summary>
    /// 援助方可控
    /// </summary>
    [LabelText("援助方可控")]
    [JsonProperty("alliesControlable")]
    public bool AlliesControlable;

    
    /// <summary>
    /// 敌方布阵区域
    /// </summary>
    [LabelText("敌方布阵区域")]
    [JsonProperty("enemyFormationArea")]
    public KeyWithValues[] EnemyFormationArea;

    
    /// <summary>
    /// 敌方角色
    /// </summary>
    [LabelText("敌方角色")]
    [JsonProperty("enemies")]
    public string[] Enemies;

    
    /// <summary>
    /// 自定义胜利条件
    /// </summary>
    [LabelText("自定义胜利条件")]
    [JsonProperty("customVictoryConditions")]
    public string[] CustomVictoryConditions;

    
    /// <summary>
    /// 自定义失败条件
    /// </summary>
    [LabelText("自定义失败条件")]
    [JsonProperty("customLoseConditions")]
    public string[] CustomLoseConditions;

    
    /// <summary>
    /// 战斗奖励:江湖历练
    /// </summary>
    [LabelText("战斗奖励:江湖历练")]
    [JsonProperty("expBonus")]
    public int ExpBonus;

    
    /// <summary>
    /// 战斗奖励:实战经验
    /// </summary>
    [LabelText("战斗奖励:实战经验")]
    [JsonProperty("kungfuExpBonus")]
    public int KungfuExpBonus;

    
    /// <summary>
    /// 允许撤退
    /// </summary>
    [LabelText("允许撤退")]
    [JsonProperty("couldRetreat")]
    public bool CouldRetreat;

    
    /// <summary>
    /// 背景音乐
    /// </summary>
    [LabelText("背景音乐")]
    [JsonProperty("bgm")]
    public string Bgm;

    
    /// <summary>
    /// 必掉池
    /// </summary>
    [LabelText("必掉池")]
    [JsonProperty("loots")]
    public KeyWithValues[] Loots;

    
    /// <summary>
    /// 随机池
    /// </summary>
    [LabelText("随机池")]
    [JsonProperty("randomLoots")]
    public KeyWithValues[] RandomLoots;

    
    /// <summary>
    /// 随机池掉落概率
    /// </summary>
    [LabelText("随机池掉落概率")]
    [JsonProperty("chanceOfRandomLoot")]
    public float ChanceOfRandomLoot;

  }
  /// <summary>
  /// 战场数据脚本化对象文件
  /// </summary>
  public class BattleFieldDataScriptObject : BaseDataClass
  {
    protected override void Clear()
    {
      // Resetting to an empty array instead of null keeps the foreach in GenerateData and the list
      // copy in PathchData from failing on a cleared table.
      BattleFieldData = new BattleFieldData[0];
      data = new Dictionary<int, BattleFieldData>();
      nameDict = new Dictionary<string, BattleFieldData>();
    }

    protected override void GenerateData()
    {
      data = new Dictionary<int, BattleFieldData>();
      foreach (var battleFieldData in BattleFieldData)
      {
        // Indexer assignment means a repeated Uid or UName keeps the battlefield listed last; with
        // two entries named "Ambush", nameDict points to the second.
        data[battleFieldData.Uid] = battleFieldData;
        nameDict[battleFieldData.UName] = battleFieldData;
      }
    }
    
    /// <summary>
    /// 使用Uid寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public BattleFieldData GetData(int id)
    {
      BattleFieldData currentData = null;
      // A missing Uid yields null through TryGetValue's default rather than an exception.
      data.TryGetValue(id, out currentData);
      return currentData;
    }
   
    /// <summary>
    /// 使用名称寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public BattleFieldData GetData(string name)
    {
      BattleFieldData currentData = null;
      // Names use the dictionary's default string comparison, which is case-sensitive, so "Ambush"
      // and "ambush" are different keys.
      nameDict.TryGetValue(name, out currentData);
      return currentData;
    }

    /// <summary>
    /// 通过完整的名字获取数据
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public override T GetData<T>(string name)
    {
      // Because it defers to TryGetData, this accepts a Uid string as well as a name; a T the
      // battlefield cannot be cast to gives null.
      return TryGetData(name) as T;
    }

    /// <summary>
    /// 使用Uid寻找数据,或者使用名称
    /// </summary>
    /// <returns>实例化数据</returns>
    public BattleFieldData TryGetData(string idOrName)
    {
      int id = -1;
      // For example, "1003" parses and is looked up as Uid 1003, while "Ambush" fails the parse
      // and is looked up by name.
      if (int.TryParse(idOrName, out id))
        return GetData(id);
      else
        return GetData(idOrName);
    }



    public override System.Type GetDataType()
    {
      return typeof(BattleFieldData);
    }

    /// <summary>
    /// 对数据进行覆盖
    /// </summary>
    /// <param name="baseDataClassPatch"></param>
    public override void PathchData(BaseDataClassPatch baseDataClassPatch)
    {
      //数据替换操作
      if (baseDataClassPatch.patchData != null && baseDataClassPatch.patchData.Count > 0)
      {
        foreach (var singlePatch in baseDataClassPatch.patchData)
        {
          // A patch whose key finds no battlefield is ignored, so a misspelled key changes nothing
          // and reports nothing.
          var data = TryGetData(singlePatch.key);
          if (data != null)
          {
            data.Patch(singlePatch.json);
            nameDict[data.UName] = data;//如果修改了名称要重新更新
          }
        }
      }
      //DIY数据添加
      if (baseDataClassPatch.newData != null && baseDataClassPatch.newData.Count > 0)
      {
        
        // The list is seeded with the existing battlefields, so the array rebuilt below keeps them
        // first and appends new ones after.
        var temp = new List<BattleFieldData>(BattleFieldData);
        foreach (var newDataJson in baseDataClassPatch.newData)
        {
          var newData = new BattleFieldData();

          // A fresh BattleFieldData is filled from the JSON using GetJsonSerializerSettings;
          // properties the text leaves out keep the values a new instance starts with.
          JsonConvert.PopulateObject(newDataJson, newData, GetJsonSerializerSettings());
          // New battlefields enter the indexes immediately, so they can be found by Uid or name
          // before any rebuild.
          data[newData.Uid] = newData;
          nameDict[newData.UName] = newData;
          temp.Add(newData);
        }

        BattleFieldData = temp.ToArray();
      }

    }
    /// <summary>
    /// 动态加载数据的时候会用到
    /// </summary>
    /// <param name="newData"></param>
    public override void AddData(BaseDataStorageClass newData)
    {
      // Only the lookup dictionaries learn about the battlefield; the BattleFieldData array is
      // left as it was.
      data[newData.Uid] = newData as BattleFieldData;
      nameDict[newData.UName] = newData as BattleFieldData;
    }

    /// <summary>
    /// 动态卸载数据的时候会用到  
    /// </summary>
    /// <param name="newData"></param>
    public override void RemoveData(BaseDataStorageClass newData)
    {
      // Dictionary.Remove returns false on an absent key instead of throwing, so removing a
      // battlefield that was never added has no effect.
      data.Remove(newData.Uid);
      nameDict.Remove(newData.UName);
    }



    [JsonProperty("BattleFieldData")]
    public BattleFieldData[] BattleFieldData;


    /// <summary>
    /// Keyed by Uid, and refilled from the array each time GenerateData runs.
    /// </summary>
    public Dictionary<int, BattleFieldData> data = new Dictionary<int, BattleFieldData>();

    public Dictionary<string, BattleFieldData> nameDict = new Dictionary<string, BattleFieldData>();



  }
}
