/*
 * Holds one activity entry, filled by JSON deserialization of the downloaded activity list.
 */
using UnityEngine;

/// <summary>
/// 活动数据
/// </summary>
public class WActivityNewData
{
    public int activityId = 0;
    public string activityName = "";
    public string activityPath = "";
    public string activityText = "";
    //活动跳转表
    public int activityFunctionId = 0;
}
