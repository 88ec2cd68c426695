using UnityEngine;

/// <summary>
/// Moves a block group sideways and bounces it between ±clampedPosition.
/// </summary>
public class CubeTranslation : MonoBehaviour
{

    [SerializeField] private bool goLeft; // bool koji određuje idu li cubesi na početku u lijevo ili desno
    [SerializeField] private float speed = 4f; // inicijalna brzina cubesa, mijenja se preko SetSpeed kada bude spawnano
    
    [SerializeField] private float clampedPosition = 2.215f; // granica na kojoj cubesi mijenjaju smjer
    /// <summary>
    /// After a reversal, further reversals are blocked for 0.1 s so a block still past the edge
    /// does not flip back every frame.
    /// </summary>
    private bool enableDirectionChange = true; // bool da se smjer promijeni samo jednom na granici

    void Start()
    {
        SetCubesInitialPosition();
        InitialDirection();
    }

    /// <summary>
    /// Start runs after the SetSpeed call made right after Instantiate, so this sign flip applies
    /// to the level's speed.
    /// </summary>
    private void InitialDirection()
    {
        if (goLeft)
        {
            speed = -speed;
        }
    }

    public void SetSpeed(float newSpeed)
    {
        speed = newSpeed;
    }

    void Update()
    {
        TranslateCubes();
    }

    private void SetCubesInitialPosition() // Spawnanje currenta cubesa na random poziciju
    {
        // The start x falls in [-1.8, 1.8], inside the ±2.215 bounce limit.
        float randomNumber = Random.Range(-1.8f, 1.8f);
        transform.position = new Vector3(randomNumber, transform.position.y);
    }

    private void TranslateCubes() // Pomicanje currenta cubesa i mijenjanje smjera
    {
        transform.position += Vector3.right * speed * Time.deltaTime;

        if(transform.position.x >= clampedPosition || transform.position.x <= -clampedPosition)
        {
            if (enableDirectionChange)
            {
                speed = -speed;
                enableDirectionChange = false;
                Invoke("EnableDirectionChange", 0.1f);
            }
        }
    }

    private void EnableDirectionChange()
    {
        enableDirectionChange = true;
    }
}
