/*
 * Swaps the sprite shown by this object's UI Image among ten Inspector-assigned sprites, Sp01 to
 * Sp10, each shown by the ChangeSp method of the same number. The methods are private, so other
 * scripts can reach them only by name, e.g. through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteChanger : MonoBehaviour {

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

    /// <summary>
    /// Filled on each ChangeSp call rather than in Start, so no method needs a setup call first.
    /// </summary>
    private Image image;

    /// <summary>
    /// ChangeSp01 shows Sp01; an unassigned slot passes null as the sprite.
    /// </summary>
    void ChangeSp01()
    {
        image = GetComponent<Image>();
        image.sprite = Sp01;
    }

    void ChangeSp02()
    {
        image = GetComponent<Image>();
        image.sprite = Sp02;
    }

    void ChangeSp03()
    {
        image = GetComponent<Image>();
        image.sprite = Sp03;
    }

    void ChangeSp04()
    {
        image = GetComponent<Image>();
        image.sprite = Sp04;
    }
    void ChangeSp05()
    {
        image = GetComponent<Image>();
        image.sprite = Sp05;
    }

    void ChangeSp06()
    {
        image = GetComponent<Image>();
        image.sprite = Sp06;
    }

    void ChangeSp07()
    {
        image = GetComponent<Image>();
        image.sprite = Sp07;
    }

    void ChangeSp08()
    {
        image = GetComponent<Image>();
        image.sprite = Sp08;
    }
    void ChangeSp09()
    {
        image = GetComponent<Image>();
        image.sprite = Sp09;
    }

    void ChangeSp10()
    {
        image = GetComponent<Image>();
        // Sp10 is the last slot; adding a sprite needs a new field and a ChangeSp method.
        image.sprite = Sp10;
    }

}
