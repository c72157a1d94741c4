/*
 * Stores acupoint records and, besides the Uid and name lookups shared with the other data tables,
 * builds a successor graph for each meridian. Each AcupointData names its meridian in JMName and
 * its predecessor's position in LastXw. OnPostAllDataGenerated groups the array by JMName into
 * JMDataDic and JMDataList. It then builds NextXwList, which maps each acupoint's position within
 * its meridian to the acupoints that name it as predecessor. GetNextXws reads that graph by
 * meridian index and acupoint index. PathchData appends new records to the array, so they join the
 * graph when it is rebuilt, while AddData and RemoveData change only the lookup dictionaries.
 */
using System.Collections.Generic;
using GamePlugins.InspectorEnhance;
using Newtonsoft.Json;
using UnityEngine;
using SolriDor;
namespace GameData
{
  /// <summary>
  /// AcupointData定义类
  /// </summary>
  public class AcupointData : BaseDataStorageClass
  {
    public override BaseDataClass GetCurrentData()
    {
      return GetGameData<AcupointDataScriptObject>();
    }

    
    /// <summary>
    /// 所属经脉
    /// </summary>
    [LabelText("所属经脉")]
    [JsonProperty("JMName")]
    public string JMName;

    
    /// <summary>
    /// 上一个穴位点位置
    /// </summary>
    [LabelText("上一个穴位点位置")]
    [JsonProperty("LastXw")]
    public int[] LastXw;

    
    /// <summary>
    /// 类型
    /// </summary>
    [LabelText("类型")]
    [JsonProperty("XwType")]
    public string XwType;
  }
  /// <summary>
  /// 经脉数据脚本化对象文件
  /// </summary>
  public class AcupointDataScriptObject : BaseDataClass
  {
    protected override void Clear()
    {
      // Only the array and the two lookup dictionaries are reset here; JMDataDic, JMDataList and
      // NextXwList are not.
      AcupointData = new AcupointData[0];
      data = new Dictionary<int, AcupointData>();
      nameDict = new Dictionary<string, AcupointData>();
    }

    protected override void GenerateData()
    {
      data = new Dictionary<int, AcupointData>();
      foreach (var shapeShiftData in AcupointData)
      {
        // A repeated Uid or UName is overwritten by indexer, so the acupoint later in the array is
        // the one stored.
        data[shapeShiftData.Uid] = shapeShiftData;
        nameDict[shapeShiftData.UName] = shapeShiftData;
      }
    }
    
    /// <summary>
    /// 使用Uid寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AcupointData GetData(int id)
    {
      AcupointData currentData = null;
      data.TryGetValue(id, out currentData);
      return currentData;
    }
   
    /// <summary>
    /// 使用名称寻找数据
    /// </summary>
    /// <returns>实例化数据</returns>
    public AcupointData GetData(string name)
    {
      AcupointData currentData = null;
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
    public AcupointData TryGetData(string idOrName)
    {
      int id = -1;
      // A numeric key such as "15" is looked up only as Uid 15; any key that fails the parse goes
      // to the name index.
      if (int.TryParse(idOrName, out id))
        return GetData(id);
      else
        return GetData(idOrName);
    }



    public override System.Type GetDataType()
    {
      return typeof(AcupointData);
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
        
        // Edits to existing acupoints happen before this copy, so new records added below cannot
        // be patched in the same call.
        var temp = new List<AcupointData>(AcupointData);
        foreach (var newDataJson in baseDataClassPatch.newData)
        {
          var newData = new AcupointData();

          JsonConvert.PopulateObject(newDataJson, newData, GetJsonSerializerSettings());
          data[newData.Uid] = newData;
          nameDict[newData.UName] = newData;
          temp.Add(newData);
        }

        AcupointData = temp.ToArray();
      }

    }
    /// <summary>
    /// 动态加载数据的时候会用到
    /// </summary>
    /// <param name="newData"></param>
    public override void AddData(BaseDataStorageClass newData)
    {
      // Dynamically loaded acupoints enter the lookup dictionaries but not the AcupointData array,
      // so OnPostAllDataGenerated, which walks the array, does not place them in the meridian
      // graph.
      data[newData.Uid] = newData as AcupointData;
      nameDict[newData.UName] = newData as AcupointData;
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



    [JsonProperty("AcupointData")]
    public AcupointData[] AcupointData;


    public Dictionary<int, AcupointData> data = new Dictionary<int, AcupointData>();

    public Dictionary<string, AcupointData> nameDict = new Dictionary<string, AcupointData>();


    //存放经脉数据的字典，Key是名称，Value即数据
    public Dictionary<string, List<AcupointData>> JMDataDic = new Dictionary<string, List<AcupointData>>();
    /// <summary>
    /// JMDataList holds the same lists as JMDataDic's values, in the order the dictionary
    /// enumerates them; jmIndex in GetNextXws is a position in this list.
    /// </summary>
    public List<List<AcupointData>> JMDataList = new List<List<AcupointData>>();

    //下一个穴位的列表
    [SerializeField]
    private List<List<List<AcupointData>>> NextXwList;
    
    /// <summary>
    /// 生成数据后自动生成解析数据
    /// </summary>
    public override void OnPostAllDataGenerated()
    {
      //1.将穴位数据按经脉分组

      JMDataDic = new Dictionary<string, List<AcupointData>>();
      JMDataList = new List<List<AcupointData>>();
      NextXwList = new List<List<List<AcupointData>>>();

      // Records are grouped in array order, so an acupoint's index within its meridian list is its
      // order of appearance among records with that JMName. A null JMName makes ContainsKey throw
      // ArgumentNullException.
      foreach (var acupointData in AcupointData)
      {
          //将数据按经脉类型进行分类
          if (JMDataDic.ContainsKey(acupointData.JMName))
          {
              JMDataDic[acupointData.JMName].Add(acupointData);
          }else{
              List<AcupointData> temp= new List<AcupointData>();
              temp.Add(acupointData);
              JMDataDic.Add(acupointData.JMName,temp);
          }
      }

      foreach (var acup in JMDataDic){
          JMDataList.Add(acup.Value);
      }

      //2.构建每个穴位的下一个穴位列表
      for (int i = 0; i < JMDataList.Count; i++)
      {
        // One empty successor slot per acupoint is created first, so nextXw has exactly as many
        // entries as the meridian, and an acupoint with no successors yields an empty list rather
        // than null.
        var nextXw = new List<List<AcupointData>>();
        var thisJm = JMDataList[i];
        foreach (var xw in thisJm)
        {
            nextXw.Add(new List<AcupointData>());
        }
        foreach (var xw in thisJm)
        {
          if (xw.LastXw != null && xw.LastXw.Length != 0)
          {
            // Only LastXw[0] is used, read as the predecessor's index within the same meridian.
            // For example, meridian entries A (no LastXw), B [0], C [0] and D [1] give nextXw[0] =
            // {B, C}, nextXw[1] = {D}, and empty lists at 2 and 3. An index outside the meridian
            // makes nextXw[dex] throw ArgumentOutOfRangeException.
            var dex = xw.LastXw[0];
            nextXw[dex].Add(xw);
          }
        }
        // NextXwList gains one entry per JMDataList entry, so both lists have equal length and the
        // same jmIndex addresses the same meridian in each.
        NextXwList.Add(nextXw);
      }
    }
    public IEnumerable<AcupointData> GetNextXws(int jmIndex,int xwIndex)
    {
      // Because both lists have equal length, checking jmIndex against JMDataList keeps
      // NextXwList[jmIndex] in range before xwIndex is checked against that meridian's slot count.
      if (jmIndex < 0 || jmIndex >= JMDataList.Count || xwIndex < 0 || xwIndex >= NextXwList[jmIndex].Count)
      {
        Debug.LogError("参数异常");
        // Bad indexes log an error and return null, so callers must check for null; a valid
        // acupoint with no successors returns an empty list instead.
        return null;
      }
        return NextXwList[jmIndex][xwIndex];
    }
  }
}
