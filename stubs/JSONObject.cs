// Stand-in for the JSONObject asset: a number, or an object of named numbers and strings.
using System.Collections.Generic;
using System.Globalization;

public class JSONObject
{
	public float n;
	private List<string> fields;

	public JSONObject()
	{
		fields = new List<string> ();
	}
	public JSONObject(float n)
	{
		this.n = n;
	}
	public void AddField(string name, float value)
	{
		fields.Add ("\"" + name + "\":" + new JSONObject (value));
	}
	public void AddField(string name, string value)
	{
		fields.Add ("\"" + name + "\":\"" + value + "\"");
	}
	public override string ToString()
	{
		return fields == null ? n.ToString (CultureInfo.InvariantCulture) : "{" + string.Join (",", fields) + "}";
	}
}
