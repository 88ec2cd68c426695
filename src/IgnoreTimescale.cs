using UnityEngine;

public class IgnoreTimescale : MonoBehaviour {

    private float lastTime; // Zadnje vrijeme simulacije
    private ParticleSystem ps; // Particle system na ovom objektu

    void Awake() {
        ps = GetComponent<ParticleSystem>();
    }

    void Start() {
        lastTime = Time.realtimeSinceStartup; // Dohvatimo trenutno vrijeme realtimeSinceStartup
    }

    /// <summary>
    /// Steps the particles by real elapsed time, so they keep moving while the time scale falls
    /// toward zero at game over.
    /// </summary>
    void Update() {
        float deltaTime = Time.realtimeSinceStartup - lastTime; // Razlika dohvaćenog i trenutnog vremena
        ps.Simulate(deltaTime, true, false); // Simulate ps-a zbog deltaTime zato što se gasi na pauzi
        lastTime = Time.realtimeSinceStartup; // Osvježi lastTime u realtimeSinceStartup
    }

}
