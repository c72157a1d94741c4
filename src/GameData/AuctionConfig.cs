/*
 * Defines auction setups, covering staff, item pools, participants, pricing and placement, and a
 * container that keeps them searchable. AuctionConfigScriptObject reads the records from the
 * "AuctionConfig" JSON array, indexes them by Uid and UName in GenerateData, and answers string
 * keys through TryGetData. PathchData rewrites matching records and appends new ones to both
 * indexes and the array, while AddData and RemoveData touch only the indexes.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
namespace GameData
{
  /// <summary>
  /// 拍卖会数据定义类
  /// </summary>
  public class AuctionConfig : BaseDataStorageClass
  {
    public override BaseDataClass GetCurrentData()
    {
      return GetGameData<AuctionConfigScriptObject>();
    }

    
    /// <summary>
    /// 主持人
    /// </summary>
    [LabelText("主持人")]
    [JsonProperty("Compere")]
    public string Compere;

    
    /// <summary>
    /// 保镖
    /// </summary>
    [LabelText("保镖")]
    [JsonProperty("Bouncers")]
    public string[] Bouncers;

    
    /// <summary>
    /// 拍品库
    /// </summary>
    [LabelText("拍品库")]
    [JsonProperty("Items")]
    public int[] Items;

    
    /// <summary>
    /// 神秘拍品
    /// </summary>
    [LabelText("神秘拍品")]
    [JsonProperty("Treasures")]
    public int[] Treasures;

    
    /// <summary>
    /// 参与者
    /// </summary>
    [LabelText("参与者")]
    [JsonProperty("Participants")]
    public string[] Participants;

    
    /// <summary>
    /// 神秘参与者
    /// </summary>
    [LabelText("神秘参与者")]
    [JsonProperty("HiddenParticipant")]
    public string HiddenParticipant;

    
    /// <summary>
    /// 观众
    /// </summary>
    [LabelText("观众")]
    [JsonProperty("Audiences")]
    public string[] Audiences;

    
    /// <summary>
    /// 门票钱
    /// </summary>
    [LabelText("门票钱")]
    [JsonProperty("TicketPrice")]
    public int TicketPrice;

    
    /// <summary>
    /// 场景ID
    /// </summary>
    [LabelText("场景ID")]
    [JsonProperty("MapId")]
    public int MapId;

    
    /// <summary>
    /// 拍卖物体所在存档点
    /// </summary>
    [LabelText("拍卖物体所在存档点")]
    [JsonProperty("ItemPosition")]
    public int ItemPosition;

    
    /// <summary>
    /// 主角初始位置
    /// </summary>
    [LabelText("主角初始位置")]
    [JsonProperty("PlayerPosition")]
    public KeyWithValues PlayerPosition;

    
    /// <summary>
    /// 物品相对桌子偏移
    /// </summary>
    [LabelText("物品相对桌子偏移")]
    [JsonProperty("ItemOffset")]
    public float[] ItemOffset;

    
    /// <summary>
    /// 是否通知江湖小报
    /// </summary>
    [LabelText("是否通知江湖小报")]
    [JsonProperty("NeedNotifyNews")]
    public bool NeedNotifyNews;

    
    /// <summary>
    /// 出现稀有物品的概率
    /// </summary>
    [LabelText("出现稀有物品的概率")]
    [JsonProperty("AuctionTreasureProb")]
    public float AuctionTreasureProb;

  }
  /// <summary>
  /// 拍卖会数据脚本化对象文件
  /// </summary>
  public class AuctionConfigScriptObject : BaseDataClass
  {
    protected override void Clear()
    {
      // After Clear the array and both indexes are empty, so lookups return null until data is
      // generated or added again.
      AuctionConfig = new AuctionConfig[0];
      data = new Dictionary<int, AuctionConfig>();
      nameDict = new Dictionary<string, AuctionConfig>();
    }

    protected override void GenerateData()
    {
      data = new Dictionary<int, AuctionConfig>();
      foreach (var auctionConfig in AuctionConfig)
      {
        // Keys are set by indexer, so if two configs share a Uid or a UName, the one later in the
        // array is the one stored.
        data[auctionConfig.Uid] = auctionConfig;
        nameDict[auctionConfig.UName] = auctionConfig;
      }
    }
    
    /// <summary>
    /// 使用Uid寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AuctionConfig GetData(int id)
    {
      AuctionConfig currentData = null;
      // TryGetValue resets currentData to null on a miss, so an unknown Uid returns null.
      data.TryGetValue(id, out currentData);
      return currentData;
    }
   
    /// <summary>
    /// 使用名称寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AuctionConfig GetData(string name)
    {
      AuctionConfig currentData = null;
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
      // The result is null when the key matches nothing, or when the AuctionConfig found is not a
      // T.
      return TryGetData(name) as T;
    }

    /// <summary>
    /// 使用Uid寻找数据,或者使用名称
    /// </summary>
    /// <returns>实例化数据</returns>
    public AuctionConfig TryGetData(string idOrName)
    {
      int id = -1;
      // int.TryParse accepts surrounding spaces and a leading sign, so " 5" looks up Uid 5 and
      // "-3" looks up Uid -3. Only keys that fail to parse reach the name index.
      if (int.TryParse(idOrName, out id))
        return GetData(id);
      else
        return GetData(idOrName);
    }



    public override System.Type GetDataType()
    {
      return typeof(AuctionConfig);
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
          // Each patch entry is resolved by Uid or name through TryGetData; entries with unknown
          // keys are dropped without notice.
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
        
        // The copy is made once, so all new configs are appended in input order before the array
        // is replaced in a single assignment.
        var temp = new List<AuctionConfig>(AuctionConfig);
        foreach (var newDataJson in baseDataClassPatch.newData)
        {
          var newData = new AuctionConfig();

          // Each JSON string fills a freshly constructed AuctionConfig using the settings from
          // GetJsonSerializerSettings, so fields the JSON omits keep the values a new instance
          // starts with.
          JsonConvert.PopulateObject(newDataJson, newData, GetJsonSerializerSettings());
          data[newData.Uid] = newData;
          nameDict[newData.UName] = newData;
          temp.Add(newData);
        }

        // The new array contains the old configs first, followed by the added ones, matching what
        // was just written into the indexes.
        AuctionConfig = temp.ToArray();
      }

    }
    /// <summary>
    /// 动态加载数据的时候会用到
    /// </summary>
    /// <param name="newData"></param>
    public override void AddData(BaseDataStorageClass newData)
    {
      // Only the indexes are updated here; the AuctionConfig array keeps its length.
      data[newData.Uid] = newData as AuctionConfig;
      nameDict[newData.UName] = newData as AuctionConfig;
    }

    /// <summary>
    /// 动态卸载数据的时候会用到  
    /// </summary>
    /// <param name="newData"></param>
    public override void RemoveData(BaseDataStorageClass newData)
    {
      // Removal goes by the given record's Uid and UName, and Dictionary.Remove ignores a key that
      // is not present rather than raising an error.
      data.Remove(newData.Uid);
      nameDict.Remove(newData.UName);
    }



    /// <summary>
    /// Filled from the JSON property "AuctionConfig"; this is the list that GenerateData indexes
    /// and PathchData extends.
    /// </summary>
    [JsonProperty("AuctionConfig")]
    public AuctionConfig[] AuctionConfig;


    public Dictionary<int, AuctionConfig> data = new Dictionary<int, AuctionConfig>();

    public Dictionary<string, AuctionConfig> nameDict = new Dictionary<string, AuctionConfig>();



  }
}
