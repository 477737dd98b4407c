/*
 * Lazily created singleton that turns a comma-separated list of names into a set of granted
 * permissions and reports 1 for listed names and 0 for others.
 */
using System;
using System.Collections.Generic;

public class ChannelPermission
{
    static ChannelPermission _manage = null;
    public static ChannelPermission Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = new ChannelPermission();
            }
            return _manage;
        }
    }
    private Dictionary<string, int> permissionData = null;
    private ChannelPermission()
    {
        permissionData = new Dictionary<string, int>();
    }
    public void analysisPermission(string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            // Non-empty input replaces all earlier permissions, while null or empty input leaves
            // them as they were.
            permissionData.Clear();
            string[] PermissionArray = data.Split(',');
            for (int i = 0; i < PermissionArray.Length; i++)
            {
                // Each listed name maps to 1, so a repeated name still gives 1. "pay,share" grants
                // both.
                if (permissionData.ContainsKey(PermissionArray[i]))
                {
                    permissionData[PermissionArray[i]] = 1;
                }
                else
                {
                    permissionData.Add(PermissionArray[i], 1);
                }
            }
        }
    }

    public int getPermission(string name)
    {
        if (permissionData != null && permissionData.ContainsKey(name))
        {
            return permissionData[name];
        }
        return 0;
    }
}
