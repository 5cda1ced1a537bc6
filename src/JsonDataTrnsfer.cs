/// <summary>
///JsonDataTrnsfer 的摘要说明
/// </summary>
public class JsonDataTrnsfer
{
	public JsonDataTrnsfer()
	{
	}


 /// <summary>
 /// Plain settable values with no checks; nothing in this class assigns them.
 /// </summary>
 public int responsestatus { get; set; }

 public string responsecode { get; set; }

 public string responseinfo { get; set; }
}
