using System.Collections;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;

public class ReadGoogleSheet : MonoBehaviour
{
	public string API_Key;
	public string SheetID;
	public string SheetName;
	[HideInInspector]
	public string SheetData;
	public void ReadSheet()
	{
		StartCoroutine(ObtainSheetData());
	}
	/// <summary>
	/// Reads the sheet's rows of values and hands their cells, joined by commas, to the level
	/// editor with the row and column counts.
	/// </summary>
	private IEnumerator ObtainSheetData()
	{
		UnityWebRequest request = UnityWebRequest.Get("https://sheets.googleapis.com/v4/spreadsheets/" + SheetID + "/values/" + SheetName + "?key=" + API_Key);
		yield return request.SendWebRequest();
		if (request.result != UnityWebRequest.Result.Success)
		{
			Debug.LogError(request.error);
			yield break;
		}
		JArray rows = (JArray)JObject.Parse(request.downloadHandler.text)["values"];
		SheetData = string.Join(",", rows.SelectMany(row => row).Select(cell => (string)cell));
		GetComponent<LevelEditor>().SetLevelByGoogleSheet(SheetData, rows.Count, ((JArray)rows[0]).Count);
	}
}
