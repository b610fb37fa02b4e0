/*
 * Holds AudioSource references for the game's sound effects and music, assigned in the Inspector,
 * and exposes them through a static instance. Other scripts then play sounds as
 * AudioManager.instance.Clear.Play(), as the clear scene does.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null for any caller that runs before this object wakes. If several
    /// AudioManager objects exist, the last one to wake overwrites it.
    /// </summary>
    public static AudioManager instance;

    //SE参照
    public AudioSource Start;
    public AudioSource Button;
    public AudioSource Cancel;
    public AudioSource Bgm01;
    public AudioSource Stage;
    public AudioSource Subtitle;
    public AudioSource Bgm02;
    public AudioSource Item;
    public AudioSource ItemSelect;
    public AudioSource ItemZoom;
    public AudioSource View;
    public AudioSource Zoom;
    public AudioSource Door;
    public AudioSource Clear;
    public AudioSource Face;
    public AudioSource Nigasanai;
    public AudioSource Aube;
    public AudioSource AubeSet;
    public AudioSource Dial;
    public AudioSource Unlock;
    public AudioSource Open;
    public AudioSource Drawer;
    public AudioSource Photo;
    public AudioSource Gasagoso;
    public AudioSource Water;
    public AudioSource Doll;
    public AudioSource Break;
    public AudioSource Hand;
    public AudioSource Arm;
    public AudioSource Gum;
    public AudioSource light;
    public AudioSource Himei;
    public AudioSource Blind;
    public AudioSource Goki02;
    public AudioSource Monooto;
    public AudioSource Dota;
    public AudioSource Bar;
    public AudioSource Scop;
    public AudioSource Eye;
    public AudioSource Heart;
    public AudioSource Heart2;
    public AudioSource Mouth01;
    public AudioSource Mouth02;
    public AudioSource Mouth03;
    public AudioSource Parasol;
    public AudioSource CloseMouth;
    public AudioSource HappyEnd;
    public AudioSource BadEnd;
    public AudioSource Openning;
    public AudioSource Thunder; 


    /// <summary>
    /// Awake runs before any Start in the same scene, so scripts that read instance from Start find
    /// it already assigned.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
}
