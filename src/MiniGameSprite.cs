/*
 * Holds inspector-set references to a mini-game's icon, locked icon, name text and form object.
 */
using UnityEngine;

public class MiniGameSprite : MonoBehaviour {
	
	public tk2dSprite icon;
	public tk2dSprite lockedIcon;
	public tk2dTextMesh textName;
	
	public GameObject form;
	
	public MiniGame miniGame;
	
	public bool enabled = false;
	
	public void Init(MiniGame game, int index) {
	}
	
}
