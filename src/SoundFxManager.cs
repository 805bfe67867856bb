/*
 * Holds the shared AudioSources for music and effects behind a static instance set in Awake, so
 * other scripts can reach them from their Start.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {
    public static SoundFxManager instance;
    public AudioSource gameMusic;
    public AudioSource buttonTapSound;
    public AudioSource jumpSound;
    public AudioSource gateEntersound;
    public AudioSource gameOverSound;
    public AudioSource ropeReleaseSound;
    public AudioSource playerReached;
    public AudioSource platformBreack;
    public AudioSource perfectHitSound;

    void Awake() {
	   instance = this;
	}
}
