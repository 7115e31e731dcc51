using UnityEngine;

/// <summary>
/// Holds the music sources that the music slider sets; MainTitle belongs to the title scene only.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public AudioSource MainTitle;
    public AudioSource[] audioSource;
}
