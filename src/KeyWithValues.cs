/*
 * Defines small value types that game data stores as compact strings, each paired with a
 * Newtonsoft.Json converter: KeyWithValues as key|n1|n2, CompareData as key, operator and number,
 * TeacheringData as key|value>keduNum or key|value<keduNum, and Vector3Int as x|y|z. Malformed
 * input mostly yields an object flagged invalid or disabled rather than an exception. DataRef and
 * MultiDataRef hold only names and resolve them on demand through BaseDataClass.GetGameData<K>(),
 * with MultiDataRef caching the resolved rows.
 */
using System.Reflection.Emit;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using UnityEngine;
using GameData;

[System.Serializable]
public class KeyWithValues
{

    public string key;
    /// <summary>
    /// values and dValues stay parallel: values[i] is dValues[i] truncated toward zero, so 1.7
    /// gives 1 and -2.5 gives -2.
    /// </summary>
    public List<int> values = new List<int>();
    public List<decimal> dValues = new List<decimal>();
    /// <summary>
    /// True only when key is non-empty and at least one number was parsed.
    /// </summary>
    public bool isValid = false;

    public KeyWithValues() { }
    public KeyWithValues(KeyWithValues source)
    {
        this.key = source.key;
        this.values = new List<int>(source.values);
        this.dValues = new List<decimal>(source.dValues);
        this.isValid = source.isValid;
    }
    /// <summary>
    /// Parses, for example, k|1.7|-2.5 into key k with both lists. There is no catch here, so a
    /// non-numeric token makes decimal.Parse throw out of the constructor.
    /// </summary>
    public KeyWithValues(string str)
    {
        var temp = str.Split('|');
        this.key = temp[0];

        for (int i = 1; i < temp.Length; i++)
        {
            var d = decimal.Parse(temp[i]);
            this.dValues.Add(d);
            this.values.Add(decimal.ToInt32(d));
        }

        this.isValid = !string.IsNullOrEmpty(this.key) && this.values.Count > 0;
    }

    /// <summary>
    /// Copies only the two value lists; key and isValid keep their current values.
    /// </summary>
    public void Copy(KeyWithValues target)
    {
        this.values = new List<int>(target.values);
        this.dValues = new List<decimal>(target.dValues);
    }

    /// <summary>
    /// Adds element-wise only when the keys match and both hold the same number of values;
    /// otherwise it returns false and changes nothing. values is recomputed from the summed
    /// decimals, so 1.5 plus 1.5 gives 3, not 1 plus 1.
    /// </summary>
    public bool Merge(KeyWithValues target)
    {
        if (target.key != this.key || target.dValues.Count != this.dValues.Count)
        {
            return false;
        }

        for (int i = 0; i < target.dValues.Count; i++)
        {
            this.dValues[i] += target.dValues[i];
            this.values[i] = (int)this.dValues[i];
        }

        return true;
    }

    /// <summary>
    /// Negating both lists keeps them parallel, since truncation toward zero is symmetric: -1.7
    /// truncates to -1, the negation of 1.
    /// </summary>
    public void Neg()
    {
        for (int i = 0; i < this.dValues.Count; i++)
        {
            this.dValues[i] = - this.dValues[i];
            this.values[i] = - this.values[i];
        }
    }

    /// <summary>
    /// Each int is re-derived from the scaled decimal, so 1.5 times 3 gives 4.5 and 4. A product
    /// beyond the int range makes the cast throw OverflowException.
    /// </summary>
    public void Multiply(decimal mul)
    {
        for (int i = 0; i < this.dValues.Count; i++)
        {
            this.dValues[i] *= mul;
            this.values[i] = (int)this.dValues[i];
        }
    }
}

public class KeyWithValuesConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(KeyWithValues);
    }

    /// <summary>
    /// Writes the key, then each decimal after a bar, so key k with 1.5 and 2 gives k|1.5|2.
    /// isValid is not written and is recomputed on read.
    /// </summary>
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var keyWithValues = (KeyWithValues)value;

        string sValue = keyWithValues.key;
        foreach (var val in keyWithValues.dValues)
        {
            sValue += "|" + val.ToString();
        }

        writer.WriteValue(sValue);
    }

    /// <summary>
    /// existingValue is ignored and a new object is returned. A JSON null makes
    /// reader.Value.GetType throw, and the empty catch turns that into an empty, invalid object. A
    /// bad token stops parsing but keeps what came before, so k|1|x gives values [1] and still
    /// counts as valid.
    /// </summary>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        KeyWithValues result = new KeyWithValues();

        try
        {
            if (reader.Value.GetType() == typeof(string))
            {
                var temp = ((string)reader.Value).Split('|');
                result.key = temp[0];

                for (int i = 1; i < temp.Length; i++)
                {
                    var d = decimal.Parse(temp[i]);
                    result.dValues.Add(d);
                    result.values.Add(decimal.ToInt32(d));
                }
            }

        }
        catch
        {
        }


        result.isValid = !string.IsNullOrEmpty(result.key) && result.values.Count > 0;

        return result;
    }
}


public class CompareData
{
    public string key;
    public decimal value;
    public CompareType compareType;

    public bool enable = false;

    /// <summary>
    /// A disabled condition always passes, while an enabled one fails when no lookup is given or
    /// key is empty. Otherwise func(key) is compared with value: Bigger with value 3 passes for 4
    /// and fails for 3, and an unknown compareType fails.
    /// </summary>
    public bool Compare(Func<string, decimal> func = null)
    {
        if (enable == false)
        {
            return true;
        }

        if (func == null || string.IsNullOrEmpty(key))
        {
            return false;
        }

        var target = func(key);
        switch (compareType)
        {
            case CompareType.Equal:
                return target == value;
            case CompareType.Unequal:
                return target != value;
            case CompareType.Bigger:
                return target > value;
            case CompareType.BiggerOrEqual:
                return target >= value;
            case CompareType.Smaller:
                return target < value;
            case CompareType.SmallerOrEqual:
                return target <= value;
        }

        return false;
    }
}

public class CompareDataConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(CompareData);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var compareData = (CompareData)value;

        string sValue = compareData.key;
        switch (compareData.compareType)
        {
            case CompareType.Equal:
                sValue += "=";
                break;
            case CompareType.Unequal:
                sValue += "≠";
                break;
            case CompareType.Bigger:
                sValue += ">";
                break;
            case CompareType.BiggerOrEqual:
                sValue += "≥";
                break;
            case CompareType.Smaller:
                sValue += "<";
                break;
            case CompareType.SmallerOrEqual:
                sValue += "≤";
                break;
        }
        sValue += compareData.value.ToString();

        writer.WriteValue(sValue);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        CompareData compareData = new CompareData();

        try
        {
            if (reader.Value.GetType() == typeof(string))
            {

                // Splitting on all six operator characters must give exactly two parts, so the
                // text must hold exactly one operator. k≥3 works, while k>=3 splits into three
                // parts and leaves the condition disabled.
                var tempRes = ((string)reader.Value).Split(new char[] { '=', '≠', '>', '≥', '<', '≤' });

                if (tempRes.Length != 2)
                {
                    compareData.enable = false;
                }
                else
                {
                    compareData.key = tempRes[0];
                    compareData.value = decimal.Parse(tempRes[1]);

                    var keyOperator = ((string)reader.Value);
                    if (keyOperator.Contains("="))
                    {
                        compareData.compareType = CompareType.Equal;
                    }
                    else if (keyOperator.Contains("≠"))
                    {
                        compareData.compareType = CompareType.Unequal;
                    }
                    else if (keyOperator.Contains(">"))
                    {
                        compareData.compareType = CompareType.Bigger;
                    }
                    else if (keyOperator.Contains("≥"))
                    {
                        compareData.compareType = CompareType.BiggerOrEqual;
                    }
                    else if (keyOperator.Contains("<"))
                    {
                        compareData.compareType = CompareType.Smaller;
                    }
                    else if (keyOperator.Contains("≤"))
                    {
                        compareData.compareType = CompareType.SmallerOrEqual;
                    }

                    // enable is set only after decimal.Parse succeeds. An unparsable number, a
                    // JSON null or an empty key such as =3 leaves the condition disabled, and
                    // Compare then returns true for it.
                    compareData.enable = !string.IsNullOrEmpty(compareData.key);
                }


            }

        }
        catch { }

        return compareData;
    }
}


public class TeacheringData
{
    public string key;
    public string keduNum;
    public bool isAdd;
    public string value;

    public bool isValid = false;
}

public class TeaceringDataConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(TeacheringData);
    }

    /// <summary>
    /// isAdd picks the separator: true writes k|v&gt;n and false writes k|v&lt;n.
    /// </summary>
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var teacheringData = (TeacheringData)value;

        string sValue = teacheringData.key;

        sValue += "|";
        if (teacheringData.isAdd)
        {
            sValue += teacheringData.value + ">" + teacheringData.keduNum;
        }
        else
        {
            sValue += teacheringData.value + "<" + teacheringData.keduNum;
        }

        writer.WriteValue(sValue);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        TeacheringData teacheringData = new TeacheringData();


        try
        {
            if (reader.Value.GetType() == typeof(string))
            {
                var sValue = ((string)reader.Value).Split('|');
                // Token 0 is the key. Each later token holding > or < overwrites value and
                // keduNum, so the last such token wins, and tokens with neither are skipped. A
                // token with both splits on > first, and only its first two parts are used, so
                // v>n>m gives keduNum n.
                for (int i = 0; i < sValue.Length; i++)
                {
                    if (i == 0)
                    {
                        teacheringData.key = sValue[i];
                        continue;
                    }

                    if (sValue[i].Contains(">"))
                    {
                        var tmp = sValue[i].Split('>');
                        teacheringData.isAdd = true;
                        teacheringData.value = tmp[0];
                        teacheringData.keduNum = tmp[1];
                    }
                    else if (sValue[i].Contains("<"))
                    {
                        var tmp = sValue[i].Split('<');
                        teacheringData.isAdd = false;
                        teacheringData.value = tmp[0];
                        teacheringData.keduNum = tmp[1];
                    }

                }
            }

        }
        catch
        {
        }
        // keduNum may be empty, so k|v> is valid, while k alone or k|>n is invalid because value
        // is missing or empty.
        teacheringData.isValid = !string.IsNullOrEmpty(teacheringData.key) && !string.IsNullOrEmpty(teacheringData.value);

        return teacheringData;
    }
}

public class Vector3IntConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(Vector3Int);
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        var vec3i = (Vector3Int)value;

        string sValue = vec3i.x.ToString() + "|" + vec3i.y.ToString() + "|" + vec3i.z.ToString();

        writer.WriteValue(sValue);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        // Missing or unparsable parts stay 0, and parts after the third are ignored, so 4|a gives
        // (4, 0, 0). There is no catch here, so a JSON null makes reader.Value.GetType throw out
        // of the converter.
        Vector3Int vec3i = Vector3Int.zero;

        if (reader.Value.GetType() == typeof(string))
        {
            var strList = ((string)reader.Value).Split('|');
            if (strList.Length > 0)
            {
                int.TryParse(strList[0], out int temx);
                vec3i.x = temx;
            }

            if (strList.Length > 1)
            {
                int.TryParse(strList[1], out int temy);
                vec3i.y = temy;
            }

            if (strList.Length > 2)
            {
                int.TryParse(strList[2], out int temz);
                vec3i.z = temz;
            }

        }

        return vec3i;
    }
}

/// <summary>
/// Holds only the row name. Each GetData call resolves it again in the current data group, so the
/// result follows SetDlcMode and the BaseDataClass cache.
/// </summary>
[Serializable]
public class DataRef<T, K> where T : BaseDataStorageClass where K : BaseDataClass
{
    public string refName;

    public void SetRefName(string str)
    {
        refName = str;
    }

    public T GetData()
    {
        if (string.IsNullOrEmpty(refName) == true)
        {
            return null;
        }

        var dataList = BaseDataClass.GetGameData<K>();
        if (dataList != null)
        {
            var d = dataList.GetData<T>(refName);

            return d;
        }
        else
        {
            return null;
        }
    }
}

[Serializable]
public class MultiDataRef<T, K> where T : BaseDataStorageClass where K : BaseDataClass
{
    public List<string> refNames;

    /// <summary>
    /// Not serialized, so a loaded instance starts with no cache and resolves its rows on first
    /// access.
    /// </summary>
    [NonSerialized]
    List<T> cachedData = null;

    /// <summary>
    /// Every instance that builds a cache registers here so ClearAllRefCache can reset it.
    /// Registered instances stay referenced after a clear.
    /// </summary>
    public static HashSet<MultiDataRef<T, K>> cachedRefLists = new HashSet<MultiDataRef<T, K>>();
    public static void ClearAllRefCache()
    {
        foreach (var refList in cachedRefLists)
        {
            refList.cachedData = null;
        }
    }

    #region 接口

    public void SetRefName(string str)
    {
        // Splits on commas with no trimming; the rows cached for the old names are dropped.
        refNames = new List<string>(str.Split(','));
        cachedData = null;
    }

    /// <summary>
    /// Appending keeps the cache, since both getters fill only the missing tail, so only the new
    /// name is resolved on the next access.
    /// </summary>
    public void AddRefName(string str)
    {
        if (refNames == null)
        {
            refNames = new List<string>();
        }
        refNames.Add(str);
    }

    public void ClearRefName()
    {
        refNames = new List<string>();
        cachedData = null;
    }

    public int Count
    {
        get
        {
            if (refNames == null)
                return 0;

            return refNames.Count;
        }
    }
    #endregion

    #region 数据获取
    /// <summary>
    /// Resolves one name without touching the cache; out-of-range indexes and empty names give
    /// null.
    /// </summary>
    public T GetDataByIndex(int index)
    {
        if (index < 0 || index >= Count)
        {
            return null;
        }

        if (string.IsNullOrEmpty(refNames[index]) == true)
        {
            return null;
        }

        var dataList = BaseDataClass.GetGameData<K>();
        if (dataList != null)
        {
            var d = dataList.GetData<T>(refNames[index]);

            return d;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Fills the cache from its current length up to Count, so with three names and two cached rows
    /// only index 2 is looked up. The cached list itself is returned, so a caller's changes alter
    /// the cache, and unresolved names sit in it as nulls.
    /// </summary>
    public List<T> AllDatasAsList
    {
        get
        {
            if (cachedData == null)
            {
                cachedData = new List<T>();
                cachedRefLists.Add(this);
            }
            while (cachedData.Count < Count)
            {
                cachedData.Add(GetDataByIndex(cachedData.Count));
            }

            return cachedData;
        }
    }

    /// <summary>
    /// As an iterator, nothing runs until enumeration starts, and rows are resolved one at a time
    /// as the loop reaches them. Stopping early leaves the rest unresolved, and each step adds at
    /// most one row, so cachedData[i] exists when it is read.
    /// </summary>
    public IEnumerable<T> AllDatas()
    {
        if (cachedData == null)
        {
            cachedData = new List<T>();
            cachedRefLists.Add(this);
        }

        for (int i = 0; i < Count; i++)
        {
            if (cachedData.Count < i + 1)
            {
                cachedData.Add(GetDataByIndex(i));
            }
            yield return cachedData[i];
        }
    }

    #endregion
}
