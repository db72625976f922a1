using UnityEngine;

public class CheckSound : MonoBehaviour {
    private AudioSource audioSource;
	
	// On récupère la composant AudioSurce
	void Start () {
	    audioSource = GetComponent<AudioSource>();
	}

    // On vérifie la valeur de ma musique de fond pour la lancer
    public void Play()
    {
        // A stored value of 0 means background music is on; any other value keeps it silent.
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            // Requires Start to have run first, because audioSource is assigned there.
            audioSource.Play();
        }
    }
}
