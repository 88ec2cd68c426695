// Stand-in for the UI particle component UIParticleSystem: there is no renderer here, so playing
// only counts the bursts.
using UnityEngine;

public class UIParticleSystem : MonoBehaviour
{
    internal int played;

    public void Play()
    {
        played++;
    }
}
