// Stand-in for 2D Toolkit: a UI item that raises OnClick for a tap released on its own enabled
// BoxCollider, a sprite's colour and a text mesh's text. Nothing is drawn.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	void Update()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (Input.GetButtonUp("Fire1") && box.enabled && box.Contains(Camera.main.ScreenToWorldPoint(Input.mousePosition)) && OnClick != null) OnClick();
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dSpriteCollectionData { }
