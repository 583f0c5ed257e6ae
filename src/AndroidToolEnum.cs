using UnityEngine;

/// <summary>
/// Its values are not used in the code shown here; Qudao matches the name of Scan's Qudao_CallBack.
/// </summary>
public enum AndroidToolEnum {
	None = 0,
	VideoClick = 1,
	Qudao = 2,
}
