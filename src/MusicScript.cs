using UnityEngine;
using UnityEngine.UI;

public class MusicScript : MonoBehaviour {
    public AudioSource MyMusic;
    public Slider Volume;

    // Update is called once per frame
    void Update()
    {
        // The slider value is copied every frame, overriding any other write to the volume.
        MyMusic.volume = Volume.value;
    }
}
