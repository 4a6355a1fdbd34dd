using UnityEngine;

/// <summary>
/// Owns the background shown behind a submenu.
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager>
{
	public GameObject background;

	public void EnableBackground ()
	{
		background.SetActive (true);
	}
}
