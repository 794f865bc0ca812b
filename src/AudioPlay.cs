using UnityEngine;

/// <summary>
/// The music player on the scene's AudioPlayer object.
/// </summary>
public class AudioPlay : MonoBehaviour {
    public static AudioPlay instance;
    private AudioSource audioSource;
    void Awake(){
        instance=this;
        audioSource=GetComponent<AudioSource>();
    }
    public void Pause(){
        audioSource.Pause();
    }
    public void Play(){
        audioSource.Play();
    }
}
