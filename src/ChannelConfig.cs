/*
 * Lazily created singleton that parses a channel string of semicolon-separated key:value pairs
 * into a dictionary and looks values up by key. Later calls add to the stored pairs rather than
 * replacing them.
 */
using System;
using System.Collections.Generic;

public class ChannelConfig
{
    static ChannelConfig _manage = null;
    public static ChannelConfig Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = new ChannelConfig();
            }
            return _manage;
        }
    }
    private Dictionary<string, string> configData = null;
    private ChannelConfig()
    {
        configData = new Dictionary<string, string>();
    }

    /// <summary>
    /// 解析渠道的配置信息
    /// </summary>
    /// <param name="data"></param>
    public void analysisConfig(string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            // "a:1;b:2" stores a as "1" and b as "2".
            string[] configArray = data.Split(';');
            for (int i = 0; i < configArray.Length; i++)
            {
                string[] info = configArray[i].Split(':');
                // Pieces without a colon, including an empty piece after a trailing semicolon, are
                // skipped.
                if (info.Length < 2)
                {
                    continue;
                }
                // Only the text between the first and second colon is kept, so "k:v:w" stores "v".
                // A repeated key takes the last value.
                if (configData.ContainsKey(info[0]))
                {
                    configData[info[0]] = info[1];
                }
                else
                {
                    configData.Add(info[0], info[1]);
                }
            }
        }
    }

    /// <summary>
    /// 获取相应的配制信息
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public string getConfig(string name)
    {
        if (configData != null && configData.ContainsKey(name))
        {
            return configData[name];
        }
        // Unknown keys give null.
        return null;
    }
}
