/// <summary>
/// Plain record that LitJson fills by field name from each activity JSON entry.
/// </summary>
public class WActivityData
{
    public int activityId = 0;
    public string activityName = "";
    public string activityPath = "";
    public string activityText = "";
    public int activityFunctionId = 0;
}
