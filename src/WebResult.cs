using System.Collections.Generic;

/// <summary>
/// The answer of one request. Data holds the decoded answer; Error names what went wrong.
/// </summary>
public class WebResult
{
	public bool IsDone { get; private set; }
	public bool Success { get; private set; }
	public Dictionary<string, object> Data { get; private set; }
	public string Error { get; private set; }

	public WebResult(string error) {
		IsDone = true;
		Error = error;
	}

	public WebResult(Dictionary<string, object> data) {
		IsDone = true;
		Data = data;
		Success = (string)data["Result"] == "Success";
		Error = Success ? null : (string)data["Result"];
	}
}
