/*
 * Converts between objects and JSON strings with two interchangeable pairs of methods, one using
 * Newtonsoft Json.NET and one using Unity's JsonUtility. In every method, null or empty input logs
 * a warning through Log.w and returns a default instead of throwing. Library failures are rethrown
 * as a plain Exception whose text is a fixed prefix plus the library's message.
 */
using Newtonsoft.Json;
using System;

public class JsonUtil {
    /// <summary>
    /// json转对象
    /// </summary>
    /// <typeparam name="T"> json 对应对象类型</typeparam>
    /// <param name="json">json字符串</param>
    /// <returns>返回 对应此json 的 对象</returns>
    public static T FromJson<T>(string json)
    {
        // This is the result for null or empty json: null for reference types, a zero-filled value
        // for structs.
        T obj = default;

        if (!string.IsNullOrEmpty(json))
        {
            try
            {
                obj = JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e)
            {
                // The original exception is not attached as an inner exception, so callers see
                // only its message text.
                throw new Exception("-----json字符串序列化为对象 异常-----" + e.Message);
            }
        }
        else
        {
            Log.w("--------JsonUtil.FormJson json string is NULL--------");
        }

        return obj;
    }

    /// <summary>
    /// 对象转json
    /// </summary>
    public static string ToJson(object obj, bool prettyPrint = false)
    {
        string jsonString = string.Empty;

        if (obj != null)
        {
            // Indented output spreads the JSON over indented lines; None writes it on a single
            // line.
            Formatting formatting = prettyPrint ? Formatting.Indented : Formatting.None;
            try
            {
                jsonString = JsonConvert.SerializeObject(obj, formatting);
            }
            catch (Exception e)
            {
                throw new Exception("-----对象转成json字符串 异常-----" + e.Message);
            }
        }
        else { 
            Log.w("--------JsonUtil.ToJson object is NULL--------");
        }

        return jsonString;
    }


    /// <summary>
    /// json转对象
    /// </summary>
    /// <typeparam name="T"> json 对应对象类型</typeparam>
    /// <param name="json">json字符串</param>
    /// <returns>返回 对应此json 的 对象</returns>
    public static T FromJson_Unity<T>(string json) {
        T obj = default;

        if (!string.IsNullOrEmpty(json)) {
            try {
                obj = UnityEngine.JsonUtility.FromJson<T>(json);
            }
            catch (Exception e) {
                throw new Exception("-----json字符串序列化为对象 异常-----" + e.Message);
            }
        }
        else {
            Log.w("--------JsonUtil.FromJson_Unity json string is NULL--------");
        }

        return obj;
    }

    /// <summary>
    /// 对象转json
    /// </summary>
    public static string ToJson_Unity(object obj, bool prettyPrint = false) {
        string jsonString = string.Empty;

        if (obj != null) {
            try {
                // JsonUtility.ToJson takes the prettyPrint flag directly, so no Formatting value
                // is mapped here.
                jsonString = UnityEngine.JsonUtility.ToJson(obj, prettyPrint);
            }
            catch (Exception e) {
                throw new Exception("-----对象转成json字符串 异常-----" + e.Message);
            }
        }
        else {
            Log.w("--------JsonUtil.ToJson_Unity object is NULL--------");
        }

        return jsonString;
    }

}
