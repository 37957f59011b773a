/*
 * Swaps the sprite on this object's SpriteRenderer among ten Inspector sprites, Sp01 to Sp10, each
 * shown by the ChangeSp method of the same number. The methods are private, so callers reach them
 * by name, for instance with SendMessage. A method picks only its own slot; there is no
 * index-based entry point.
 */
using UnityEngine;

public class SpriteChanger2 : MonoBehaviour {

	/// <summary>
	/// Looked up again in each method, so none of them depends on an earlier call having filled it.
	/// </summary>
	private SpriteRenderer MainSpriteRenderer;
	public Sprite Sp01;
	public Sprite Sp02;
	public Sprite Sp03;	
	public Sprite Sp04;
	public Sprite Sp05;
	public Sprite Sp06;
	public Sprite Sp07;
	public Sprite Sp08;
	public Sprite Sp09;
	public Sprite Sp10;

	void ChangeSp01()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp01;
	}

	void ChangeSp02()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp02;
	}

	void ChangeSp03()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp03;
	}

	void ChangeSp04()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp04;
	}
	void ChangeSp05()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp05;
	}
	
	void ChangeSp06()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp06;
	}
	
	void ChangeSp07()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp07;
	}
	
	void ChangeSp08()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp08;
	}
	void ChangeSp09()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		MainSpriteRenderer.sprite = Sp09;
	}
	
	void ChangeSp10()
	{
		MainSpriteRenderer = GetComponent<SpriteRenderer>();
		// With Sp10 unassigned, this sets a null sprite and the renderer draws nothing.
		MainSpriteRenderer.sprite = Sp10;
	}
}
