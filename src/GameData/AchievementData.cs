/*
 * Holds achievement definitions read from JSON and indexes them by numeric Uid and by UName.
 * AchievementDataScriptObject owns the array deserialized under the "AchievementData" key and
 * fills both dictionaries from it in GenerateData. String keys resolve through TryGetData, which
 * picks the index by whether the key parses as an integer. PathchData edits existing records found
 * by key and then appends new ones to the indexes and the array, while AddData and RemoveData
 * change only the indexes.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using SolriDor;
namespace GameData
{
  /// <summary>
  /// 成就定义类
  /// </summary>
  public class AchievementData : BaseDataStorageClass
  {
    public override BaseDataClass GetCurrentData()
    {
      return GetGameData<AchievementDataScriptObject>();
    }

    
    /// <summary>
    /// 类型
    /// </summary>
    [LabelText("类型")]
    [JsonProperty("emType")]
    public TargetType EmType;

    
    /// <summary>
    /// 目标
    /// </summary>
    [LabelText("目标")]
    [JsonProperty("TargetParams")]
    public string[] TargetParams;

    
    /// <summary>
    /// 是隐藏成就
    /// </summary>
    [LabelText("是隐藏成就")]
    [JsonProperty("isSecret")]
    public bool IsSecret;

    
    /// <summary>
    /// 奖励特征ID
    /// </summary>
    [LabelText("奖励特征ID")]
    [JsonProperty("traitID")]
    public int TraitID;

    
    /// <summary>
    /// 奖励道具ID
    /// </summary>
    [LabelText("奖励道具ID")]
    [JsonProperty("itemID")]
    public int ItemID;

    
    /// <summary>
    /// 奖励道具数量
    /// </summary>
    [LabelText("奖励道具数量")]
    [JsonProperty("itemNum")]
    public int ItemNum;

    
    /// <summary>
    /// 强制图标资源名(无后缀)
    /// </summary>
    [LabelText("强制图标资源名(无后缀)")]
    [JsonProperty("IconName")]
    public string IconName;

    
    /// <summary>
    /// 特征点数
    /// </summary>
    [LabelText("特征点数")]
    [JsonProperty("traitPoints")]
    public int TraitPoints;
    /// <summary>
    /// DLC标识
    /// </summary>
    [LabelText("DLC标识")]
    [JsonProperty("DLCTag")]
    public int DLCTag;
  }
  /// <summary>
  /// 成就数据脚本化对象文件
  /// </summary>
  public class AchievementDataScriptObject : BaseDataClass
  {
    protected override void Clear()
    {
      // An empty array rather than null lets GenerateData iterate it and PathchData copy it after
      // a reset.
      AchievementData = new AchievementData[0];
      data = new Dictionary<int, AchievementData>();
      nameDict = new Dictionary<string, AchievementData>();
    }

    protected override void GenerateData()
    {
      data = new Dictionary<int, AchievementData>();
      foreach (var achievementData in AchievementData)
      {
        // Indexer assignment lets a later duplicate replace an earlier one instead of throwing:
        // two records with Uid 7 leave only the second reachable as 7, and the same holds for a
        // repeated UName.
        data[achievementData.Uid] = achievementData;
        nameDict[achievementData.UName] = achievementData;
      }
    }
    
    /// <summary>
    /// 使用Uid寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AchievementData GetData(int id)
    {
      AchievementData currentData = null;
      // An unknown id leaves currentData null, so a miss returns null rather than throwing.
      data.TryGetValue(id, out currentData);
      return currentData;
    }
   
    /// <summary>
    /// 使用名称寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AchievementData GetData(string name)
    {
      AchievementData currentData = null;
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
      return TryGetData(name) as T;
    }

    /// <summary>
    /// 使用Uid寻找数据,或者使用名称
    /// </summary>
    /// <returns>实例化数据</returns>
    public AchievementData TryGetData(string idOrName)
    {
      int id = -1;
      // Any key that parses as an integer is treated as a Uid. "12" looks up Uid 12 and "Wolf"
      // goes to nameDict, while a record named "007" cannot be found by name here because that key
      // becomes Uid 7. A null key fails the parse, and then nameDict.TryGetValue throws
      // ArgumentNullException.
      if (int.TryParse(idOrName, out id))
        return GetData(id);
      else
        return GetData(idOrName);
    }



    public override System.Type GetDataType()
    {
      return typeof(AchievementData);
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
          // Patch keys follow the same Uid-or-name rule as TryGetData, and a key that matches
          // nothing is skipped without error.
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
        
        // Edits run before additions, so a patch key cannot target a record that newData adds in
        // this same call.
        var temp = new List<AchievementData>(AchievementData);
        foreach (var newDataJson in baseDataClassPatch.newData)
        {
          var newData = new AchievementData();

          JsonConvert.PopulateObject(newDataJson, newData, GetJsonSerializerSettings());
          // A new record whose Uid or UName is already taken replaces the old one in the indexes,
          // while the old record stays in the array beside it.
          data[newData.Uid] = newData;
          nameDict[newData.UName] = newData;
          temp.Add(newData);
        }

        // Storing the grown array keeps it in step with the indexes, so GenerateData rebuilding
        // from the array still includes the added records.
        AchievementData = temp.ToArray();
      }

    }
    /// <summary>
    /// 动态加载数据的时候会用到
    /// </summary>
    /// <param name="newData"></param>
    public override void AddData(BaseDataStorageClass newData)
    {
      data[newData.Uid] = newData as AchievementData;
      nameDict[newData.UName] = newData as AchievementData;
    }

    /// <summary>
    /// 动态卸载数据的时候会用到  
    /// </summary>
    /// <param name="newData"></param>
    public override void RemoveData(BaseDataStorageClass newData)
    {
      data.Remove(newData.Uid);
      nameDict.Remove(newData.UName);
    }



    [JsonProperty("AchievementData")]
    public AchievementData[] AchievementData;


    public Dictionary<int, AchievementData> data = new Dictionary<int, AchievementData>();

    public Dictionary<string, AchievementData> nameDict = new Dictionary<string, AchievementData>();



  }
}
