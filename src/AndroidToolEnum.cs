using UnityEngine;

/// <summary>
/// The messages the Android side sends to AndroidTool.CallBack; Qudao matches the name of Scan's Qudao_CallBack.
/// </summary>
public enum AndroidToolEnum {
	None = 0,
	VideoClick = 1,
	Qudao = 2,
}
