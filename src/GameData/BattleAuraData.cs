/*
 * Describes battle auras, each with a range in cells, target and faction filters, and buffs to
 * grant, and provides the table that stores them. BattleAuraDataScriptObject holds the records
 * from the "BattleAuraData" JSON array plus a Uid dictionary and a UName dictionary built from it,
 * resolves string keys in TryGetData, and merges patch objects through PathchData.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using SolriDor;
namespace GameData
{
  /// <summary>
  /// 光环定义类
  /// </summary>
  public class BattleAuraData : BaseDataStorageClass
  {
    public override BaseDataClass GetCurrentData()
    {
      // GetGameData is given BattleAuraDataScriptObject as the type to fetch, which ties this
      // record type to its own container.
      return GetGameData<BattleAuraDataScriptObject>();
    }

    
    /// <summary>
    /// 格数
    /// </summary>
    [LabelText("格数")]
    [JsonProperty("range")]
    public int Range;

    
    /// <summary>
    /// 是主动光环(主动未实装，暂时请全配FALSE)
    /// </summary>
    [LabelText("是主动光环(主动未实装，暂时请全配FALSE)")]
    [JsonProperty("isActive")]
    public bool IsActive;

    
    /// <summary>
    /// 是否会影响自己
    /// </summary>
    [LabelText("是否会影响自己")]
    [JsonProperty("isAffetcSelf")]
    public bool IsAffetcSelf;

    
    /// <summary>
    /// 影响对象
    /// </summary>
    [LabelText("影响对象")]
    [JsonProperty("aruaTarget")]
    public AruaTarget AruaTarget;

    
    /// <summary>
    /// 势力限制
    /// </summary>
    [LabelText("势力限制")]
    [JsonProperty("aruaFaction")]
    public AruaFaction AruaFaction;

    
    /// <summary>
    /// 对光环内对象给予buff
    /// </summary>
    [LabelText("对光环内对象给予buff")]
    [JsonProperty("aruaBuffs")]
    public string[] AruaBuffs;

  }
  /// <summary>
  /// 光环数据脚本化对象文件
  /// </summary>
  public class BattleAuraDataScriptObject : BaseDataClass
  {
    protected override void Clear()
    {
      BattleAuraData = new BattleAuraData[0];
      data = new Dictionary<int, BattleAuraData>();
      nameDict = new Dictionary<string, BattleAuraData>();
    }

    protected override void GenerateData()
    {
      // data is replaced with a new dictionary before filling, so Uids from an earlier build that
      // are no longer in the array cannot be found by id.
      data = new Dictionary<int, BattleAuraData>();
      foreach (var battleAuraData in BattleAuraData)
      {
        data[battleAuraData.Uid] = battleAuraData;
        nameDict[battleAuraData.UName] = battleAuraData;
      }
    }
    
    /// <summary>
    /// 使用Uid寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public BattleAuraData GetData(int id)
    {
      BattleAuraData currentData = null;
      // A Uid with no aura leaves currentData null, which is returned as is.
      data.TryGetValue(id, out currentData);
      return currentData;
    }
   
    /// <summary>
    /// 使用名称寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public BattleAuraData GetData(string name)
    {
      BattleAuraData currentData = null;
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
    public BattleAuraData TryGetData(string idOrName)
    {
      int id = -1;
      // Keys like "40" go to the Uid index and anything non-numeric goes to the name index, so an
      // aura whose UName consists only of digits cannot be reached through this method.
      if (int.TryParse(idOrName, out id))
        return GetData(id);
      else
        return GetData(idOrName);
    }



    public override System.Type GetDataType()
    {
      return typeof(BattleAuraData);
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
          // The local named data hides the data dictionary field inside this loop; the field
          // itself is first used again in the additions block.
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
        
        // Starting from a copy of the current array keeps existing auras in place and adds new
        // ones after them, in the order the patch lists them.
        var temp = new List<BattleAuraData>(BattleAuraData);
        foreach (var newDataJson in baseDataClassPatch.newData)
        {
          var newData = new BattleAuraData();

          JsonConvert.PopulateObject(newDataJson, newData, GetJsonSerializerSettings());
          // A duplicate Uid or UName in new data overwrites the earlier index entry, yet both
          // records remain in the array.
          data[newData.Uid] = newData;
          nameDict[newData.UName] = newData;
          temp.Add(newData);
        }

        BattleAuraData = temp.ToArray();
      }

    }
    /// <summary>
    /// 动态加载数据的时候会用到
    /// </summary>
    /// <param name="newData"></param>
    public override void AddData(BaseDataStorageClass newData)
    {
      // Dynamic loading registers the aura in both indexes but does not extend BattleAuraData.
      data[newData.Uid] = newData as BattleAuraData;
      nameDict[newData.UName] = newData as BattleAuraData;
    }

    /// <summary>
    /// 动态卸载数据的时候会用到  
    /// </summary>
    /// <param name="newData"></param>
    public override void RemoveData(BaseDataStorageClass newData)
    {
      // The two removals run independently, so a record whose Uid is indexed but whose name is not
      // is still removed by Uid.
      data.Remove(newData.Uid);
      nameDict.Remove(newData.UName);
    }



    [JsonProperty("BattleAuraData")]
    public BattleAuraData[] BattleAuraData;


    public Dictionary<int, BattleAuraData> data = new Dictionary<int, BattleAuraData>();

    public Dictionary<string, BattleAuraData> nameDict = new Dictionary<string, BattleAuraData>();



  }
}
