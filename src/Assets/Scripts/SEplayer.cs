/*
 * Plays sound effects by message name: each SE_001 to SE_030 method plays the clip in the matching
 * sound field once on this object's AudioSource, and SE_stopper stops that source. Callers such as
 * the drag handlers, HitSound, MoneyPlus and Stage1 send these names by SendMessage to an object
 * named SoundManegers. Because of this, the method names act as the interface, and renaming one
 * silently breaks its callers.
 */
using UnityEngine;

public class SEplayer : MonoBehaviour
{
    /// <summary>
    /// Clips are set in the Inspector; each soundNN is played by SE_0NN, e.g. sound14 by SE_014.
    /// </summary>
    public AudioClip sound01;
    public AudioClip sound02; 
    public AudioClip sound03; 
    public AudioClip sound04; 
    public AudioClip sound05; 
    public AudioClip sound06; 
    public AudioClip sound07; 
    public AudioClip sound08; 
    public AudioClip sound09; 
    public AudioClip sound10;            
    public AudioClip sound11; 
    public AudioClip sound12; 
    public AudioClip sound13; 
    public AudioClip sound14; 
    public AudioClip sound15; 
    public AudioClip sound16; 
    public AudioClip sound17; 
    public AudioClip sound18; 
    public AudioClip sound19; 
    public AudioClip sound20; 
    public AudioClip sound21;
    public AudioClip sound22;
    public AudioClip sound23;
    public AudioClip sound24;
    public AudioClip sound25;
	public AudioClip sound26;
    public AudioClip sound27;
    public AudioClip sound28;
    public AudioClip sound29;
    public AudioClip sound30;


    /// <summary>
    /// Only SE_stopper fills this; the SE methods look the AudioSource up on each call instead.
    /// </summary>
    private AudioSource m_MyAudioSource;

    void SE_001()
    {
		// PlayOneShot layers the clip over anything already playing instead of replacing the
		// source's clip.
		GetComponent<AudioSource>().PlayOneShot(sound01);
    }

    void SE_002()
    {
		GetComponent<AudioSource>().PlayOneShot(sound02);
    }

    void SE_003()
    {
		GetComponent<AudioSource>().PlayOneShot(sound03);
    }

    void SE_004()
    {
		// SE_004 is the clip requested by Stage1 and by DrugHandler06 at drag start.
		GetComponent<AudioSource>().PlayOneShot(sound04);
    }
    void SE_005()
    {
		// SE_005 is the clip most drag handlers request when a drag begins.
		GetComponent<AudioSource>().PlayOneShot(sound05);
    }

    void SE_006()
    {
		GetComponent<AudioSource>().PlayOneShot(sound06);
    }

    void SE_007()
    {
		GetComponent<AudioSource>().PlayOneShot(sound07);
    }

    void SE_008()
    {
		GetComponent<AudioSource>().PlayOneShot(sound08);
    }
    void SE_009()
    {
		GetComponent<AudioSource>().PlayOneShot(sound09);
    }

    void SE_010()
    {
		GetComponent<AudioSource>().PlayOneShot(sound10);
    }

    void SE_011()
    {
		GetComponent<AudioSource>().PlayOneShot(sound11);
    }

    void SE_012()
    {
		GetComponent<AudioSource>().PlayOneShot(sound12);
    }

    void SE_013()
    {
		GetComponent<AudioSource>().PlayOneShot(sound13);
    }
    /// <summary>
    /// SE_014 is the clip HitSound asks for when a Player enters its trigger.
    /// </summary>
    void SE_014()
    {
		GetComponent<AudioSource>().PlayOneShot(sound14);
    }

    void SE_015()
    {
		GetComponent<AudioSource>().PlayOneShot(sound15);
    }

    void SE_016()
    {
		GetComponent<AudioSource>().PlayOneShot(sound16);
    }

    void SE_017()
    {
		GetComponent<AudioSource>().PlayOneShot(sound17);
    }
    void SE_018()
    {
		GetComponent<AudioSource>().PlayOneShot(sound18);
    }

    void SE_019()
    {
		GetComponent<AudioSource>().PlayOneShot(sound19);
    }

    void SE_020()
    {
		GetComponent<AudioSource>().PlayOneShot(sound20);
    }

    void SE_021()
    {
		GetComponent<AudioSource>().PlayOneShot(sound21);
    }
    void SE_022()
    {
		GetComponent<AudioSource>().PlayOneShot(sound22);
    }

    void SE_023()
    {
		GetComponent<AudioSource>().PlayOneShot(sound23);
    }

    void SE_024()
    {
		GetComponent<AudioSource>().PlayOneShot(sound24);
    }

    void SE_025()
    {
		GetComponent<AudioSource>().PlayOneShot(sound25);
    }
    void SE_026()
    {
		GetComponent<AudioSource>().PlayOneShot(sound26);
    }

    void SE_027()
    {
		GetComponent<AudioSource>().PlayOneShot(sound27);
    }

    void SE_028()
    {
		GetComponent<AudioSource>().PlayOneShot(sound28);
    }

    void SE_029()
    {
		GetComponent<AudioSource>().PlayOneShot(sound29);
    }
    void SE_030()
    {
		// sound30 is the last slot; a new effect needs both a field and a matching SE method.
		GetComponent<AudioSource>().PlayOneShot(sound30);
    }


    /// <summary>
    /// Stops whatever this object's AudioSource is playing.
    /// </summary>
    void SE_stopper()
    {

        m_MyAudioSource =GetComponent<AudioSource>();
        m_MyAudioSource.Stop();
    }
}
